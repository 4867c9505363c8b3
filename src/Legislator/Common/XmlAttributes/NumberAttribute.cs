/*
 * Holds a short and a long XML attribute name for numbers.
 */
namespace Legislator.Common.XmlAttributes
{
    public class NumberAttribute
    {
        public const string Name = "nr";
        public const string LongName = "numer";

        NumberAttribute() { }
    }
}
