/*
 * Pairs one version of a legal act with the additional-info entries describing its changes. The
 * list starts empty, and the version starts null.
 */
using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    public class LegalActChangesInfoBeltetoModel
    {
        public LegalActBeltetoModel LegalActVersion { get; set; }
        public List<LegalActVersionAdditionalInfoBeltetoModel> ChangesInfo { get; set; }

        public LegalActChangesInfoBeltetoModel()
        {
            ChangesInfo = new List<LegalActVersionAdditionalInfoBeltetoModel>();
        }
    }
}
