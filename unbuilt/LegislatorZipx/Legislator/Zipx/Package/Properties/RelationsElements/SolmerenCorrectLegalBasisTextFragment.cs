/*
 * Holds one fragment of legal-basis text with a consolidation flag, the journal of the legal basis
 * and a collection of journal references, each also kept as a prepared string. It adds no logic:
 * older-layout import does nothing, and element names come from Get with "external".
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenCorrectLegalBasisTextFragment : ZipxXmlBase
    {
        public string Text { get; set; }
        public bool IsConsolidationText { get; set; }

        public SolmerenJournal LegalBasisJournal { get; set; }

        public SolmerenJournals JournalReferences { get; set; }

        public string LegalBasisJournalString { get; set; }
        public string JournalReferencesString { get; set; }
        public string JournalLinkString { get; set; }
        public string FootnoteJournalString { get; set; }

        public SolmerenCorrectLegalBasisTextFragment()
            : base()
        {

        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            
        }

        protected override XName N(string localName)
        {
            return Get(localName, "external");
        }
    }
}
