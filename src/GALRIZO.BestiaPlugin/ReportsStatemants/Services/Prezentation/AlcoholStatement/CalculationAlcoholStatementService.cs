/*
 * Turns pre-filtered positions into the alcohol report model. The same input list goes to an
 * income filter and to an expense filter. Income positions collapse into one row, and expense
 * positions into one row per division, chapter and paragraph group. Totals for both sides go into
 * SummaryValues, with percentages of execution against plan from
 * DecimalPercentageCalculatorService.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement
{
    using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
    using System.Collections.Generic;
    using System.Linq;

    public class CalculationAlcoholStatementService
    {
        private IReportDatasourceFilter alcoholIncomeFilter;
        private DecimalPercentageCalculatorService percentageCalculator;
        private IReportDatasourceFilter alcoholExpenseFilter;

        public CalculationAlcoholStatementService(IReportDatasourceFilter alcoholIncomeFilter1, IReportDatasourceFilter alcoholExpenseFilter)
        {
            percentageCalculator = new DecimalPercentageCalculatorService();
            alcoholIncomeFilter = alcoholIncomeFilter1;
            this.alcoholExpenseFilter = alcoholExpenseFilter;
        }
        /// <summary>
        /// GetIncomeModel returns a row in every branch, so the income row is always added, and
        /// always first in ReportItems.
        /// </summary>
        public StatementAlcoholReportModel GetReportModels(List<StatementPosition> prefilteredPositions)
        {
            StatementAlcoholReportModel modelReport = new StatementAlcoholReportModel();
            var preFilteredIncomePosition = alcoholIncomeFilter.GetPositons(prefilteredPositions);
            var incomeModel = GetIncomeModel(preFilteredIncomePosition);
            if (incomeModel != null) modelReport.ReportItems.Add(incomeModel);
            var preFilteredExpensesPosition = alcoholExpenseFilter.GetPositons(prefilteredPositions);
            List<AlcoholRowItemModel> expenseModel = GetExpenseModel(preFilteredExpensesPosition);
            modelReport.ReportItems.AddRange(expenseModel);

            //summary
            modelReport.SummaryValues.IncomeValues.ExecutionValueW = modelReport.ReportItems.Sum(a => a.IncomeValues.ExecutionValueW);
            // Income totals sum over every report row, but expense rows keep zero income values;
            // one income row with plan 1000 plus two expense rows gives a plan total of 1000.
            modelReport.SummaryValues.IncomeValues.PlanValueP = modelReport.ReportItems.Sum(a => a.IncomeValues.PlanValueP);
            modelReport.SummaryValues.IncomeValues.ExecutionPercent = percentageCalculator.CalculatePercent(
                modelReport.SummaryValues.IncomeValues.ExecutionValueW,
                modelReport.SummaryValues.IncomeValues.PlanValueP);

            // Expense totals come from the expense rows alone.
            modelReport.SummaryValues.ExpenseValues.ExecutionValueW = expenseModel.Sum(a => a.ExpenseValues.ExecutionValueW);
            modelReport.SummaryValues.ExpenseValues.PlanValueP = expenseModel.Sum(a => a.ExpenseValues.PlanValueP);
            modelReport.SummaryValues.ExpenseValues.ExecutionPercent = percentageCalculator.CalculatePercent(
                modelReport.SummaryValues.ExpenseValues.ExecutionValueW,
                modelReport.SummaryValues.ExpenseValues.PlanValueP);

            return modelReport;
        }

        /// <summary>
        /// Takes classification and name from the first income position, then sums DW as execution
        /// and PL as plan across all income positions; PL 500 and 300 with DW 450 and 320 give plan
        /// 800 and execution 770.
        /// </summary>
        private AlcoholRowItemModel GetIncomeModel(List<StatementPosition> IncomePositions)
        {
            AlcoholRowItemModel row = new AlcoholRowItemModel();
            var position = IncomePositions.FirstOrDefault();
            // With no income positions, a row with fixed classification codes and name and all
            // values zero is still returned, so the report always shows the income line.
            if (position == null)
            {
                row.Division = "756";
                row.Chapter = "75618";
                row.Paragraph = "0480";
                row.Name = "Wpływy z opłat za zezwolenia na sprzedaż napojów alkoholowych";
                return row;
            }
            row.Division = position.Division;
            row.Chapter = position.Chapter;
            row.Paragraph = position.ParagraphP4;
            row.Name = position.ParagraphUnit.Text;
            row.IncomeValues.ExecutionValueW = IncomePositions.Sum(a => a.DW);
            row.IncomeValues.PlanValueP = IncomePositions.Sum(a => a.PL);
            row.IncomeValues.ExecutionPercent = percentageCalculator.CalculatePercent(row.IncomeValues.ExecutionValueW, row.IncomeValues.PlanValueP);
            return row;
        }

        /// <summary>
        /// Nested grouping by Division, then Chapter, then Paragraph yields one row per distinct
        /// triple, ordered by first appearance in the input.
        /// </summary>
        private List<AlcoholRowItemModel> GetExpenseModel(List<StatementPosition> expensePositions)
        {
            var modelList = new List<AlcoholRowItemModel>();
            foreach (var groupByDivision in expensePositions.GroupBy(a => a.Division))
            {
                foreach (var groupByChapter in groupByDivision.GroupBy(a => a.Chapter))
                {
                    foreach (var groupByParagraph in groupByChapter.GroupBy(a => a.Paragraph))
                    {
                        // Plan and execution are summed over the whole paragraph group before the
                        // row is built, so the row carries group totals; PL 100 and 50 with WW 80
                        // and 40 give plan 150 and execution 120.
                        decimal sumPLn = groupByParagraph.Sum(a => a.PL);
                        decimal sumWW = groupByParagraph.Sum(a => a.WW);
                        // Only the first position of the group supplies classification and name;
                        // the break after the add leaves one row per group.
                        foreach (var pos in groupByParagraph)
                        {
                            AlcoholRowItemModel row = new AlcoholRowItemModel();

                            row.Division = pos.Division;
                            row.Chapter = pos.Chapter;
                            row.Paragraph = pos.ParagraphP4;
                            row.Name = pos.ParagraphUnit.Text;
                            row.ExpenseValues.PlanValueP = sumPLn;
                            row.ExpenseValues.ExecutionValueW = sumWW;
                            row.ExpenseValues.ExecutionPercent = percentageCalculator.CalculatePercent(sumWW, sumPLn);
                            modelList.Add(row);
                            break;
                        }
                    }
                }
            }
            return modelList;
        }

        private List<StatementPosition> GetExepnsePositions(List<StatementPosition> filteredPositions)
        {
            return filteredPositions.Where(a => a.StatementGroupRB.Name == "Rb-28s").ToList();
        }
    }
}
