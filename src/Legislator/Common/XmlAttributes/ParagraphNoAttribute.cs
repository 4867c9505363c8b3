/*
 * Holds one paragraph-number attribute name; the private constructor blocks instances.
 */
namespace Legislator.Common.XmlAttributes
{
    public class ParagraphNoAttribute
    {
        public const string Name = "nr-akapitu";

        ParagraphNoAttribute() { }
    }
}
