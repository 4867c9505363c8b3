/*
 * Request that wraps one decision record.
 */
using CommonShared.Models.BELTETO;

namespace CommonShared.Models.BELTETORequestModels
{
    public class LoadDecisionRequestModel
    {
        public DecisionBeltetoModel Decision { get; set; }
    }
}
