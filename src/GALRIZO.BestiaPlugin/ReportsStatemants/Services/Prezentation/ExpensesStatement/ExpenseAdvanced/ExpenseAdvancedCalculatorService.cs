/*
 * Builds the advanced expense report model as a three-level tree: positions are grouped by
 * division, each division by chapter, and each chapter by paragraph, with one item model per
 * group. Every item at every level gets its column values from a fresh ExpenseAdvRowCalculator
 * built over just that group's positions and the paragraph options given to the constructor.
 * RefreshValueRows is then called on the item. After the whole tree is built, a summary row is
 * produced by adding up the division-level row values column by column.
 */
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced
{
    public class ExpenseAdvancedCalculatorService
    {
        /// <summary>
        /// Paragraph options shared by every row calculator this service creates; the field keeps
        /// the same list reference the caller passed in.
        /// </summary>
        List<ParagrafGroupMappingItem> paragraphOptions;
        public ExpenseAdvancedCalculatorService(List<ParagrafGroupMappingItem> paragraphOptions)
        {
            this.paragraphOptions = paragraphOptions;
        }

        public ExpenseAdvancedMode GetReportModel(List<StatementPosition> filteredPositions)
        {
            ExpenseAdvancedMode model = new ExpenseAdvancedMode();
            // GroupBy keeps the order in which each division first appears in the input, so the
            // report follows input order rather than a sorted one. An empty input yields no
            // divisions and a summary of zeros.
            var divisions = filteredPositions.GroupBy(d => d.Division);
            foreach (var divisionElementGroup in divisions)
            {
                ExpenseAdvancedDivisionItemModel divisionModel = new ExpenseAdvancedDivisionItemModel();
                var chapters = divisionElementGroup.GroupBy(c => c.Chapter);
                var divisionPositions = divisionElementGroup.ToList();
                // Groups from GroupBy are never empty, so First cannot throw. The division's
                // Paragraph and Chapter come from whichever position happens to be first in it.
                var firstDivisionElement = divisionElementGroup.First();
                AssignColumnValuesToModel(divisionModel, divisionPositions);
                divisionModel.Division = firstDivisionElement.Division;
                divisionModel.Paragraph = firstDivisionElement.ParagraphP4;
                divisionModel.Chapter = firstDivisionElement.Chapter;
                divisionModel.DivisionText = firstDivisionElement.DivisionUnit.Text;
                // Called only after all fields are set. The summary later reads RowValues by index
                // from these division items.
                divisionModel.RefreshValueRows();
                model.DivisionItems.Add(divisionModel);
                foreach (var chapterElementgGroup in chapters)
                {
                    ExpenseAdvancedChapterItemModel chapteModel = new ExpenseAdvancedChapterItemModel();
                    var chapterPositions = chapterElementgGroup.ToList();
                    var firstChapterElement = chapterElementgGroup.First();
                    AssignBasicFields(firstChapterElement, chapteModel);
                    chapteModel.ChapterText = firstChapterElement.ChapterUnit.Text;
                    AssignColumnValuesToModel(chapteModel, chapterPositions);
                    chapteModel.RefreshValueRows();
                    divisionModel.Chapters.Add(chapteModel);
                    var paragraphGroup = chapterElementgGroup.GroupBy(a => a.ParagraphP4);
                    foreach (var paragraphElementGroup in paragraphGroup)
                    {
                        var firstParagraphElement = paragraphElementGroup.First();
                        ExpenseAdvancedParagraphItemModel paragraphModel = new ExpenseAdvancedParagraphItemModel();
                        var positionsInParagraph = paragraphElementGroup.ToList();
                        AssignColumnValuesToModel(paragraphModel, positionsInParagraph);
                        paragraphModel.Division = firstParagraphElement.Division;
                        paragraphModel.Paragraph = firstParagraphElement.ParagraphP4;
                        paragraphModel.Chapter = firstParagraphElement.Chapter;
                        paragraphModel.ParagraphText = firstParagraphElement.ParagraphUnit.Text;
                        paragraphModel.RefreshValueRows();
                        chapteModel.Paragraphs.Add(paragraphModel);

                    }

                }

            }
            // Only division items are summed, because each division's values were already computed
            // over all of its chapters' and paragraphs' positions. Adding the lower levels as well
            // would count the same positions again.
            model.SummaryRow = CalculateSummaryColumnsValues(model);
            return model;
        }
        ExpenseAdvancedModelSummary CalculateSummaryColumnsValues(ExpenseAdvancedMode model)
        {
            ExpenseAdvancedModelSummary modelSummary = new ExpenseAdvancedModelSummary();
            // Fourteen columns are summed, so each division's RowValues must hold at least 14
            // entries or the index in GetSummaryForColumn throws. Labels run from "column 4 " for
            // i = 0 to "column 17 " for i = 13, including the trailing space.
            for (int i = 0; i < 14; i++)
            {
                var val = GetSummaryForColumn(model, i);
                val.ColumnNumber = string.Format("column {0} ", i + 4);
                modelSummary.RowValues.Add(val);
            }
            return modelSummary;
    }

        ExpRowVal GetSummaryForColumn(ExpenseAdvancedMode model, int index)
        {
            // Plan and execution are summed separately over all divisions for one column index;
            // with no divisions both sums are 0.
            return new ExpRowVal() { Plan = model.DivisionItems.Sum(a => a.RowValues[index].Plan), Execution = model.DivisionItems.Sum(a => a.RowValues[index].Execution) };
        }

        /// <summary>
        /// Copies the three classification keys from one position. Only chapter items use it; the
        /// division and paragraph levels set the same fields inline.
        /// </summary>
        static void AssignBasicFields(StatementPosition positon, ExpenseAdvancedBaseItemModel model)
        {
            model.Division = positon.Division;
            model.Paragraph = positon.ParagraphP4;
            model.Chapter = positon.Chapter;
        }
        /// <summary>
        /// Called for division, chapter and paragraph position lists alike. A new calculator is
        /// built on each call, so nothing carries over between groups or levels.
        /// </summary>
        void AssignColumnValuesToModel(IExpenseAdvancedItemModel parModel, List<StatementPosition> positionsInParagraph)
        {
            ExpenseAdvRowCalculator calc = new ExpenseAdvRowCalculator(positionsInParagraph, paragraphOptions);
            parModel.ColumnValue5 = calc.GetColumn5();
            parModel.ColumnValue6 = calc.GetColumn6Current();
            parModel.ColumnValue8 = calc.GetColumn8();
            parModel.ColumnValue7 = calc.GetColumn7();
            parModel.ColumnValue8 = calc.GetColumn8();
            parModel.ColumnValue9 = calc.GetColumn9();
            parModel.ColumnValue10 = calc.GetColumn10GrandsCurrentTask();
            parModel.ColumnValue11 = calc.GetColumn_11();
            parModel.ColumnValue12 = calc.GetColumn_12();
            parModel.ColumnValue13 = calc.GetColumn_13();
            parModel.ColumnValue14 = calc.GetColumn_14();
            parModel.ColumnValue15 = calc.GetColumn15Assets();
            parModel.ColumnValue16 = calc.GetColumn_16();
            parModel.ColumnValue17 = calc.GetColumn_17();
            parModel.ColumnValue18 = calc.GetColumn_18();
        }
    }
}
