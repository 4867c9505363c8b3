/*
 * Filter state of a magic view: search text, a favourites-only flag and a user-templates-only
 * flag.
 */
namespace VELVENEX.Editor.Word.Controls
{
    internal interface IMagicViewController
    {
        string SearchString { get; set; }
        bool FavouriteOnly { get; set; }
        bool UserTemplatesOnly { get; set; }
    }
}
