/*
 * Describes one dated version of a legal act, flagged as consolidated or original text, with its
 * act and primary act ids. The constructor creates AdditionalInfos empty so entries can be added
 * at once.
 */
using System;
using System.Collections.Generic;

namespace CommonShared.Models.BELTETO
{
    public class LegalActVersionBeltetoModel
    {
        public string BELTETOId { get; set; }
        public DateTime VersionDate { get; set; }
        public bool IsConsolidationText { get; set; }
        public bool IsOriginalText { get; set; }

        public int LegalActId { get; set; }
        public int PrimaryLegalActId { get; set; }
        public List<LegalActVersionAdditionalInfoBeltetoModel> AdditionalInfos { get; set; }
        public string VersionBaseIdOfLinkWithLastChanges { get; set; }

        public LegalActVersionBeltetoModel()
        {
            AdditionalInfos = new List<LegalActVersionAdditionalInfoBeltetoModel>();
        }
    }
}
