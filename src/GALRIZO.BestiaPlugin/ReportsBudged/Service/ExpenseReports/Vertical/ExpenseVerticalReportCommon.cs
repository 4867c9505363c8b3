/*
 * Holds the per-column rules the vertical expense report applies to a chapter's group rows: which
 * positions fall in a group, how the group row is formatted, and whether paragraph rows are listed
 * under it.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports.Vertical
{
    using System.Collections.Generic;
    using System.Linq;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters;
    using GALRIZO.BestiaPlugin.Utils;

    public class ExpenseVerticalReportCommon
    {
        private GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters.IPositonInGroupNumberFilter positionGroupFilter;

        public ExpenseVerticalReportCommon()
        {
            this.positionGroupFilter = new PositonInGroupNumberFilter();
        }

        /// <summary>
        /// Filtering is delegated to PositonInGroupNumberFilter. The result is a lazy sequence
        /// sorted by ParagraphOrGroup and is re-evaluated each time it is enumerated.
        /// </summary>
        public IEnumerable<BudgedPosition> GetBudgedPositionsInGroup(IEnumerable<BudgedPosition> chapterPositions, int groupNumber)
        {
            // pobierz paragrafy (lub grupy) dla danej grupy
            return chapterPositions
                    .Where(a => this.positionGroupFilter.FilterPositionInGroupNumber(a, groupNumber))
                    .OrderBy(a => a.ParagraphOrGroup);
        }

        public bool IsGroupColumnTextBold(VExpenseColumn col)
        {
            if (col == VExpenseColumn.GroupName15)
            {
                return true;
            }

            return false;
        }

        public CellTextAligment GetGroupColumnAligment(VExpenseColumn col)
        {
            if (col == VExpenseColumn.GroupName8 || col == VExpenseColumn.GroupName9)
            {
                return CellTextAligment.Right;
            }

            return CellTextAligment.Left;
        }

        /// <summary>
        /// GroupName7, GroupName15, GroupName16 and GroupName17 get no paragraph rows; every other
        /// column does.
        /// </summary>
        public bool ShouldAddParagraphItemsToGroupSummary(VExpenseColumn col)
        {
            return col != VExpenseColumn.GroupName15
                && col != VExpenseColumn.GroupName16
                && col != VExpenseColumn.GroupName17
                && col != VExpenseColumn.GroupName7;
        }
    }
}
