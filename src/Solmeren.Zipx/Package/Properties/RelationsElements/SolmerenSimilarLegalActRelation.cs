/*
 * Links two acts by master and slave ids, with a relation type and title, and carries the related
 * act's publication and mark; the mark's Type decides whether GetDecisionRelation keeps the
 * relation.
 */
using Solmeren.Zipx.Extensions;
using CommonShared.Enumerations;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActRelation
        : ZipxXmlBase
    {
        public int RelationId { get; set; }
        public string Title { get; set; }
        public LegalActRelationType RelationType { get; set; }
        public int MasterId { get; set; }
        public int SlaveId { get; set; }
        public SolmerenSimilarLegalActPublication Publication { get; set; }
        /// <summary>
        /// A null mark excludes this relation from GetDecisionRelation.
        /// </summary>
        public SolmerenSimilarLegalActMark LegalActMark { get; set; }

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
