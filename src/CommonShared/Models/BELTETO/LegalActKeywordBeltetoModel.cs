/*
 * Keyword with an optional parent keyword id and the ids of the primary legal acts linked to it.
 * The id list starts empty.
 */
using System.Collections.Generic;
namespace CommonShared.Models.BELTETO
{
    public class LegalActKeywordBeltetoModel
    {
        public int? ParentId { get; set; }
        public int KeywordId { get; set; }
        public string DisplayName { get; set; }
        public List<int> PrimaryLegalActsIds { get; set; }

        public LegalActKeywordBeltetoModel()
        {
            PrimaryLegalActsIds = new List<int>();
        }
    }
}
