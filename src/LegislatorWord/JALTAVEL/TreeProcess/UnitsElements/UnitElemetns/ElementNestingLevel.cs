/*
 * Three nesting levels; Other is 0 and therefore the default.
 */
namespace LegislatorWord.JALTAVEL.TreeProcess.UnitsElements.UnitElemetns
{
    public enum ElementNestingLevel
    {
        Other,
        Letter,
        Point
    }
}
