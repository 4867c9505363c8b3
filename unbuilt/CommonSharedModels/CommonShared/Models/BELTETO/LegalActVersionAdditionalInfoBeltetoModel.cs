/*
 * One entry attached to an act version: the changing act, the affected unit and a justification,
 * each with an id or URL, plus a flag marking whether it is a change.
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
