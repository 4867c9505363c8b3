/*
 * Legal act with an id, an identifying mark, an additional unit number, a publication, keywords
 * and relations to other acts.
 */
using CommonShared.Enumerations;
using System.Collections.Generic;

namespace CommonShared.Models.Spartakus
{
    public class LegalAct
    {
        public int Id { get; set; }
        public LegalActMark Mark { get; set; }
        public string AdditionalUnitNumber { get; set; }
        public Publication Publication { get; set; }
        public IEnumerable<string> Keywords { get; set; }
        public IEnumerable<Relation> Relations { get; set; }
    }
}
