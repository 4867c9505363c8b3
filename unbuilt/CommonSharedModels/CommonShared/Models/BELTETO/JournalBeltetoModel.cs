/*
 * Extends the simple journal address with a raw info string. Every constructor passes type, year,
 * number and position to the base, and only the five-argument one sets JournalInfoString, leaving
 * it null otherwise.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    public class JournalBeltetoModel : JournalBeltetoSimpleModel
    {
        /// <summary>
        /// Obiekt z napisem w formacie "PostId_yyyy_nn_pppppppp_" z meltazaa
        /// </summary>
        public string JournalInfoString { get; set; }

        public JournalBeltetoModel() { }

        public JournalBeltetoModel(JournalType journalType, int year, int? nr, int position) : base(journalType, year, nr, position) { }
        public JournalBeltetoModel(JournalType journalType, int year, int? nr, int position, string journalInfoString) : base(journalType, year, nr, position)
        {
            JournalInfoString = journalInfoString;
        }
    }

}
