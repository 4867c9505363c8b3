/*
 * Result codes of document validation; None comes first with value 0 and is the default.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    public enum ValidationModelResultType
    {
        None,
        InvalidXml,
        InvalidTemplate,
        PositionsDoNotExist,
        Invalid2020
    }
}
