/*
 * Carries a document, a user, and the element and link HTML for a delete-if-change callback.
 */
namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorDeleteIfChangeModel
    {
        public int DocumentId { get; set; }
        public int UserId { get; set; }
        public string ElementHtml { get; set; }
        public string LinkHtml { get; set; }
    }
}
