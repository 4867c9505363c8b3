/*
 * Builds the vertical-layout rows for one chapter: one summary row per expense column group, each
 * optionally followed by rows for the paragraphs that belong to that group. Group rows take their
 * name and their current, general and asset amounts from ExpGroupDrawingDataArgs. Paragraph rows
 * take theirs from a column summary over a single position.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;
using GALRIZO.BestiaPlugin.Service.ExpenseReports;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder
{
    public class VerticalSummaryRowGenerator
    {
        private FilterExpenseParagraphForGroupSummary paragraphFiler;

        public VerticalSummaryRowGenerator()
        {
            paragraphFiler = new FilterExpenseParagraphForGroupSummary();
        }

        public List<ChapterVerticalRows> AddVerticalSummaryRowForChapter(ExpenseRowColumnSummary chapterColumnSummary, List<BudgedPosition> paragraphsPositions, bool showZeroValueGroup = true, bool showParagraphs = true)
        {

            // Every position's ExecuteSummaryAnnalize runs before the group loop below filters and
            // reads the positions.
            foreach (BudgedPosition position in paragraphsPositions)
            {
                position.ExecuteSummaryAnnalize();
            }

            var outData = new List<ChapterVerticalRows>();


            // Because the bound is raised to 19, columns 7 through 18 inclusive are visited (12
            // groups). Each index is both the summary column read and the VExpenseColumn it is
            // cast to.
            int lastGrpColumn = 18;

            lastGrpColumn++;

            for (int i = 7; i < lastGrpColumn; i++)
            {
                ChapterVerticalRows vrows = new ChapterVerticalRows() { ColumnType = (VExpenseColumn)i };
                decimal val = chapterColumnSummary.GetColumnValue(i);
                // A zero total is dropped only when showZeroValueGroup is false, and its
                // paragraphs are skipped with it. For example, if column 9 sums to 0, neither its
                // group row nor its paragraphs appear.
                if (showZeroValueGroup || val != 0)
                {
                    ExpGroupDrawingDataArgs expenseDrawingValues = new ExpGroupDrawingDataArgs();
                    expenseDrawingValues.SetupColumnValueForGroup(vrows.ColumnType, val);

                    vrows.DisplayName = expenseDrawingValues.GroupDescription;
                    vrows.GeneralCurrent = expenseDrawingValues.CurrentExpense;
                    vrows.GeneralValue = expenseDrawingValues.GeneralExpense;
                    vrows.GeneralAssets = expenseDrawingValues.AssetsExpense;

                    outData.Add(vrows);
                    if (showParagraphs)
                    {

                        // Paragraph rows are appended directly after their group row, so the
                        // output interleaves each group with its paragraphs.
                        var grpParagraphs = paragraphFiler.GetBudgedPositionsInGroup(paragraphsPositions, vrows.ColumnType);
                        if (grpParagraphs.Count() > 0)
                        {

                            var grpRows = AddParagraphForGroup(grpParagraphs.ToList());
                            if (grpRows.Count > 0)
                            {
                                outData.AddRange(grpRows);
                            }

                        }
                    }
                }
            }
            return outData;
        }

        /// <summary>
        /// Emits one row per position, ordered by ParagraphOrGroup and flagged IsParagraph, with
        /// the totals of that position alone.
        /// </summary>
        public List<ChapterVerticalRows> AddParagraphForGroup(List<BudgedPosition> positions)
        {
            var outData = new List<ChapterVerticalRows>();

            foreach (var item in positions.OrderBy(x => x.ParagraphOrGroup))
            {
                ExpenseRowColumnSummary parColumnData = new ExpenseRowColumnSummary();
                List<BudgedPosition> budgedPositions = new List<BudgedPosition>() { item };

                parColumnData.RecalculateRecordSummary(budgedPositions);

                ChapterVerticalRows paragraph = new ChapterVerticalRows()
                {
                    IsParagraph = true,
                    Symbol = item.ParagraphOrGroup,
                    GeneralAssets = parColumnData.GeneralAssets,
                    GeneralCurrent = parColumnData.GeneralCurrent,
                    GeneralValue = parColumnData.GeneralValue
                };

                // A task name replaces the unit text only when a unit exists; with neither
                // ParagraphUnit nor ParagraphGroupUnit, the display name stays unset even if a
                // task name is present.
                if (item.ParagraphUnit.IsNotNull())
                {
                    if (item.TaskName.IsNotNullOrEmpty())
                    {
                        // This assigns to the ParagraphUnit object itself, so after this call the
                        // position's unit text is the task name.
                        item.ParagraphUnit.Text = item.TaskName;
                    }

                    paragraph.DisplayName = item.ParagraphUnit.Text;

                }
                else if (item.ParagraphGroupUnit.IsNotNull())
                {

                    var classItem = item.ParagraphGroupUnit.GetClassificationUnitItem();

                    if (item.TaskName.IsNotNullOrEmpty())
                    {
                        classItem.Text = item.TaskName;
                    }

                    paragraph.DisplayName = classItem.Text;

                }

                outData.Add(paragraph);
            }

            return outData;
        }
    }
}
