/*
 * Builds the nested row model for an income or expense execution report from a flat list of
 * statement positions. Positions are grouped by division, then by chapter within each division,
 * then by ParagraphP4 within each chapter. Every group gets plan and execution values from the
 * injected summary calculator, plus percentages from the shared percentage calculator. Division
 * rows go into Divisions and chapter rows go under their division. Paragraph rows go both under
 * their chapter and into the flat ReportItems list. Whole-list totals and percentages are filled
 * in last.
 */
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Calculator;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement
{
    public class IncomeAndExpenseCalculatorService
    {
        /// <summary>
        /// This decides which position members are summed, so the same grouping serves both expense
        /// and income reports.
        /// </summary>
        ISumaryIncomeAndExpenseCalculatorService summarySerivice;
        IncomeExpenseGeneralPercentageValuesCalculator generalValuesCaluclator = new Calculator.IncomeExpenseGeneralPercentageValuesCalculator();
        public IncomeAndExpenseCalculatorService(ISumaryIncomeAndExpenseCalculatorService sumaryCalculationService)
        {
            this.summarySerivice = sumaryCalculationService;
        }

        public ExpenseIncomeDetailsDataModel GetModel(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positons)
        {
            ExpenseIncomeDetailsDataModel model = new ExpenseIncomeDetailsDataModel();
          
            // GroupBy keeps keys in order of first appearance, so rows follow the input order
            // rather than sorted codes. Every group is non-empty, so First never throws.
            var divisiongr = positons.GroupBy(a => a.Division);
            foreach (var divitem in divisiongr)
            {
                // The division text is taken from the first position of the group; the other
                // positions are not checked for matching text.
                var first = divitem.First();
                var div = divitem.ToList();
                var item = new ExpenseIncomeDivisionRowItem();
                item.Division = first.Division;
                item.DivisionText = first.DivisionUnit.Text;
                item.PlanValues = CalculatePlanValues(div);
                item.ExecutionValues = CalculateExecuteValues(div);
                item.GeneralPerentage = this.CalculatePercentageValues(item);
                model.Divisions.Add(item);

                var charaptersgr = divitem.GroupBy(c => c.Chapter);
                foreach (var chapitem in charaptersgr)
                {
                    var firstchapter = chapitem.First();
                    var chap = chapitem.ToList();

                    var citem = new ExpenseIncomeChapterRowItem();
                    citem.Chapter = firstchapter.Chapter;
                    citem.Division = firstchapter.Division;
                    citem.DivisionText = first.DivisionUnit.Text;
                    citem.ChapterText = firstchapter.ChapterUnit.Text;
                    citem.PlanValues = CalculatePlanValues(chap);
                    citem.ExecutionValues = CalculateExecuteValues(chap);
                    citem.GeneralPerentage = this.CalculatePercentageValues(citem);
                    item.Chapters.Add(citem);

                    // Paragraph groups are formed inside each chapter. For example, positions
                    // (D1,C1,P1), (D1,C1,P2) and (D1,C2,P1) give one division row, two chapter
                    // rows and three paragraph rows, with P1 appearing once per chapter.
                    var pargraphs = chapitem.GroupBy(p => p.ParagraphP4);
                    foreach (var parItem in pargraphs)
                    {
                        var paragraphs = parItem.ToList();
                        var firstpar = parItem.First();

                        var paritem = new ExpenseIncomeParagraphRowItem();
                        paritem.Chapter = firstpar.Chapter;
                        paritem.ChapterText = firstpar.ChapterUnit.Text;
                        paritem.Division = firstpar.Division;
                        paritem.DivisionText = firstpar.DivisionUnit.Text;
                        paritem.Paragraph = firstpar.ParagraphP4;
                        paritem.ParagraphName = firstpar.ParagraphUnit.Text;
                        paritem.PlanValues = CalculatePlanValues(paragraphs);
                        paritem.ExecutionValues = CalculateExecuteValues(paragraphs);
                        // The row is added by reference, so the percentage set just below is also
                        // seen through citem.Paragraphs.
                        citem.Paragraphs.Add(paritem);
                        paritem.GeneralPerentage = this.CalculatePercentageValues(paritem);
                        model.ReportItems.Add(paritem);

                    }

                }
            }
            // Totals are summed over the whole list again rather than from the division rows. An
            // empty list gives no rows and zero totals, because LINQ Sum over nothing returns
            // zero.
            model.SummaryValuesPlan = this.CalculatePlanValues(positons);
            model.SummaryValuesExecution = this.CalculateExecuteValues(positons);
            model.SummaryPercentage = generalValuesCaluclator.CalculatePercentage(model.SummaryValuesExecution, model.SummaryValuesPlan);

            return model;
        }

        public RowPercantageValues CalculatePercentageValues(ExpenseIncomeRowItemModelBase m)
        {
            return generalValuesCaluclator.CalculatePercentage(m.ExecutionValues, m.PlanValues);
        }
        public RowCurrencyValues CalculateExecuteValues(List<StatementPosition> positionsParagraph)
        {
            // Each of the two calls makes its own pass over the list: one for the total and one
            // filtered by the calculator's asset test.
            return new RowCurrencyValues() { General = summarySerivice.GetExecutionSum(positionsParagraph), Assets = this.summarySerivice.GetExecutionAssetsSum(positionsParagraph) };
        }



        public RowCurrencyValues CalculatePlanValues(List<StatementPosition> positionsParagraph)
        {
            return new RowCurrencyValues() { General = summarySerivice.GetPlanSum(positionsParagraph), Assets = this.summarySerivice.GetPlanAssetsSum(positionsParagraph) };
        }
    }
}
