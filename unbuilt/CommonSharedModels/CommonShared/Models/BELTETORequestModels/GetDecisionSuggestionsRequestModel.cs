/*
 * Request that carries only a decision signature.
 */
namespace CommonShared.Models.BELTETORequestModels
{
    public class GetDecisionSuggestionsRequestModel
    {
        public string Signature { get; set; }
    }
}
