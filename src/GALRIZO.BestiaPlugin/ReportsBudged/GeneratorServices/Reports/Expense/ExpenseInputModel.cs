/*
 * Holds one report section, either the positions of one task kind or all positions when no
 * task-kind grouping is asked for, together with its division tree and totals.
 * GetExpenseRowColumnSummary adds each column across the section's divisions to give the values
 * for a section total row. ExpenseSectionSummary carries a description and three sums, which the
 * position calculator fills from the grouping service.
 */
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense
{
    public class ExpenseTaskKindSection
    {
        public string TaskName { get; set; }
        public bool ShowTaskName { get; set; }
        public List<DivisionExpenseData> Divisions { get; set; }

        public AlcoholParagraph480SummaryModel AlcoholParagraph480SummaryModel { get; set; }

        public ExpenseSectionSummary SectionSummary { get; set; }

        /// <summary>
        /// SectionSummary starts as an empty instance so a freshly built section never has a null
        /// summary; the position calculator later replaces it with the grouping service's result.
        /// </summary>
        public ExpenseTaskKindSection()
        {
            SectionSummary = new ExpenseSectionSummary();
        }

        /// <summary>
        /// Sums all fifteen column fields across the divisions. For example, two divisions with
        /// ColumnValue_6 of 100 and 250 give 350. A null Divisions list returns the summary with
        /// its default values, and an empty list gives zeros because Sum over nothing returns 0.
        /// Each division must have a non-null ColumnSummary for the sums to run.
        /// </summary>
        public ExpenseRowColumnSummary GetExpenseRowColumnSummary()
        {
            ExpenseRowColumnSummary summary = new ExpenseRowColumnSummary();

            if (Divisions.IsNotNull())
            {
                summary.ColumnValue_10 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_10);
                summary.ColumnValue_11 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_11);
                summary.ColumnValue_12 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_12);
                summary.ColumnValue_13 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_13);
                summary.ColumnValue_14_AssetsGeneral = Divisions.Sum(x => x.ColumnSummary.ColumnValue_14_AssetsGeneral);
                summary.ColumnValue_15 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_15);
                summary.ColumnValue_16 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_16);
                summary.ColumnValue_17 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_17);
                summary.ColumnValue_18 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_18);
                summary.ColumnValue_4_GeneralValue = Divisions.Sum(x => x.ColumnSummary.ColumnValue_4_GeneralValue);
                summary.ColumnValue_5_ExpenseCurrent = Divisions.Sum(x => x.ColumnSummary.ColumnValue_5_ExpenseCurrent);
                summary.ColumnValue_6 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_6);
                summary.ColumnValue_7 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_7);
                summary.ColumnValue_8 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_8);
                summary.ColumnValue_9 = Divisions.Sum(x => x.ColumnSummary.ColumnValue_9);
            }
          
           return summary;
        }
    }

    public class ExpenseSectionSummary
    {
        public string Description { get; set; }
        public decimal GeneralSum { get; set; }
        public decimal GetCurrentSum { get; set; }
        public decimal GetAssetsSum { get; set; }
    }
}
