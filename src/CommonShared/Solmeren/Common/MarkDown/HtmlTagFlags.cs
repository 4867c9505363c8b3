/*
 * Bit flags for HTML tag handling; powers of two combine by OR.
 */
namespace Solmeren.Common.MarkDown
{
    [System.Flags]
    public enum HtmlTagFlags
    {
        Block = 1,
        Inline = 2,
        NoClosing = 4,
        ContentAsSpan = 8
    }
}
