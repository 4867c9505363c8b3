/*
 * Links two legal acts by id, one on each side, with the type of their relation.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.BELTETO
{
    public class LegalActRelationBeltetoModel
    {
        public int MasterLegalActId { get; set; }
        public int SlaverLegalActId { get; set; }
        public LegalActRelationType RelationType { get; set; }
    }
}
