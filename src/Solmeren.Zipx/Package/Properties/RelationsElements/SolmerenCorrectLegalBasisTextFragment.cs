/*
 * Holds one fragment of legal-basis text, both as structured journal references and as
 * preformatted strings, with XML element names from Get with "external".
 */
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenCorrectLegalBasisTextFragment : ZipxXmlBase
    {
        public string Text { get; set; }
        public bool IsConsolidationText { get; set; }

        /// <summary>
        /// The structured journal data sits beside the matching string properties below; nothing
        /// here keeps the two in step, so changing one leaves the other as it was.
        /// </summary>
        public SolmerenJournal LegalBasisJournal { get; set; }
        public SolmerenJournals JournalReferences { get; set; }

        public string LegalBasisJournalString { get; set; }
        public string JournalReferencesString { get; set; }
        public string JournalLinkString { get; set; }
        public string FootnoteJournalString { get; set; }

        #region inheritance

        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
        #endregion
    }
}
