/*
 * Collection of SolmerenSimilarLegalActRelation items, held in SolmerenSimilarLegalAct.Relations
 * and queried with Where by both decision helpers. It adds no logic of its own.
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActRelations : ZipxXmlBaseCollection<SolmerenSimilarLegalActRelation>
    {
        public SolmerenSimilarLegalActRelations()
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
