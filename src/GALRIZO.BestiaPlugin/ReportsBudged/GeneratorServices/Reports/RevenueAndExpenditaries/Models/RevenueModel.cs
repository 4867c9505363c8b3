/*
 * Carries the revenue and expenditure item lists with their general totals, a details flag and the
 * attachment types.
 */
using GALRIZO.BestiaPlugin.Enums;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Models
{
    public class RevenueModel
    {
        public decimal SumGeneralExpenditures { get; set; }
        public decimal SumGeneralRevenue { get; set; }
        /// <summary>
        /// No constructor sets these lists, so they stay null until code in the same assembly
        /// assigns them.
        /// </summary>
        public List<RevenueExpendItem> ExpendituresItems { get; internal set; }
        public List<RevenueExpendItem> RevenueItems { get; internal set; }
        public bool ShowDetails { get; set; }
        public List<AttachmentType> Attachments { get; internal set; }
    }
}
