/*
 * Holds details of an external act: the primary act id, its status with details, and the journal
 * from which SolmerenLegalBasisAct reads its publish numbers.
 */
using Solmeren.Zipx.Extensions;
using CommonShared.Enumerations;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisActExternal : ZipxXmlBase
    {
        //aktywnosc wyszukiwania
        public int PrimaryLegalActBeltetoSolmerenId { get; set; }
        public BELTETOLegalActStatus Status { get; set; }
        public string StatusDetails { get; set; }
        
        /// <summary>
        /// When this is null, both publish-number properties on SolmerenLegalBasisAct return an
        /// empty string.
        /// </summary>
        public SolmerenJournal Journal { get; set; }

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
