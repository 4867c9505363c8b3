/*
 * Represents one unit in the legal-basis tree; because it is a collection of its own type, each
 * unit can hold sub-units to any depth. Besides its data it keeps an HTML string reachable only
 * through SetHtml and GetHtml, and GetXml goes through the base overload with true.
 */
using Solmeren.Zipx.Extensions;
using CommonShared.Enumerations;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisUnit
        : ZipxXmlBaseCollection<SolmerenLegalBasisUnit>
    {
        public string Display { get; set; }
        public int SolmerenBeltetoId { get; set; }
        public string Link { get; set; }
        /// <summary>
        /// Defaults to AKTUALNY, so a unit whose status is never set carries that value.
        /// </summary>
        public LegalActUnitStatus Status { get; set; } = LegalActUnitStatus.AKTUALNY;
        public LegalBasisRelationKind RelationKind { get; set; }
        public bool IsGroupUnit { get; set; }

        public BeltetoLegalActUnit BeltetoUnitModel { get; set; }
        public string FullUnitMark { get; set; }
        public string UnitValue { get; set; }
        public SolmerenSimilarLegalActUnit Package { get; set; }
        public SolmerenSimilarLegalActUnit DecisionPackage { get; set; }

        /// <summary>
        /// Starts empty so GetHtml returns an empty string rather than null before any SetHtml
        /// call.
        /// </summary>
        private string Html = string.Empty;

        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
        #endregion

        public override XElement GetXml()
        {
            return GetXml(true);
        }
        public void SetHtml(string html)
        {
            this.Html = html;
        }

        public string GetHtml()
        {
            return Html;
        }
    }
}
