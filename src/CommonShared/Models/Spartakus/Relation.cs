/*
 * Relation of a given type between a master and a slave act, with the related act's publication
 * and mark.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.Spartakus
{
    public class Relation
    {
        public int RelationId { get; set; }

        /// <summary>
        /// Returns an empty string when LegalActMark is null, otherwise the mark's title.
        /// </summary>
        public string Title => LegalActMark != null ? LegalActMark.Title : string.Empty;

        public LegalActRelationType RelationType { get; set; }

        public int MasterId { get; set; }

        public int SlaveId { get; set; }

        public Publication Publication { get; set; }

        public LegalActMark LegalActMark { get; set; }
    }
}
