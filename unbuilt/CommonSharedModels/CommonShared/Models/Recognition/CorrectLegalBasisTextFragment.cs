/*
 * Holds one fragment of legal basis text together with its main journal, its referenced journals
 * and the citation strings formatted from them.
 */
using CommonShared.Extensions;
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
        /// The footnote and link strings start empty rather than null. The other strings and
        /// JournalReferences stay null until they are assigned.
        /// </summary>
        public CorrectLegalBasisTextFragment(string text)
        {
            Text = text;
            FootnoteJournalString = string.Empty;
            JournalLinkString = string.Empty;
        }
    }
}
