/*
 * Holds the attribute name for nested quotation; the private constructor blocks instances.
 */
namespace Legislator.Common.XmlAttributes
{
    public class IsInsideQuotationInAnotherQuotationAttribute
    {
        public const string Name = "cytowany-w-cytowaniu";

        IsInsideQuotationInAnotherQuotationAttribute() { }
    }
}
