/*
 * Holds the relations of a similar act, which SolmerenSimilarLegalAct.GetDecisionRelation filters
 * by mark type; its element names come from Get with "external".
 */
using Solmeren.Zipx.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActRelations
        : ZipxXmlBaseCollection<SolmerenSimilarLegalActRelation>
    {
        public SolmerenSimilarLegalActRelations()
        {

        }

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
