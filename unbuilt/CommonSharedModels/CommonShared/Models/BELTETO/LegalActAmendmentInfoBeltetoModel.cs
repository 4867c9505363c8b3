/*
 * Adds to the base amendment record the act, change and unit mark it belongs to, an editorial
 * title and a removal flag. ValidFrom is always set, while ValidTo is nullable.
 */
using System;

namespace CommonShared.Models.BELTETO
{
    public class LegalActAmendmentInfoBeltetoModel : LegalActAmendmentInfoBaseBeltetoModel
    {
        public DateTime ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public int LegalActId { get; set; }
        public string FullUnitMark { get; set; }
        public string EditorialTitle { get; set; }
        public int LegalActChangeId { get; set; }
        public bool IsRemoved { get; set; }

        public LegalActAmendmentInfoBeltetoModel() { }
    }
}
