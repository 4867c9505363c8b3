/*
 * Holds the unit level attribute's XML name; it cannot be instantiated.
 */
namespace Legislator.Common.XmlAttributes
{
    public class LegalActUnitLevelAttribute
    {
        public const string Name = "level";

        LegalActUnitLevelAttribute() { }
    }
}
