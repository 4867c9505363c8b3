/*
 * Collection of SolmerenSimilarLegalAct items, held as SolmerenSimilarLegalActUnit.LegalActs and
 * filtered by GetDecisions. It has no older-layout import, and element names come from Get with
 * "external".
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActs : ZipxXmlBaseCollection<SolmerenSimilarLegalAct>
    {
        public SolmerenSimilarLegalActs()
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
