/*
 * Builds the capital expense section of a budget report as an Excel part. It reads the options for
 * the report part and runs each position's summary analysis. It then turns the positions into a
 * calculated section model, converts that into a cell model, and hands it with column widths to
 * the Excel generator. Both constructors create the same three internal collaborators, and every
 * call to GenerateReport reuses them.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Alcohol;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.ExpenseCapital.ExcelGen;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.ExpenseCapital
{
    public class MainBudgedCapitalExpensePartGenerator : IBudgedReportPartGenerator
    {

        IExpenseOptionsExtractor _optionsExtractor;
        PositionCalulatorExpenceCapitalService positionCalulator;
        ExcelGenerator _generator;
        ExpenseCapitalExcelCellGenerator excelRowGenerator;

        public MainBudgedCapitalExpensePartGenerator()
        {
            _optionsExtractor = new ExpenseOptionsExtractor();
            positionCalulator = new PositionCalulatorExpenceCapitalService();
            _generator = new ExcelGenerator();
            excelRowGenerator = new ExpenseCapitalExcelCellGenerator();
        }

        /// <summary>
        /// Same as the default constructor except that the caller supplies the options extractor.
        /// </summary>
        public MainBudgedCapitalExpensePartGenerator(IExpenseOptionsExtractor optionExtractor)
        {
            _optionsExtractor = optionExtractor;
            positionCalulator = new PositionCalulatorExpenceCapitalService();
            _generator = new ExcelGenerator();
            excelRowGenerator = new ExpenseCapitalExcelCellGenerator();
        }


        public ReportPartItemResult GenerateReport(CreatorReportPart part, string tempFolder)
        {
            var options = _optionsExtractor.GetOptions(part);
            // Runs before the calculation, so the calculator receives positions that have already
            // been analysed.
            foreach (var item in part.Positions)
                item.ExecuteSummaryAnnalize();

            var documentModelWithPositions = positionCalulator.GetCalulatedDocumentSectionModel(part.Positions, options);
            // The part's optional title replaces whatever title the calculator produced for the
            // section.
            documentModelWithPositions.ReportMainTitle = part.OptionalTitle;

            var modelWithRows = excelRowGenerator.GetExcelCellModel(documentModelWithPositions);

            // The width array must match the column count: five widths when the paragraph column
            // is shown, four otherwise.
            int[] columnWidhtArray= ColumnWidthCalculator.GetColumnsWidth(options.ShowParagraphColumn);

            return _generator.GenerateReportPart(modelWithRows, part, tempFolder, columnWidhtArray, "lws");
        }

        public class ColumnWidthCalculator
        {
            public static int[] ColumnSizeWithParag = new int[] { 7, 8, 6, 50, 12 };
            public static int[] ColumnNoParagraphSize = new int[] { 7, 8, 53, 12 };

            /// <summary>
            /// Returns one of the two public static arrays itself, not a copy, so every caller
            /// shares the same instance.
            /// </summary>
            public static int[] GetColumnsWidth(bool showPar)
            {
                if(showPar)
                    return ColumnSizeWithParag;

                return ColumnNoParagraphSize;
            }
        }
    }
}
