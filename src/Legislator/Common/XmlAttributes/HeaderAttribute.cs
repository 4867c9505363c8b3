/*
 * Holds the header attribute's XML name; it cannot be instantiated.
 */
namespace Legislator.Common.XmlAttributes
{
    public class HeaderAttribute
    {
        public const string Name = "naglowek";

        HeaderAttribute() { }
    }
}
