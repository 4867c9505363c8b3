/*
 * Shared base for expense grouping services: subclasses implement how positions are grouped into
 * divisions, while this class supplies section totals through a summary service and helpers that
 * turn a group of positions keyed by classification unit into a chapter or division row.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder
{
    public abstract class ExpenseGroupingBaseClass : IExpenseGroupingService
    {
        /// <summary>
        /// Created in the constructor and used by every GetSectionSummary call on this instance.
        /// </summary>
        private ExpenseSummaryRowGeneralService sumaryService;

        public ExpenseGroupingBaseClass()
        {
            sumaryService = new ExpenseSummaryRowGeneralService();
        }

        /// <summary>
        /// Derived classes decide how the flat position list becomes divisions; the options come
        /// from the expense report form.
        /// </summary>
        public abstract List<DivisionExpenseData> GetGroupedDivisionsData(List<BudgedPosition> positions, IGenerateReportFormOptionsExpense reportOptions);

        public ExpenseSectionSummary GetSectionSummary(List<BudgedPosition> positions)
        {
            return sumaryService.GetSectionSummary(positions);
        }

        /// <summary>
        /// Totals come from a new summary recomputed over every position in the group; the group
        /// key supplies the display name and symbol.
        /// </summary>
        public virtual ChapterExpenseData CreateChapterItem(IGrouping<ClassificationUnitItem, BudgedPosition> chapterItem)
        {
            ExpenseRowColumnSummary columnData = new ExpenseRowColumnSummary();
            columnData.RecalculateRecordSummary(chapterItem.AsEnumerable<BudgedPosition>());
            return new ChapterExpenseData()
            {
                DisplayName = chapterItem.Key.Text,
                Symbol = chapterItem.Key.Symbol,
                ColumnSummary = columnData
            };
        }

        //wywołano to samo co dla rozdziału
        public virtual DivisionExpenseData CreateDivisionItem(IGrouping<ClassificationUnitItem, BudgedPosition> divisionGroupItem)
        {
            // Same construction as CreateChapterItem, returning a division row instead of a
            // chapter row.
            ExpenseRowColumnSummary columnData = new ExpenseRowColumnSummary();
            columnData.RecalculateRecordSummary(divisionGroupItem.AsEnumerable());
            return new DivisionExpenseData()
            {
                DisplayName = divisionGroupItem.Key.Text,
                Symbol = divisionGroupItem.Key.Symbol,
                ColumnSummary = columnData
            };
        }

    }
}
