/*
 * Picks a surname segment by zero-based index, with none as -1.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XSurnameSegment
    {
        none = -1,
        pierwszy = 0,
        drugi = 1,
        trzeci = 2
    }
}
