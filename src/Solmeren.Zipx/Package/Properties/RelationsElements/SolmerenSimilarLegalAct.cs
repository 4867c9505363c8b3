/*
 * Describes a similar act through its publication, mark and relations, and uses
 * GetDecisionRelation to pick out the relations whose mark is an announcement.
 */
using Solmeren.Zipx.Extensions;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalAct
        : ZipxXmlBase
    {
        public string AdditionalUnitNumber { get; set; }
        public SolmerenSimilarLegalActPublication Publication { get; set; }
        public SolmerenSimilarLegalActMark Mark { get; set; }
        public SolmerenSimilarLegalActRelations Relations { get; set; }
        public string PublicationText { get; set; }
        public string DecisionRelationText { get; set; }

        #region inheritance
        protected override void ImportPreviousVersionXml(XElement xml)
        {

        }

        protected override XName N(string localName)
        {
            return this.Get(localName, "external");
        }
        #endregion

        /// <summary>
        /// Each enumeration reads Relations again, so relations added after the call still pass
        /// through the filter.
        /// </summary>
        public IEnumerable<SolmerenSimilarLegalActRelation> GetDecisionRelation()
        {
            if (this.Relations.IsNotNull())
            {
                // Keeps only relations whose mark is an announcement (obwieszczenie);
                // relations without a mark are skipped, and the filter runs lazily on enumeration.
                return this.Relations.Where(x => x.LegalActMark.IsNotNull() &&
                x.LegalActMark.Type == LegalActType.obwieszczenie);
            }

            // Returns null, not an empty sequence, when Relations is missing, so callers must
            // check before enumerating or applying LINQ to the result.
            return null;
        }
    }
}
