/*
 * Produces the revenue and expenditures report part. Options come from the part, and
 * PositionCalculatorRevenueAndExpenditiaresService builds a RevenueModel from its positions. The
 * part's ReportElement decides which rows RevAndExpendServiceExcel renders, and ExcelGenerator
 * writes them with four fixed column widths. Fields are protected and GenerateReport is virtual,
 * so a derived class can replace collaborators or the whole flow.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ExcellGenerator;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Calculator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.ExcelGen;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries.Models;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.RevenueAndExpenditaries
{
    public class MainRevenueAndExpenditiaresPartGenerator : IBudgedReportPartGenerator
    {
        protected IRevenueAndExpenditiariesOptionExtractor _optionsExtractor;
        protected PositionCalculatorRevenueAndExpenditiaresService positionCalulator;
        protected ExcelGenerator _generator;
        protected RevAndExpendServiceExcel revenueExcelGenerator;
        IExpenseExcelGeneratorAbstractFactory excelRowGeneratorFactory;

        /// <summary>
        /// One width per rendered column; the same four widths apply whichever report element is
        /// chosen.
        /// </summary>
        protected int[] columnsize = new int[] { 8, 55, 15, 15 };

        public MainRevenueAndExpenditiaresPartGenerator()
        {
            _optionsExtractor = new RevenueAndExpenditariesOptionsExtractor();
            positionCalulator = new PositionCalculatorRevenueAndExpenditiaresService();
            _generator = new ExcelGenerator();
            excelRowGeneratorFactory = new ExpenseExcelGeneratorFactory();
            revenueExcelGenerator = new RevAndExpendServiceExcel();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so every other collaborator is created, then
        /// replaces only the options extractor.
        /// </summary>
        public MainRevenueAndExpenditiaresPartGenerator(IRevenueAndExpenditiariesOptionExtractor optionExtractor)
            :this()
        {
            _optionsExtractor = optionExtractor;
        }

        public virtual ReportPartItemResult GenerateReport(CreatorReportPart part, string tempPath)
        {

            var reportOptions = _optionsExtractor.GetOptions(part);
            RevenueModel model = positionCalulator.GetCalulatedDocumentSectionModel(part.Positions, reportOptions);
            var rows = GetReportRendererForReportType(part.ReportElement, model);

            return _generator.GenerateReportPart(rows, part, tempPath, columnsize, "lws");
        }

        /// <summary>
        /// Expenditaries renders only expenditure rows and Revenue only revenue rows; any other
        /// element value renders the combined table.
        /// </summary>
        private ExcelRowsModel GetReportRendererForReportType(BudgedCreatorReportElement reportElement, RevenueModel reportSource)
        {
            ExcelRowsModel rows;

            if (reportElement == BudgedCreatorReportElement.Expenditaries)
            {
                rows = revenueExcelGenerator.GetExcelCellOlnyExpenitaries(reportSource);
            }
            else if (reportElement == BudgedCreatorReportElement.Revenue)
            {
                rows = revenueExcelGenerator.GetExcelCellOlnyRevenue(reportSource);
            }
            else
            {
                rows = revenueExcelGenerator.GetExcelCellModel(reportSource);
            }
            return rows;
        }
    }
}
