/*
 * Collects SolmerenSimilarLegalAct items and names its XML elements through Get with "external";
 * it adds no members beyond the constructor and the two base overrides.
 */
using Solmeren.Zipx.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActs
        : ZipxXmlBaseCollection<SolmerenSimilarLegalAct>
    {
        public SolmerenSimilarLegalActs()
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
