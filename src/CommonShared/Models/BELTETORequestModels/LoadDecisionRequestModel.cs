/*
 * Request wrapping one decision record to be loaded.
 */
using CommonShared.Models.BELTETO;

namespace CommonShared.Models.BELTETORequestModels
{
    public class LoadDecisionRequestModel
    {
        public DecisionBeltetoModel Decision { get; set; }

    }
}
