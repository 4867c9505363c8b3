/*
 * Collection of SolmerenLegalBasisAct items, used as SolmerenLegalBasis.LegalBasisActsTree. Each
 * act is itself a collection of units, so this is the root of that tree.
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisActs : ZipxXmlBaseCollection<SolmerenLegalBasisAct>
    {
        public SolmerenLegalBasisActs()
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
