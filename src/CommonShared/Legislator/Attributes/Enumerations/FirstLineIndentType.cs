/*
 * Indent kinds for a paragraph's first line, with None as the zero default.
 */
namespace Legislator.Attributes.Enumerations
{
    public enum FirstLineIndentType
    {
        None = 0,
        Outdented, 
        Normal
    }
}
