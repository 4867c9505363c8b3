/*
 * Carries a legal act document's id, type value, number, issuing body, owner, optional act date
 * and title as one full-text search record.
 */
using System;

namespace CommonShared.Models.FullTextSearch
{
    public class DocumentSearchModel : IDocumentSearchModel, IDocumentTitleModel
    {
        public int Id { get; set; }
        public string LegalActTypeValue { get; set; }
        public string ActNumber { get; set; }
        public string LegislativeBody { get; set; }
        public string BusinessOwner { get; set; }
        public DateTime? ActDate { get; set; }
        public string Title { get; set; }
    }
}
