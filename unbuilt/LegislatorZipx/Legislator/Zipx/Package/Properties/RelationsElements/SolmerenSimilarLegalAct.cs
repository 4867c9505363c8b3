/*
 * Describes a similar legal act with its publication, mark, relations and prepared texts.
 * GetDecisionRelation picks the relations whose act mark has one of two LegalActType values.
 */
using Legislator.Attributes;
using Legislator.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Enumerations;


namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalAct : ZipxXmlBase
    {
        public string AdditionalUnitNumber { get; set; }
        public SolmerenSimilarLegalActPublication Publication { get; set; }
        public SolmerenSimilarLegalActMark Mark { get; set; }
        public SolmerenSimilarLegalActRelations Relations { get; set; }
        public string PublicationText { get; set; }
        public string DecisionRelationText { get; set; }

        public SolmerenSimilarLegalAct()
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
        /// Returns null, not an empty sequence, when Relations is unset. Relations with no
        /// LegalActMark are skipped. The filter is lazy and runs only when the result is
        /// enumerated.
        /// </summary>
        public IEnumerable<SolmerenSimilarLegalActRelation> GetDecisionRelation()
        {
            if (Relations.IsNotNull())
            {
                return Relations.Where(x => x.LegalActMark.IsNotNull()
                    && (x.LegalActMark.Type == LegalActType.UcHwspGd || x.LegalActMark.Type == LegalActType.UcHwspR));
            }
            return null;
        }
    }
}
