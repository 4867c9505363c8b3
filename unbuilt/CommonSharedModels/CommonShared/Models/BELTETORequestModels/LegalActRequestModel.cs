/*
 * Base request that identifies a legal act by an integer id.
 */
namespace CommonShared.Models.BELTETORequestModels
{
    public class LegalActRequestModel
    {
        // id z meltaza
        public int LegalActId { get; set; }
    }
}
