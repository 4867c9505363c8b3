/*
 * Records quotation nesting depth: none, one level, or two levels.
 */
namespace Legislator.Enumerations;

public enum QuotationKind
{
    None,
    IsInsideQuotation,
    IsInsideQuotationInAnotherQuotation
}
