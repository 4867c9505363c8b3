/*
 * Base request naming a legal act by its integer id.
 */
namespace CommonShared.Models.BELTETORequestModels
{
    public class LegalActRequestModel
    {
        public int LegalActId { get; set; }

    }
}
