/*
 * Font colour codes, with None at -100, apart from both other values.
 */
namespace Legislator.Attributes.Enumerations
{
    public enum WordFontColor
    {
        None = -100,
        Automatic = unchecked((int)0xFF000000),
        wdColorRed = 0x0000FF
    }
}
