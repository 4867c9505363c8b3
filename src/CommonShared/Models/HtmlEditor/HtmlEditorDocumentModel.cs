/*
 * Holds the base data of an editor document: user, document, optional case, HTML content, template
 * flag and name.
 */
namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorDocumentModel
    {
        public int UserId { get; set; }
        public int DocumentId { get; set; }
        public int? CaseId { get; set; }
        public string DocumentHtml { get; set; }
        public bool IsTemplate { get; set; }
        public string DocumentName { get; set; }
    }
}
