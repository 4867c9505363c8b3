/*
 * Pairs a document's title data and institution with an indexing status and error text for
 * full-text search suggestions. The act date may be null.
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
        public string Error { get; set; }
    }
}
