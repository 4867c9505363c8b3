/*
 * Produces one expense part of a budget report as Excel output. GenerateReport reads the part's
 * options, builds the section model through PositionCalculatorExpenseService, picks a vertical or
 * horizontal row generator, and hands the rows and column widths to ExcelGenerator. The order
 * matters: the widths are computed after the calculator has run, because the calculator can
 * rewrite ShowParagraphColumn on the same options object.
 */
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ExpenseModel;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.Service;
using System;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.Filters;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Forms;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense
{
    public class MainBudgedExpensePartGenerator : IBudgedReportPartGenerator
    {
        private IExpenseOptionsExtractor optionsExtractor;
        private PositionCalculatorExpenseService positionCalulator;
        private ExcelGenerator generator;
        private IExpenseExcelGeneratorAbstractFactory excelRowGeneratorFactory;

        public MainBudgedExpensePartGenerator()
        {
            optionsExtractor = new ExpenseOptionsExtractor();
            positionCalulator = new PositionCalculatorExpenseService();
            generator = new ExcelGenerator();
            excelRowGeneratorFactory = new ExpenseExcelGeneratorFactory();
        }

        /// <summary>
        /// The default constructor runs first, so every other dependency keeps its default and only
        /// the options extractor is replaced.
        /// </summary>
        public MainBudgedExpensePartGenerator(IExpenseOptionsExtractor optionExtractor) : this()
        {
            optionsExtractor = optionExtractor;
        }

        public ReportPartItemResult GenerateReport(CreatorReportPart part, string tempFolder)
        {
            var options = optionsExtractor.GetOptions(part);
            if (options == null)
                throw new Exception($"Nie udało się pobrać opcji raportu {part.ReportElementDescription}");
            // The assigned-task part always uses the vertical layout, with no task-kind grouping
            // and no paragraph column, whatever its stored options say.
            if (part.ReportElement == Enums.BudgedCreatorReportElement.AssignedTaskExpense)
            {
                options.GroupByTaskKindAndParagraphGroupType = false;
                options.ReportFormatVertical = true;
                options.ShowParagraphColumn = false;
            }

            var model = positionCalulator.GetCalulatedDocumentSectionModel(part.Positions, options);
            // This overwrites the default title that the calculator put on the model.
            model.ReportMainTitle = part.OptionalTitle;

            // True selects the vertical row generator and false the horizontal one.
            var excelRowsModel = excelRowGeneratorFactory.GetGeneratorForOptions(options.ReportFormatVertical).GetExcelCellModel(model);
            var columds = ColumnWidthCalculator.GetColumnsWidth(options);
            return generator.GenerateReportPart(excelRowsModel, part, tempFolder, columds, "lws");
        }

        public class ColumnWidthCalculator
        {
            /// <summary>
            /// The width array is chosen by layout and by the paragraph flag. The paragraph column
            /// is the extra third entry of width 6, so the array that includes it is one entry
            /// longer: 7 against 6 entries for vertical, 18 against 17 for horizontal.
            /// </summary>
            internal static int[] GetColumnsWidth(IGenerateReportFormOptionsExpense options)
            {
                if (options.ReportFormatVertical)
                {
                    return Vertical.GetColumnsWidth(options.ShowParagraphColumn);
                }

                return Horizontal.GetColumnsWidth(options.ShowParagraphColumn);
            }

            class Vertical
            {
                /// <summary>
                /// These arrays are shared static instances returned by reference, so any change a
                /// caller makes to one carries into every later report.
                /// </summary>
                public static int[] ColumnSizeWithParag = new int[] { 7, 8, 6, 35, 12, 12, 12 };
                public static int[] ColumnNoParagraphSize = new int[] { 7, 8, 35, 12, 12, 12 };

                public static int[] GetColumnsWidth(bool showPar)
                {
                    if (showPar)
                        return ColumnSizeWithParag;
                    return ColumnNoParagraphSize;
                }
            }

            class Horizontal
            {
                public static int[] ColumnSizeWithParag = new int[] { 7, 8, 6, 25, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12 };
                public static int[] ColumnNoParagraphSize = new int[] { 7, 8, 25, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12, 12 };

                public static int[] GetColumnsWidth(bool showPar)
                {
                    if (showPar)
                        return ColumnSizeWithParag;
                    return ColumnNoParagraphSize;
                }
            }
        }
    }
}
