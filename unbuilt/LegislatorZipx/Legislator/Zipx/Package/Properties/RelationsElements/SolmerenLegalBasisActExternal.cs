/*
 * Holds the external part of a legal-basis act: a primary act id, a status with details, and the
 * SolmerenJournal it appeared in. SolmerenLegalBasisAct reads Journal to build both of its
 * publication strings. No import logic is added here.
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisActExternal : ZipxXmlBase
    {
        public int PrimaryLegalActBeltetoSolmerenId { get; set; }
        public BELTETOLegalActStatus Status { get; set; }
        public string StatusDetails { get; set; }
        public SolmerenJournal Journal { get; set; }

        public SolmerenLegalBasisActExternal()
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
