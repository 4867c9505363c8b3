/*
 * Holds one quotation-related XML attribute name; it cannot be instantiated.
 */
namespace Legislator.Common.XmlAttributes
{
    public class IsInsideQuotationAttribute
    {
        public const string Name = "cytowany";

        IsInsideQuotationAttribute() { }
    }
}
