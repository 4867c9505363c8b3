/*
 * Describes one file for full-text indexing: its ids, its document and institution, its path, and
 * its indexing status and error.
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
