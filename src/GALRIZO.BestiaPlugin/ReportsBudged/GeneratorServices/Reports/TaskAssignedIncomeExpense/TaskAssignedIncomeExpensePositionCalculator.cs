/*
 * Builds the assigned-task income and expense report model from budget positions. After checking
 * that each position has a division and a chapter, it sets report-wide income and expense totals.
 * It then walks BudgedUnitsTree division by division and chapter by chapter, appending a row for
 * each. When the paragraph column is visible, it also adds one row per position under its chapter.
 * Income counts positions attached as Dochody or PlanFinansowyDochodowNaZadaniaZlecone, and
 * expense counts those attached as Wydatki or PlanFinansowyWydatkowNaZadaniaZlecone; other
 * attachment types add to neither sum. Failures are rethrown wrapped with the chapter, division or
 * position where they happened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;


namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense
{

    public class TaskAssignedIncomeExpensePositionCalculator : ITaskAssignedIncomeExpensePositionCalculator
    {
        public TaskAssigndedIcomeExpenseReportModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions)
        {
            // ValidatePositions throws before any row is built, so a report is never partly filled
            // when some position lacks a division or chapter.
            ValidatePositions(positions);

            // Paragraph-level rows are added only when this is true, and the flag is also stored
            // on the model.
            var showParagraph = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, true);
            var reportModel = new TaskAssigndedIcomeExpenseReportModel()
            {
                ReportMainTitle = "Dochody i wydatki zlecone",
                IncomeSum = GetIncomeGroupSum(positions),
                ExpenseSum = GetExpenseGroupSum(positions),
                ShowParagraph = showParagraph
            };

            var tree = new BudgedUnitsTree(positions);

            if (tree.IsNotNull())
            {
                foreach (BudgedDivision division in tree)
                {
                    try
                    {
                        var divisionmodel = new TaskAssigndedIcomeExpenseReportRecordArguments()
                        {
                            DivisionSymbol = division.Unit.Symbol,
                            ExpenseValue = GetExpenseGroupSum(division.Positions),
                            IncomeValue = GetIncomeGroupSum(division.Positions),
                            Description = division.Unit.Text,
                            ReportRecordType = ReportRecordTypeTaskAssignded.Division
                        };
                        // The division row carries the totals of all the division's positions, and
                        // its chapter rows follow directly after it.
                        reportModel.ReportRows.Add(divisionmodel);

                        foreach (BudgedChapter chapter in division)
                        {
                            try
                            {
                                var chaptermodel = new TaskAssigndedIcomeExpenseReportRecordArguments()
                                {
                                    ChapterSymbol = chapter.Unit.Symbol,
                                    ReportRecordType = ReportRecordTypeTaskAssignded.Chapter,
                                    ExpenseValue = GetExpenseGroupSum(chapter),
                                    IncomeValue = GetIncomeGroupSum(chapter),
                                    Description = chapter.Unit.Text
                                };
                                reportModel.ReportRows.Add(chaptermodel);

                               // Within a chapter, all income-type rows come before all
                               // expense-type rows, each group in the chapter's own order. Count()
                               // runs each filter once, and DrawPositions runs it again.
                               if (showParagraph)
                               {
                                    var taskAssignedIncomes = chapter.Where(x => x.AttachmentType == AttachmentType.Dochody || x.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone);
                                    if (taskAssignedIncomes.Count() > 0)
                                    {
                                        DrawPositions(taskAssignedIncomes, reportModel);
                                    }

                                    var taskAssignedExpense = chapter.Where(x => x.AttachmentType == AttachmentType.Wydatki || x.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone);
                                    if (taskAssignedExpense.Count() > 0)
                                    {
                                        DrawPositions(taskAssignedExpense, reportModel);
                                    }
                                }

                            }
                            catch (Exception communicat_ex)
                            {
                                // A chapter failure is wrapped here with the chapter symbol and
                                // then wrapped again by the division catch below. The outermost
                                // message therefore names the division, and the inner one names
                                // the chapter.
                                throw new Exception($"Wystąpił wyjątek podczas generowania raportu 'Zadania zlecone' w rozdziale: {chapter.Unit.Symbol}", communicat_ex);
                            }


                        }
                    }
                    catch (Exception communicat_ex)
                    {
                        throw new Exception($"Wystąpił wyjątek podczas generowania raportu 'Zadania zlecone' w dziale: {division.Unit.Symbol}", communicat_ex);
                    }

                }
            }

            return reportModel;
        }

        /// <summary>
        /// Adds one Paragraph row per position. A position with a paragraph unit uses its
        /// ParagraphP4 and the paragraph text. Otherwise, a position with a paragraph group unit
        /// uses the group's classification symbol, with TaskName as the description when that is
        /// non-empty. A position with neither adds no row.
        /// </summary>
        private void DrawPositions(IEnumerable<BudgedPosition> positions, TaskAssigndedIcomeExpenseReportModel model)
        {
            foreach (var pos in positions)
            {

                try
                {
                    if (pos.ParagraphUnit.IsNotNull())
                    {

                        // Each value sums a one-element list, so only the side matching the
                        // position's attachment type gets its value: an expense position of 250
                        // gives ExpenseValue 250 and IncomeValue 0.
                        var taskAssistedModel = new TaskAssigndedIcomeExpenseReportRecordArguments()
                        {
                            ReportRecordType = ReportRecordTypeTaskAssignded.Paragraph,
                            ParagraphSymbol = pos.ParagraphP4,
                            ExpenseValue = GetExpenseGroupSum(new List<BudgedPosition>() { pos }),
                            IncomeValue = GetIncomeGroupSum(new List<BudgedPosition>() { pos }),
                            Description = pos.ParagraphUnit.Text
                        };

                        model.ReportRows.Add(taskAssistedModel);
                    }
                    else if (pos.ParagraphGroupUnit.IsNotNull())
                    {
                        var classification = pos.ParagraphGroupUnit.GetClassificationUnitItem();
                        if (pos.TaskName.IsNotNullOrEmpty())
                        {
                            classification.Text = pos.TaskName;
                        }

                        var taskAssistedModel = new TaskAssigndedIcomeExpenseReportRecordArguments()
                        {
                            ReportRecordType = ReportRecordTypeTaskAssignded.Paragraph,
                            ParagraphSymbol = classification.Symbol,
                            ExpenseValue = GetExpenseGroupSum(new List<BudgedPosition>() { pos }),
                            IncomeValue = GetIncomeGroupSum(new List<BudgedPosition>() { pos }),
                            Description = classification.Text
                        };

                        model.ReportRows.Add(taskAssistedModel);
                    }
                }
                catch (Exception communicat_ex)
                {
                    throw new Exception($"Wystąpił wyjątek podczas generowania raportu 'Zadania zlecone' w pozycji: {pos.ParagraphOrGroup}", communicat_ex);
                }
            }
        }

        /// <summary>
        /// Together with GetIncomeGroupSum this splits positions by attachment type: for Dochody
        /// 100, Wydatki 40 and PlanFinansowyDochodowNaZadaniaZlecone 10, the income sum is 110 and
        /// the expense sum is 40.
        /// </summary>
        private decimal GetExpenseGroupSum(IEnumerable<BudgedPosition> positions)
        {
            return positions.Where(pos => pos.AttachmentType == AttachmentType.Wydatki || pos.AttachmentType == AttachmentType.PlanFinansowyWydatkowNaZadaniaZlecone).Sum(pos => pos.Value);
        }

        private decimal GetIncomeGroupSum(IEnumerable<BudgedPosition> positions)
        {
            return positions.Where(pos => pos.AttachmentType == AttachmentType.Dochody || pos.AttachmentType == AttachmentType.PlanFinansowyDochodowNaZadaniaZlecone).Sum(pos => pos.Value);
        }

        /// <summary>
        /// A null sequence passes without checks. Otherwise, any position without a division unit
        /// fails the whole report. Next, the first position without a chapter unit fails it, and
        /// the message names that position's division symbol, which the first check guarantees is
        /// present.
        /// </summary>
        private void ValidatePositions(IEnumerable<BudgedPosition> positions)
        {
            if (positions.IsNotNull())
            {
                if (positions.Where(a => a.DivisionUnit.IsNull()).Count() > 0)
                {
                    throw new Exception("Podczas generowania raportu znaleziono pozycje niezawierające numerów działów. Numery działów są niezbędne do wykonania grupowania w tym raporcie.");
                }

                var pos = positions.Where(a => a.ChapterUnit.IsNull()).FirstOrDefault();
                if (pos.IsNotNull())
                {
                    var divsymbol = pos.DivisionUnit.Symbol;
                    throw new Exception($"Podczas generowania raportu znaleziono pozycje niezawierające numerów rozdziałów. Numery rozdziałów są niezbędne do wykonania grupowania w tym raporcie. Sprawdź dział {divsymbol}");
                }
            }
        }
    }
}
