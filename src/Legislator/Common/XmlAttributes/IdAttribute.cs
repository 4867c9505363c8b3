/*
 * Holds the id attribute's XML name; the private constructor blocks instances.
 */
namespace Legislator.Common.XmlAttributes
{
    public class IdAttribute
    {
        public const string Name = "id";

        IdAttribute() { }
    }
}
