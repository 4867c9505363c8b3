/*
 * Selects which positions of a chapter feed the summary for a given column group. GroupName16,
 * GroupName15 and GroupName7 always give an empty list. GroupName17 is mapped to column number 16,
 * and every other group passes its own enum value as the column number to the injected or default
 * IPositonInGroupNumberFilter.
 */
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters
{
    public class FilterExpenseParagraphForGroupSummary
    {
        private IPositonInGroupNumberFilter positionInGroupFilter;

        public FilterExpenseParagraphForGroupSummary()
        {
            positionInGroupFilter = new PositonInGroupNumberFilter();
        }

        /// <summary>
        /// Lets a different filter be supplied in place of the default PositonInGroupNumberFilter.
        /// </summary>
        public FilterExpenseParagraphForGroupSummary(IPositonInGroupNumberFilter positionInGroupFilter)
        {
            this.positionInGroupFilter = positionInGroupFilter;
        }

        public List<BudgedPosition> GetBudgedPositionsInGroup(IEnumerable<BudgedPosition> chapterPositions, Service.ExpenseReports.VExpenseColumn groupNumber)
        {
            if(groupNumber == Service.ExpenseReports.VExpenseColumn.GroupName16 || groupNumber == Service.ExpenseReports.VExpenseColumn.GroupName15 || groupNumber == Service.ExpenseReports.VExpenseColumn.GroupName7)
            {
                return new List<BudgedPosition>();
            }

            int value = (int)groupNumber;
            if(groupNumber == Service.ExpenseReports.VExpenseColumn.GroupName17)
            {
                // For example, GroupName17 becomes 16, which PositonInGroupNumberFilter tests
                // against ColumnValue_15_Inwestycje.
                value = 16;
            }

            return positionInGroupFilter.GetPositionInGroup(chapterPositions, value).ToList();        
        }      
    }
}
