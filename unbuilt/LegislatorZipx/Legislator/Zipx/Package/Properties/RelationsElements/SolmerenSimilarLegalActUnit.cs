/*
 * Describes a unit of an act together with its base act, publisher, journal, URL, count and the
 * collection of similar acts. GetDecisions gathers relations from those acts for four
 * LegalActRelationType values. Units of this type appear as Package and DecisionPackage in
 * SolmerenLegalBasisUnit.
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActUnit: ZipxXmlBase
    {
        public int ArticleId { get; set; }
        public int LegalActBaseId { get; set; }
        public string Publisher { get; set; }
        public string JournalName { get; set; }
        public string LegalActBaseTitle { get; set; }
        public string Symbol { get; set; }
        public string Url { get; set; }
        public int TotalCount { get; set; }
        public string ArticleNumber { get; set; }
        public SolmerenSimilarLegalActs LegalActs { get; set; }
        public SimilarLegalActUnitType Type { get; set; }

        public SolmerenSimilarLegalActUnit()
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

        public IEnumerable<SolmerenSimilarLegalActRelation> GetDecisions()
        {
            // Keeps the acts with at least one relation of the four types, then calls
            // MergeResults. Its selector passes each kept act's whole Relations, not only the
            // matching ones. LegalActs must be set, because it is used with no null check.
            return this.LegalActs.Where(x => x.Relations.IsNotNull()
            && x.Relations.Where(y => y.RelationType == LegalActRelationType.UchylaHwspZsk || y.RelationType == LegalActRelationType.ZmieniaHwspZsk
            || y.RelationType == LegalActRelationType.ZmieniaHwspRongZsk || y.RelationType == LegalActRelationType.UchybaRongZsk).Count() > 0).MergeResults(t => t.Relations);
        }
    }
}
