/*
 * Splits statement positions by their RB group name into expense (Rb-28s), income (Rb-27s) and
 * Rb-NDS sets, then joins them into one list for the budget-execution report. The public creator
 * filter builds one instance of each internal filter in its constructor and runs them in a fixed
 * order on the same source list. Each inner filter is an independent exact-name match that keeps
 * the source order.
 */
using GALRIZO.BestiaPlugin;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.GeneralState
{
    /// <summary>
    /// Budget-execution report: combines all Rb-28s, Rb-27s and Rb-NDS lines without further
    /// filtering.
    /// </summary>
    public class BudgedRealizationStateCreatorFilter : IReportDatasourceFilter
    {
        /// <summary>
        /// Internal setters let code in this assembly swap in another filter after construction;
        /// GetPositons uses whichever instances are set at call time.
        /// </summary>
        internal BudgedRealizationFilterService AttachmentGroupRB_Nds { get; set; }
        internal BudgedRealizationIncomeFilterService AttachmentGroupRB_27s { get; set; }
        internal BudgedRealizationExpenseFilterService AttachmentRGroupRB_28s { get; set; }

        public BudgedRealizationStateCreatorFilter()
        {
            AttachmentGroupRB_Nds = new BudgedRealizationFilterService();
            AttachmentRGroupRB_28s = new BudgedRealizationExpenseFilterService();
            AttachmentGroupRB_27s = new BudgedRealizationIncomeFilterService();

        }
        /// <summary>
        /// Result order is expenses, then income, then Rb-NDS; the report sees the lines in this
        /// order.
        /// </summary>
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            // The three group names differ, so a position lands in at most one section. Positions
            // with any other group name are dropped, while duplicates already in the source are
            // kept.
            List<StatementPosition> output = new List<StatementPosition>();
            // Options are forwarded but none of the inner filters read them, so null is accepted.
            output.AddRange(AttachmentRGroupRB_28s.GetPositons(source,options));
            output.AddRange(AttachmentGroupRB_27s.GetPositons(source, options));
            output.AddRange(AttachmentGroupRB_Nds.GetPositons(source, options));
            return output;

        }
    }


    internal class BudgedRealizationFilterService : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            // This uses the default exact, case-sensitive string match, and an empty source gives
            // an empty list.
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-NDS");
            return ouputData.ToList();

        }
    }

    internal class BudgedRealizationIncomeFilterService : IReportDatasourceFilter
    {
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options = null)
        {
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-27s");
            return ouputData.ToList();

        }
    }
    internal class BudgedRealizationExpenseFilterService : IReportDatasourceFilter
    {
        /// <summary>
        /// Unlike the other two filters, options has no default here, so direct callers must pass
        /// an argument, even if it is null.
        /// </summary>
        public List<StatementPosition> GetPositons(List<StatementPosition> source, StOptionsCollection options)
        {
            var ouputData = source.Where(typ => typ.StatementGroupRB.Name == "Rb-28s");
            return ouputData.ToList();

        }
    }
}
