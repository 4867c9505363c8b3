/*
 * Groups one legal basis: a tree of cited acts, the corrected text fragments and a default text.
 * It holds no logic of its own; older-layout import is empty, and names come from Get with
 * "external".
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasis : ZipxXmlBase
    {
        public SolmerenLegalBasisActs LegalBasisActsTree { get; set; }
        public SolmerenCorrectLegalBasisTextFragments CorrectLegalBasisFragments { get; set; }

        public string DefaultLegalBasisText { get; set; }

        public SolmerenLegalBasis()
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
