/*
 * Describes one act cited as a legal basis and, as a ZipxXmlBaseCollection, holds its
 * SolmerenLegalBasisUnit entries. Those units can nest further, since each unit is itself a
 * collection of units. Internal and external details sit in separate objects. Both publication
 * strings come from the external part's Journal and fall back to an empty string. Serialization
 * goes through GetXml(true).
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisAct : ZipxXmlBaseCollection<SolmerenLegalBasisUnit>
    {
        public string Display { get; set; }
        public int SolmerenBeltetoId { get; set; }
        public string Link { get; set; }
        public LegalBasisRelationKind RelationKind { get; set; }
        public bool IsInternal { get; set; }
        public string Title { get; set; }
        public string ShortTitle { get; set; }
        public SolmerenLegalBasisActInternal InternalActInfo { get; set; }
        public SolmerenLegalBasisActExternal ExternalActInfo { get; set; }

        public BELTETOLegalActStatus Status { get; set; }

        public LegalActType Type { get; set; }
        public DateTime? Date { get; set; }

        public string Tag { get; set; }
        


        public string PublishNumber
        {
            // Returns an empty string, not null, when ExternalActInfo or its Journal is missing;
            // otherwise it returns the journal's dotted PublishNumber.
            get { return ExternalActInfo.IsNotNull() && ExternalActInfo.Journal.IsNotNull() ? ExternalActInfo.Journal.PublishNumber : string.Empty; }
        }

        public string PublishNumberDisplay
        {
            // Uses the same guard but returns the journal's readable ToString form, such as "… z
            // 2020 poz. 12".
            get { return ExternalActInfo.IsNotNull() && ExternalActInfo.Journal.IsNotNull() ? ExternalActInfo.Journal.ToString() : string.Empty; }
        }

        public SolmerenLegalBasisAct()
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
        /// <summary>
        /// Serialized through GetXml(true); SolmerenLegalBasisUnit does the same.
        /// </summary>
        public override XElement GetXml()
        {
            return GetXml(true);
        }
    }
}
