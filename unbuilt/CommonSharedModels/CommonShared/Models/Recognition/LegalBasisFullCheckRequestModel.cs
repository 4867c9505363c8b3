/*
 * Carries the legal basis text, the title and regulations, a check date, and the journal used for
 * a full check.
 */
using CommonShared.Models.BELTETO;
using System;

namespace CommonShared.Models.Recognition
{
    public class LegalBasisFullCheckRequestModel
    {
        public string LegalBasisText { get; set; }
        public string LegalBasisActTitle { get; set; }
        public string RegulationsString { get; set; }
        public DateTime Date { get; set; }
        public string JournalSymbolToCheckInSpartakus { get; set; }
        public bool CheckAlsoForActualDate { get; set; }
        public JournalBeltetoSimpleModel Journal { get; set; }
    }
}
