/*
 * Holds one XML attribute name in a static class with no instances.
 */
namespace Legislator.Common.XmlAttributes
{
    public static class RtfAttribute
    {
        public const string Name = "rtf";
    }
}
