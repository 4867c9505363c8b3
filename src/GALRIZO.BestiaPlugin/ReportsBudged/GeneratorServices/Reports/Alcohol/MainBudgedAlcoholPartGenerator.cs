/*
 * Produces the alcohol budget report part. Options are read from the part, and
 * PositionCalulatorAlcoholService turns its positions into a section model. The part's optional
 * title replaces the model's default title, ExcelCellGeneratorAlcohol converts the model into
 * rows, and ExcelGenerator writes them with column widths picked by the model's ShowParagraph
 * flag.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol
{
  public class MainBudgedAlcoholPartGenerator : IBudgedReportPartGenerator
    {
        private IExpenseOptionsExtractor _optionsExtractor;
        private Forms.IGenerateReportFormOptionsExpense reportOptions;
        private ExcelCellGeneratorAlcohol excelModelGenerator = new ExcelCellGeneratorAlcohol();
        private PositionCalulatorAlcoholService positionCalculator;
        private ExcelGenerator _generator;

        public MainBudgedAlcoholPartGenerator()
        {
            _optionsExtractor = new ExpenseOptionsExtractor();
            positionCalculator = new PositionCalulatorAlcoholService();
            _generator = new ExcelGenerator();
        }
        /// <summary>
        /// Lets a caller supply the options extractor; the calculator and Excel generator are still
        /// created here.
        /// </summary>
        public MainBudgedAlcoholPartGenerator(IExpenseOptionsExtractor optionExtractor)
        {
            _optionsExtractor = optionExtractor;
            positionCalculator = new PositionCalulatorAlcoholService();
            _generator = new ExcelGenerator();
        }

        /// <summary>
        /// Each width array matches a header column count: 8 entries when § is shown, 7 when not,
        /// with the description column widening from 43 to 45 once § drops out.
        /// </summary>
        public class ColumnWidthCalculatorAlcohol 
        {
            public static int[] ColumnSizeWithParag = new int[] { 5, 7, 5, 43, 10, 10, 10, 10 };
            public static int[] ColumnNoParagraphSize = new int[] { 5, 7, 45, 10, 10, 10, 10 };

            public static int[] GetColumnsWidth(bool showPar)
            {
                if (showPar)
                {
                    return ColumnSizeWithParag;
                }
                else
                {
                    return ColumnNoParagraphSize;
                }
            }
        }
        public ReportPartItemResult GenerateReport(CreatorReportPart part, string tempPath)
        {
            reportOptions = _optionsExtractor.GetOptions(part);
            var model = positionCalculator.GetCalulatedDocumentSectionModel(part.Positions, reportOptions);
            // Replaces the title the calculator set with the part's OptionalTitle, whatever its
            // value.
            model.ReportMainTitle = part.OptionalTitle;
            var rows = excelModelGenerator.GetExcelCellModel(model);
            // Uses model.ShowParagraph, the flag the rows were generated from, so the width count
            // lines up with the cell count.
            int[]  cellWidths = MainBudgedAlcoholPartGenerator.ColumnWidthCalculatorAlcohol.GetColumnsWidth(model.ShowParagraph);

            return _generator.GenerateReportPart(rows, part, tempPath, cellWidths, "lws");
        }
    }
}
