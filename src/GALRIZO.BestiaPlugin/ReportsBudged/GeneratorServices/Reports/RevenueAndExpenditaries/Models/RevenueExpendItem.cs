/*
 * Holds one numbered revenue or expenditure line with its paragraph and amount, plus an optional
 * breakdown into detail lines.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Models
{
    public class RevenueExpendItem
    {
        public int LP { get; set; }
        public string Description { get; set; }
        public decimal Amount { get; set; }
        public string Paragraph { get; set; }
        public List<RevenueExpendItemDetails> Details { get; set; }
        public RevenueExpendItem()
        {
            // Details starts empty, not null, so callers can add or iterate without a null check.
            Details = new List<RevenueExpendItemDetails>();
        }
    }

    public class RevenueExpendItemDetails
    {
        public string Description { get; set; }
        public decimal Amount { get; set; }
    }
}
