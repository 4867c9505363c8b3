/*
 * Bundles one act version with its additional change infos. The constructor creates the list
 * empty, while LegalActVersion stays null.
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
