/*
 * Turns a flat list of budget positions into the division and chapter hierarchy used by the
 * expense report, with column totals recomputed at each level from the positions beneath it.
 * Divisions and chapters come from BudgedUnitsTree. What goes under each chapter depends on the
 * report options: the vertical layout delegates to VerticalSummaryRowGenerator for per-column
 * group rows, otherwise the chapter gets either one paragraph row per position or a list of tasks.
 * Failures are rethrown wrapped with the chapter symbol and again with the division symbol, so the
 * outermost message names the division and its inner exception names the chapter.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.ExpenseCapital.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters;
using GALRIZO.BestiaPlugin.Service.ExpenseReports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder
{
    public class ExpenseGroupingService : ExpenseGroupingBaseClass
    {
        private VerticalSummaryRowGenerator verticalSummaryRowGenerator;
        private ParagraphVisibleService paragraphVisibleService;

        public ExpenseGroupingService()
        {
            verticalSummaryRowGenerator = new VerticalSummaryRowGenerator();
            paragraphVisibleService = new ParagraphVisibleService();
        }

        public override List<DivisionExpenseData> GetGroupedDivisionsData(List<BudgedPosition> positions, IGenerateReportFormOptionsExpense reportOptions)
        {
            List<DivisionExpenseData> outData = new List<DivisionExpenseData>();
            BudgedUnitsTree divGroup = new BudgedUnitsTree(positions);
            if (divGroup.IsNotNull())
            {
                foreach (var divItem in divGroup)
                {
                    try
                    {
                        // Division totals are computed over all of the division's positions,
                        // independently of the chapter loop below.
                        ExpenseRowColumnSummary divColumnData = new ExpenseRowColumnSummary();
                        divColumnData.RecalculateRecordSummary(divItem.Positions);


                        DivisionExpenseData divExpenseData = new DivisionExpenseData()
                        {
                            DisplayName = divItem.Unit.Text,
                            Symbol = divItem.Unit.Symbol,
                            ColumnSummary = divColumnData,
                        };

                        // The division is added to the output before its chapters are filled in;
                        // chapters are attached to this same object, so the list entry ends up
                        // holding them.
                        outData.Add(divExpenseData);

                        // Each chapter exposes its Unit and is itself enumerable as its positions,
                        // which is what RecalculateRecordSummary and the inner loops consume.
                        foreach (var charpter in divItem)
                        {

                            try
                            {
                                ExpenseRowColumnSummary chapterExpenseRowValue = new ExpenseRowColumnSummary();

                                chapterExpenseRowValue.RecalculateRecordSummary(charpter);

                                ChapterExpenseData chptExpense = new ChapterExpenseData()
                                {
                                    DisplayName = charpter.Unit.Text,
                                    Symbol = charpter.Unit.Symbol,
                                    ColumnSummary = chapterExpenseRowValue,
                                };

                                divExpenseData.Chapters.Add(chptExpense);

                                // The vertical layout replaces paragraph and task output entirely,
                                // and ShowParagraphColumn is passed through as it is, without the
                                // visibility check below.
                                if (reportOptions.ReportFormatVertical)
                                {
                                    // Zero-value groups are shown unless
                                    // NotShowGroupsWithValueZero is set, hence the negation.
                                    chptExpense.ChapterVerticalRows = verticalSummaryRowGenerator.AddVerticalSummaryRowForChapter(chapterExpenseRowValue, charpter, !reportOptions.NotShowGroupsWithValueZero, reportOptions.ShowParagraphColumn);

                                    continue;
                                }



                                // The check runs against all positions in the report, not just
                                // this chapter, and its result is written back into reportOptions:
                                // once it returns false, the paragraph column stays off for every
                                // later chapter and for the caller, and the check is not repeated.
                                if (reportOptions.ShowParagraphColumn)
                                {
                                    reportOptions.ShowParagraphColumn = this.paragraphVisibleService.CanShowParagraphColumn(positions);
                                }

                                if (reportOptions.ShowParagraphColumn)
                                {

                                    //paragraf lub podzadanie
                                    foreach (var parItem in charpter)
                                    {
                                        ExpenseRowColumnSummary parColumnData = new ExpenseRowColumnSummary();
                                        // Each paragraph row summarises a single position, so its
                                        // totals are that position's own values.
                                        List<BudgedPosition> budgedPositions = new List<BudgedPosition>() { parItem };

                                        parColumnData.RecalculateRecordSummary(budgedPositions);

                                        ParagraphExpenseData paragraph = new ParagraphExpenseData()
                                        {
                                            Symbol = parItem.ParagraphOrGroup,
                                            ColumnSummary = parColumnData,
                                            BudgetYear = parItem.BudgetYear
                                        };

                                        // Name priority is the task name, then the paragraph unit
                                        // text, then the text of the paragraph group's
                                        // classification item; with none of these, the display
                                        // name is left unset.
                                        if (parItem.TaskName.IsNotNullOrEmpty())
                                        {
                                            paragraph.DisplayName = parItem.TaskName;
                                        }
                                        else if (parItem.ParagraphUnit.IsNotNull())
                                        {
                                            paragraph.DisplayName = parItem.ParagraphUnit.Text;

                                        }
                                        else if (parItem.ParagraphGroupUnit.IsNotNull())
                                        {
                                            paragraph.DisplayName = parItem.ParagraphGroupUnit.GetClassificationUnitItem().Text;

                                        }

                                        chptExpense.Paragraphs.Add(paragraph);
                                    }
                                    // Paragraph mode skips the task list, so a chapter carries
                                    // either paragraphs or tasks, never both.
                                    continue;
                                }

                                // Reached only in the horizontal layout with the paragraph column
                                // off: each position becomes a task carrying its value and task
                                // name.
                                chptExpense.CapitalExpenseTasks = GetTasksFromParagraph(charpter);



                            }
                            catch (Exception exRist)
                            {
                                throw new Exception("Wystąpił wyjątek podczas generowania raportu 'Wydatki' w rozdziale: " + charpter.Unit.Symbol, exRist);
                            }
                        }
                    }
                    catch (Exception exDiv)
                    {
                        throw new Exception("Wystąpił wyjątek podczas generowania raportu 'Wydatki' w dziale: " + divItem.Unit.Symbol, exDiv);
                    }
                }
            }
            return outData;
        }

        /// <summary>
        /// Maps positions one to one in chapter order, with no totals or filtering.
        /// </summary>
        private List<CapitalExpanditureTaskData> GetTasksFromParagraph(BudgedChapter chapter)
        {
            List<CapitalExpanditureTaskData> outData = new List<CapitalExpanditureTaskData>();
            foreach (var item in chapter)
            {
                CapitalExpanditureTaskData capital = new CapitalExpanditureTaskData()
                {
                    GeneralValue = item.Value,
                    TaskName = item.TaskName
                };

                outData.Add(capital);
            }

            return outData;
        }


        private List<CapitalExpanditureTaskData> GetTasksFromParagraph(IGrouping<ClassificationUnitItem, BudgedPosition> parItem)
        {
            var items = parItem.ToList();

            List<CapitalExpanditureTaskData> outData = new List<CapitalExpanditureTaskData>();
            foreach (var item in items)
            {
                CapitalExpanditureTaskData capital = new CapitalExpanditureTaskData();
                capital.GeneralValue = item.Value;
                capital.TaskName = item.TaskName;

                outData.Add(capital);
            }

            return outData;
        }
    }
}
