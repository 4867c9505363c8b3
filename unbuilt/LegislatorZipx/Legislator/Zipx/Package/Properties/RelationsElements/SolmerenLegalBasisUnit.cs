/*
 * Describes one unit of a legal-basis act and, as a collection of its own type, holds nested
 * sub-units, forming the tree below SolmerenLegalBasisAct. It carries display data, a
 * BeltetoLegalActUnit model and two SolmerenSimilarLegalActUnit packages. It serializes through
 * GetXml(true), like the act.
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;


namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenLegalBasisUnit : ZipxXmlBaseCollection<SolmerenLegalBasisUnit>
    {
        /// <summary>
        /// New units start as NewlyAdded unless set otherwise.
        /// </summary>
        public CommonShared.Enumerations.LegalActUnitStatus Status { get; set; } = LegalActUnitStatus.NewlyAdded;
        public string Display { get; set; }
        public int SolmerenBeltetoId { get; set; }
        public string Link { get; set; }
        public LegalBasisRelationKind RelationKind { get; set; }
        public bool IsGroupUnit { get; set; }
        public BeltetoLegalActUnit BeltetoUnitModel { get; set; }


        public string FullUnitMark { get; set; } 
        public string UnitValue { get; set; } 


        public SolmerenSimilarLegalActUnit Package { get; set; }
        public SolmerenSimilarLegalActUnit DecisionPackage { get; set; }

        public SolmerenLegalBasisUnit()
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
        public override XElement GetXml()
        {
            return GetXml(true);
        }

        /// <summary>
        /// Kept in a private field rather than a property and reached only through SetHtml and
        /// GetHtml. It starts empty, not null.
        /// </summary>
        private string Html = string.Empty;

        public void SetHtml(string html)
        {
            this.Html = html;
        }
        public string GetHtml()
        {
            return this.Html;
        }
    }
}
