/*
 * Request for decision suggestions, carrying only a signature.
 */
namespace CommonShared.Models.BELTETORequestModels
{
    public class GetDecisionSuggestionsRequestModel
    {
        public string Signature { get; set; }
    }
}
