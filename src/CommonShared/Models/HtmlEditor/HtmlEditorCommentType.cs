/*
 * Two editor comment kinds, with implicit values Comment 0 and Change 1.
 */
namespace CommonShared.Models.HtmlEditor
{
    public enum HtmlEditorCommentType
    {
        Comment,
        Change
    }
}
