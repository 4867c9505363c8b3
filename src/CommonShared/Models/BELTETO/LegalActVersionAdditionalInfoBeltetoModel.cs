/*
 * One entry for an act version. It holds the changing act's journal string, id and link, the
 * unit's name, id and link, and a justification with its link, plus a change flag.
 */
namespace CommonShared.Models.BELTETO
{
    public class LegalActVersionAdditionalInfoBeltetoModel
    {
        public string ChangingActJournalInfoString { get; set; }
        public string ChangingActBELTETOId { get; set; }
        public string ChangingActUrl { get; set; }
        public string Unit { get; set; }
        public string UnitBELTETOId { get; set; }
        public string UnitUrl { get; set; }
        public string Justification { get; set; }
        public string JustificationUrl { get; set; }
        public bool IsChange { get; set; }
    }
}
