/*
 * Builds the division, chapter and paragraph tree for a capital expense report from a flat list of
 * budget positions. Positions are grouped by DivisionUnit and then by ChapterUnit, and each level
 * is ordered by the unit's Symbol before the base class helpers turn each group into a data item.
 * When the paragraph column is shown, each chapter gets paragraph items whose column summaries are
 * recalculated from their own positions, and each paragraph carries its task list. Otherwise the
 * tasks hang directly off the chapter. The options object passed in is shared state: this code can
 * switch its ShowParagraphColumn flag off, and the caller sees that change.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder
{
    public class CapitalExpenseGroupingService : ExpenseGroupingBaseClass
    {
        private readonly VerticalSummaryRowGenerator verticalSummaryRowGenerator;

        public CapitalExpenseGroupingService()
        {
            this.verticalSummaryRowGenerator = new VerticalSummaryRowGenerator();
        }

        public override List<DivisionExpenseData> GetGroupedDivisionsData(List<BudgedPosition> positions, IGenerateReportFormOptionsExpense reportOptions)
        {
            var divisions = new List<DivisionExpenseData>();

            var positionsGroupByDivision = positions.GroupBy(a => a.DivisionUnit).OrderBy(a => a.Key.Symbol);

            foreach (var division in positionsGroupByDivision)
            {
                var divisionItem = CreateDivisionItem(division);
                divisions.Add(divisionItem);

                var positionGroupByChapter = division.GroupBy(a => a.ChapterUnit).OrderBy(a => a.Key.Symbol);
                foreach (var chapter in positionGroupByChapter)
                {
                    var chapterItem = CreateChapterItem(chapter);
                    divisionItem.Chapters.Add(chapterItem);

                    // The count is taken over the whole input list, so it has the same value on
                    // every pass of the loop; zero means no position anywhere carries a
                    // ParagraphUnit.
                    var chapterHasParagraphs = positions.Where(x => x.ParagraphUnit.IsNotNull()).Count();
                    
                    if (chapterHasParagraphs == 0)
                    {
                        // Once the flag is off it stays off for all later chapters and divisions,
                        // and the caller's options object keeps the false value afterwards.
                        reportOptions.ShowParagraphColumn = false;
                    }

                    if (reportOptions.ShowParagraphColumn)
                    {
                        // Positions without a ParagraphUnit form one paragraph row with an empty
                        // symbol, so their tasks stay in the report.
                        var positionGroupedByParagraph = chapter.GroupBy(a => a.ParagraphUnit).OrderBy(a => a.Key.IsNotNull() ? a.Key.Symbol : string.Empty);
                        foreach (var paragraph in positionGroupedByParagraph)
                        {
                            // All positions in this group share the same ParagraphUnit key, so the
                            // first one supplies the symbol and name, and its BudgetYear becomes
                            // the paragraph's year.
                            var firstPosition = paragraph.First();
                            var columnSum = new ExpenseRowColumnSummary();
                            // The summary is recalculated from every position in the paragraph
                            // group, not copied from a single position.
                            columnSum.RecalculateRecordSummary(paragraph);

                            var paragraphItem = new ParagraphExpenseData { ColumnSummary = columnSum, Symbol = firstPosition.ParagraphUnit.IsNotNull() ? firstPosition.ParagraphUnit.Symbol : string.Empty, DisplayName = firstPosition.ParagraphUnit.IsNotNull() ? firstPosition.ParagraphUnit.Text : string.Empty, BudgetYear = firstPosition.BudgetYear };
                            chapterItem.Paragraphs.Add(paragraphItem);
                            paragraphItem.CapitalExpenseTasks = GetTasksFromParagraph(paragraph);
                        }

                        // This skips the chapter-level assignment below, so when paragraphs are
                        // shown the chapter's own CapitalExpenseTasks stays unset and its tasks
                        // are reached through its paragraphs.
                        continue;
                    }

                    // Without a paragraph column, every position of the chapter becomes a task
                    // directly under the chapter.
                    chapterItem.CapitalExpenseTasks = GetTasksFromParagraph(chapter);
                }
            }

             
            return divisions;
        }

        /// <summary>
        /// Turns each position of a group into one task row, copying Value and TaskName in the
        /// group's order. It serves both paragraph and chapter groups, because both are keyed by
        /// ClassificationUnitItem. An empty group yields an empty list.
        /// </summary>
        private static List<ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models.CapitalExpanditureTaskData> GetTasksFromParagraph(IGrouping<GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage.ClassificationUnitItem, BudgedPosition> item)
        {
            var listTasks = new List<ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models.CapitalExpanditureTaskData>();
            foreach (var position in item)
            {
                ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models.CapitalExpanditureTaskData task = new ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models.CapitalExpanditureTaskData{ GeneralValue = position.Value, TaskName = position.TaskName};
                listTasks.Add(task);
            }
            return listTasks;
        }
    }
}
