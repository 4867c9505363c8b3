/*
 * Builds one income part of a budget report as an Excel part. It reads the income options for the
 * part, has PositionCalculatorIncomeService compute the document sections, turns those sections
 * into cell rows and passes them with column widths to ExcelGenerator. The options are read and
 * adjusted before the calculation that consumes them. The chapter-column flag is then taken back
 * from the calculated model, and that same flag picks the width set.
 */
using System.Web;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Service.IncomeReports;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Income
{
    public class MainBudgedIncomePartGeneratorService : IBudgedReportPartGenerator
    {
        private IIncomeBudgedOptionsExctrator optionsExtractor;
        private PositionCalculatorIncomeService PositonsService;
        private SectionsToRowModelIncomeServiceExcel SectionsToRowModelService;
        private ExcelGenerator Generator;
        
        public MainBudgedIncomePartGeneratorService()
        {
            optionsExtractor = new IncomeBudgedOptionsExctrator();
            PositonsService = new PositionCalculatorIncomeService();
            SectionsToRowModelService = new SectionsToRowModelIncomeServiceExcel(false);
            Generator = new ExcelGenerator();
        }

        /// <summary>
        /// Lets the caller supply the options extractor, while the other collaborators are still
        /// created here, as in the parameterless constructor.
        /// </summary>
        public MainBudgedIncomePartGeneratorService(IIncomeBudgedOptionsExctrator optionsExtractor)
        {
            this.optionsExtractor = optionsExtractor;
            this.PositonsService = new PositionCalculatorIncomeService();
            this.SectionsToRowModelService = new SectionsToRowModelIncomeServiceExcel(false);
            Generator = new ExcelGenerator();
        }

        public ReportPartItemResult GenerateReport(CreatorReportPart part, string tempFolder)
        {
            GenerateReportFormOptionsIncome options = optionsExtractor.GetOptions(part);

            // For the assigned-task income element, grouping by task kind and paragraph group type
            // is switched off before calculation, whatever the extracted options say.
            if (part.ReportElement == BudgedCreatorReportElement.AssignedTaskIncome)
            {
                options.GroupByTaskKindAndParagraphGroupType = false;
            }

            var documentSection = PositonsService.GetCalulatedDocumentModel(part.Positions, options);

            ///Report wygenerowany w serwisie może zawierać informacje o tym, gdy kolumna rozdział zawiera w sobie tylko zero
            ///i wtedy ma pozostać niewidoczna
            options.ShowChapterColumn = documentSection.IsShowChapterColumnVisible;

            documentSection.ReportMainTitle = part.OptionalTitle;

            var cellsModel = SectionsToRowModelService.GetDocumentSections(documentSection);
            var columnSize = ColumnsWidth.GetColumnSize(documentSection.IsShowChapterColumnVisible);
            return Generator.GenerateReportPart(cellsModel, part, tempFolder, columnSize, "lws");
        }

        /// <summary>
        /// Each width set holds one entry per Excel column: five when the chapter column is shown
        /// and four without it. GetColumnSize returns the shared static arrays themselves, so a
        /// change to a returned array affects every later report.
        /// </summary>
        public abstract class ColumnsWidth
        {
            public static int[] ColumnSizeChapter = new int[] { 8, 10, 8, 45, 18 };
            public static int[] ColumnSizeWithoutChapter = new int[] { 8, 10, 50, 18 };

            public static int[] GetColumnSize(bool showChapter)
            {
                if (showChapter)
                    return ColumnSizeChapter;
                return ColumnSizeWithoutChapter;
            }
        }
    }
}
