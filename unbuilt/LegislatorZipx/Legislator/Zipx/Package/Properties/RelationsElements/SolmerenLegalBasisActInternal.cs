/*
 * Holds the internal part of a legal-basis act, a legislative body and a number as strings,
 * referenced from SolmerenLegalBasisAct.InternalActInfo. It adds no logic beyond element names
 * built with "external".
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisActInternal : ZipxXmlBase
    {
        public string LegislativeBody { get; set; }
        public string Number { get; set; }

        

        public SolmerenLegalBasisActInternal()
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
