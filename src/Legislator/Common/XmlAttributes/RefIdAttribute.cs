/*
 * Holds the reference attribute's XML name; it cannot be instantiated.
 */
namespace Legislator.Common.XmlAttributes
{
    public class RefIdAttribute
    {
        public const string Name = "ref";

        RefIdAttribute() { }
    }
}
