/*
 * Adds to the amendment base a validity start, an optional validity end, the owning act and change
 * ids, a unit mark, an editorial title and a removal flag.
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
    }
}
