/*
 * Holds one relation between legal acts: its id, title, relation type, master and slave ids, and a
 * publication and a mark. SolmerenSimilarLegalActUnit.GetDecisions selects these by RelationType,
 * and SolmerenSimilarLegalAct.GetDecisionRelation selects them by LegalActMark.Type.
 */
using CommonShared.Enumerations;
using Legislator.Attributes;
using Legislator.Extensions;
using System.Xml.Linq;

namespace Legislator.Zipx.Package.Properties.RelationsElements
{
    public class SolmerenSimilarLegalActRelation : ZipxXmlBase
    {
        public int RelationId { get; set; }
        public string Title { get; set; }
        public LegalActRelationType RelationType { get; set; }
        public int MasterId { get; set; }
        public int SlaveId { get; set; }

        public SolmerenSimilarLegalActPublication Publication { get; set; }
        public SolmerenSimilarLegalActMark LegalActMark { get; set; }

        public SolmerenSimilarLegalActRelation()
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
