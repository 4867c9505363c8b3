/*
 * Holds the shared fields of a legal basis tree node: its display text, id, link and relation
 * kind.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.Recognition
{
    public class LegalBasisFullCheckTreeItemModel
    {
        public string Display { get; set; }
        public int SolmerenBeltetoId { get; set; }
        public string Link { get; set; }
        public LegalBasisRelationKind RelationKind { get; set; }
    }
}
