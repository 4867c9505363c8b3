/*
 * Holds the top level of the legal-basis tree, a collection of SolmerenLegalBasisAct items that
 * SolmerenLegalBasis exposes as LegalBasisActsTree.
 */
using Solmeren.Zipx.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisActs
        : ZipxXmlBaseCollection<SolmerenLegalBasisAct>
    {

        public SolmerenLegalBasisActs()
        { }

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
