/*
 * Gathers SolmerenCorrectLegalBasisTextFragment items for
 * SolmerenLegalBasis.CorrectLegalBasisFragments, naming its XML elements through Get with
 * "external"; it adds nothing beyond the constructor and the two base overrides.
 */
using Solmeren.Zipx.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenCorrectLegalBasisTextFragments
        : ZipxXmlBaseCollection<SolmerenCorrectLegalBasisTextFragment>
    {
        #region ctor

        public SolmerenCorrectLegalBasisTextFragments()
        {
         
        }

        #endregion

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
