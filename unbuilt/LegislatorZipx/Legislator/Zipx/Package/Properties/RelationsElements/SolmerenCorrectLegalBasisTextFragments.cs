/*
 * Collection of SolmerenCorrectLegalBasisTextFragment items built on ZipxXmlBaseCollection. Its
 * older-layout import is empty, and element names come from Get with "external", as for the item
 * type.
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenCorrectLegalBasisTextFragments : ZipxXmlBaseCollection<SolmerenCorrectLegalBasisTextFragment>
    {
        public SolmerenCorrectLegalBasisTextFragments()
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
