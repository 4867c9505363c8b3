/*
 * Returns an editor operation's outcome, an error message and an optional redirect URL.
 */
namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorResultModel
    {
        public bool IsValid { get; set; }
        public string ErrorMessage { get; set; }
        public string RedirectToUrl { get; set; }
    }
}
