/*
 * Builds the capital expenditures report through the shared simple-table pipeline.
 * CapitalExpendituresFilterService filters the package positions using the stored option
 * collection. The classification unit filter then processes them as expenses.
 * CalculationSimpleReportService, configured with CapitalExpendituriesSummaryCalculator, produces
 * a SimpleReportViewModel. The HTML paths render this model with SimpleTableReportCompositorHtml,
 * and the XML path with SimpleTableGeneratorHTML driven by an XmlGeneratorCommonHelper.
 */
using GALRIZO.BestiaPlugin.Model;
using BudgetClassificationDictionariesPackage = GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHtmTables;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CapitalExpenditure
{ public class ReportCapitalExpendituriesController : IStatementHtmlGenerator
    {
        private IReportDatasourceFilter positionFilter;
        private CalculationSimpleReportService calculationService;
        /// <summary>
        /// The whole collection is kept, rather than a single option set, because the position
        /// filter receives it on every model build.
        /// </summary>
        private StOptionsCollection reportOptions;
        private ClasificationUnitForStatementPositionParagraphFilter _clasUnitPositionFilter;

        public bool IsLandscape { get; set; }

        /// <summary>
        /// IsLandscape is not set here, so it stays false unless a caller assigns it.
        /// </summary>
        public ReportCapitalExpendituriesController(StOptionsCollection reportOptions)
        {
            this.reportOptions = reportOptions;
            positionFilter = new CapitalExpendituresFilterService();
            ISumaryPlanExpenseCalculatorService calculator = new CapitalExpendituriesSummaryCalculator();
            calculationService = new CalculationSimpleReportService(calculator);
            _clasUnitPositionFilter = new ClasificationUnitForStatementPositionParagraphFilter();
        }

        /// <summary>
        /// The wizard output is the report without a title; the default-title variant passes a
        /// fixed title to the same compositor.
        /// </summary>
        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            SimpleReportViewModel modelsReport = GetReportModel(package);
            SimpleTableReportCompositorHtml generator = new SimpleTableReportCompositorHtml(configuration);
            return generator.GetReport(modelsReport);
        }

        public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            SimpleReportViewModel modelsReport = GetReportModel(package);
            SimpleTableReportCompositorHtml generator = new SimpleTableReportCompositorHtml(configuration);
            return generator.GetReport(modelsReport, "Wydatki inwestycyjne");
        }

        /// <summary>
        /// The classification unit step runs on the filtered list before calculation, and every
        /// report call rebuilds the model from the package.
        /// </summary>
        private SimpleReportViewModel GetReportModel(StatementPackage package)
        {
            List<StatementPosition> allPositions = package.GetAllPositions();
            List<StatementPosition> filteredPositions = positionFilter.GetPositons(allPositions, reportOptions);
            _clasUnitPositionFilter.AddClasUnitToParType(filteredPositions, BudgetClassificationDictionariesPackage.ElementType.Expenses);
            return calculationService.GetReportModels(filteredPositions);
        }

        /// <summary>
        /// Builds the table from the same model through SimpleTableGeneratorHTML with an XML
        /// helper, instead of the compositor that the HTML paths use.
        /// </summary>
        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            SimpleReportViewModel modelsReport = GetReportModel(package);
            SimpleTableGeneratorHTML generator = new SimpleTableGeneratorHTML(new XmlGeneratorCommonHelper(), configuration);
            return generator.GetTable(modelsReport);
        }
    }
}
