/*
 * Carries a suggested document for full-text search, with its identity, act details, indexing
 * status and an error text.
 */
using CommonShared.Enumerations;
using System;

namespace CommonShared.Models.FullTextSearch
{
    public class DocumentSuggestion : IDocumentTitleModel
    {
        public int DocumentId { get; set; }
        public int InstitutionId { get; set; }
        public string LegalActTypeValue { get; set; }
        public string ActNumber { get; set; }
        public string LegislativeBody { get; set; }
        public DateTime? ActDate { get; set; }
        public string Title { get; set; }
        public ElasticSearchStatus ElasticSearchStatus { get; set; }
        /// <summary>
        /// Holds a message describing a failure recorded alongside ElasticSearchStatus.
        /// </summary>
        public string Error { get; set; }
    }
}
