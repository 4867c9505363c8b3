/*
 * Relation between a master act and a slave act by id, with the related act's publication and
 * mark.
 */
namespace CommonShared.Models.Spartakus
{
    public class Relation
    {
        public int RelationId { get; set; }
        /// <summary>
        /// Takes the title from LegalActMark and returns an empty string when no mark is set, so a
        /// missing mark does not throw.
        /// </summary>
        public string Title
        {
            get
            {
                if (LegalActMark != null)
                {
                    return LegalActMark.Title;
                }
                return string.Empty;
            }
        }
        public CommonShared.Enumerations.LegalActRelationType RelationType { get; set; }
        public int MasterId { get; set; }
        public int SlaveId { get; set; }
        public Publication Publication { get; set; }
        public LegalActMark LegalActMark { get; set; }

    }
}
