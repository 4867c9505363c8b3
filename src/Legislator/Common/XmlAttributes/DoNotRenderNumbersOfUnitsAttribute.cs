/*
 * Holds one XML attribute name; the private constructor blocks instances.
 */
namespace Legislator.Common.XmlAttributes
{
    public class DoNotRenderNumbersOfUnitsAttribute
    {
        public const string Name = "nie-renderuj-numerow-jednostek";

        DoNotRenderNumbersOfUnitsAttribute() { }
    }
}
