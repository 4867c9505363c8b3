/*
 * Holds the legislative body and number of an internal act as plain strings, with element names
 * from Get with "external"; it has no logic.
 */
using Solmeren.Zipx.Extensions;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisActInternal : ZipxXmlBase
    {
        //for display
        public string LegislativeBody { get; set; }
        public string Number { get; set; }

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
