/*
 * Carries a word a user adds to the spell-check dictionary.
 */
namespace CommonShared.Models.HtmlEditor
{
    public class HtmlEditorAddWordModel
    {
        public string Word { get; set; }
        public int UserId { get; set; }
    }
}
