/*
 * Display modes of a magic view: thumbnails (0) or list (1).
 */
namespace VELVENEX.Editor.Word.Controls
{
    internal enum MagicViewType
    {
        Thumbnails = 0,
        List = 1
    }
}
