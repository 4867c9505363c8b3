/*
 * Unit extended with an optional validity end, a consolidation flag, a full mark, and the owning
 * act and amendment ids.
 */
using System;

namespace CommonShared.Models.BELTETO
{
    public class LegalActUnitWithDatesBeltetoModel : LegalActUnitBeltetoModel
    {
        public DateTime? ValidTo { get; set; }
        public bool IsConsolidationTextWording { get; set; }
        public string FullMark { get; set; }
        public int LegalActId { get; set; }
        public int AmendmentId { get; set; }
    }
}
