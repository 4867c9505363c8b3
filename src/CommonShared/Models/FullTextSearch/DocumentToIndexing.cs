/*
 * Describes one document file queued for full-text indexing, with its location, its indexing
 * status and any error.
 */
using CommonShared.Enumerations;

namespace CommonShared.Models.FullTextSearch
{
    public class DocumentToIndexing
    {
        public int FileId { get; set; }
        public int InstitutionId { get; set; }
        public int DocumentId { get; set; }
        public string FilePath { get; set; }
        public ElasticSearchStatus ElasticSearchStatus { get; set; }
        public string Error { get; set; }
    }
}
