/*
 * Legal act with an id, mark, additional unit number, publication, keywords and relations. The
 * collections are not initialized.
 */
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
