/*
 * Holds one fragment of a corrected legal-basis text, together with its main journal entry, the
 * references to other entries, and the preformatted journal, link and footnote strings.
 */
using CommonShared.Models.BELTETO;
using System.Collections.Generic;

namespace CommonShared.Models.Recognition
{
    public class CorrectLegalBasisTextFragment
    {
        public string Text { get; set; }

        public bool IsConsolidationText { get; set; }

        public JournalBeltetoSimpleModel LegalBasisJournal { get; set; }

        public string LegalBasisJournalString { get; set; }

        public List<JournalBeltetoSimpleModel> JournalReferences { get; set; }

        public string JournalReferencesString { get; set; }

        public string JournalLinkString { get; set; }

        public string FootnoteJournalString { get; set; }

        /// <summary>
        /// Only FootnoteJournalString and JournalLinkString start empty; the other strings and the
        /// objects stay null until they are set.
        /// </summary>
        public CorrectLegalBasisTextFragment(string text)
        {
            Text = text;
            FootnoteJournalString = string.Empty;
            JournalLinkString = string.Empty;
        }
    }
}
