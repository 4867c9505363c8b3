/*
 * Describes one editor comment or change, with its type, old value, new value, displayed value and
 * target element id.
 */
namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorCommentModel
    {
        public HtmlEditorCommentType Type { get; set; }
        public string NewValue { get; set; }
        public string OldValue { get; set; }
        public string ViewValue { get; set; }
        public string ElementId { get; set; }
    }
}
