/*
 * Extends the simple journal reference with a free-text journal info string. All three
 * constructors forward to the matching base constructor, and only the five-argument one sets
 * JournalInfoString.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    public class JournalBeltetoModel : JournalBeltetoSimpleModel
    {
        public string JournalInfoString { get; set; }

        public JournalBeltetoModel()
            : base() { }

        public JournalBeltetoModel(JournalType journalType, int year, int? nr, int position)
            : base(journalType, year, nr, position) { }

        public JournalBeltetoModel(JournalType journalType, int year, int? nr, int position, string journalInfoString)
            : base(journalType, year, nr, position)
        {
            JournalInfoString = journalInfoString;
        }
    }
}
