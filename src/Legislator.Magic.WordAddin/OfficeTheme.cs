/*
 * Lists Office colour themes, with None (-1) meaning no theme.
 */
namespace Legislator.Magic.WordAddin
{
    public enum OfficeTheme
    {
        None = -1,
        Colorful = 0,
        Blue = 1,
        Silver = 2,
        DarkGrey = 3,
        Black = 4,
        White = 5,
    }
}
