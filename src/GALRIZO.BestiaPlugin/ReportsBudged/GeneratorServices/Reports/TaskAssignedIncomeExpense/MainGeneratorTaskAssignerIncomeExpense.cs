/*
 * Produces the report part for assigned-task incomes and expenses.
 * TaskAssignedIncomeExpensePositionCalculator builds the row model from the part's positions,
 * IncomeExpenseTaskAssignedExcelGenerator turns it into cells, and ExcelGenerator writes them with
 * fixed column widths.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.ExcelGen;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense.Models;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense
{
    public class MainGeneratorTaskAssignerIncomeExpense : IBudgedReportPartGenerator
    {
        private ITaskAssignedIncomeExpensePositionCalculator _positonCalulatorService;
        private ExcelGenerator _generator;

        private IncomeExpenseTaskAssignedExcelGenerator excelGenerator;

        /// <summary>
        /// These six widths are used whether or not the model shows the paragraph column.
        /// </summary>
        protected int[] columnsize = new int[] { 7, 8, 6, 43, 15, 15 };

        public MainGeneratorTaskAssignerIncomeExpense()
        {
            _positonCalulatorService = new TaskAssignedIncomeExpensePositionCalculator();
            _generator = new ExcelGenerator();
            excelGenerator = new IncomeExpenseTaskAssignedExcelGenerator();
        }

        public ReportPartItemResult GenerateReport(CreatorReportPart part, string temp)
        {
            var model = _positonCalulatorService.GetCalulatedDocumentSectionModel(part.Positions);
            // Replaces the calculator's default title with the part's optional title, even when
            // that title is null or empty.
            model.ReportMainTitle = part.OptionalTitle;

            var cellModel = excelGenerator.GetExcelCellModel(model);
            return _generator.GenerateReportPart(cellModel, part, temp, columnsize, "lws");
        }
    }
}
