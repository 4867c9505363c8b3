/*
 * One dated version of a legal act, flagged as consolidated or original text and linked to its act
 * and primary act. Its list of additional-info entries starts empty.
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

        // "wlot" dodany do wersji w ustawie
        public string VersionBaseIdOfLinkWithLastChanges { get; set; }

        /// <summary>
        /// BELTETOId and VersionBaseIdOfLinkWithLastChanges stay null until set.
        /// </summary>
        public LegalActVersionBeltetoModel()
        {
            AdditionalInfos = new List<LegalActVersionAdditionalInfoBeltetoModel>();
        }
    }
}
