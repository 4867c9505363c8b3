/*
 * Produces the grants report in three forms from the same model. Each call reads all positions
 * from the package, narrows them with the grants filter, and builds a simple report model through
 * CalculationSimpleReportService, using the grant summary calculator for totals. The model is then
 * rendered as a titled HTML report, as an XML table, or as an HTML table for the wizard. The last
 * two differ only in the helper passed to the table generator.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHtmTables;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.Grants
{
    public class ReportGrantsController : IStatementHtmlGenerator
    {
        private IReportDatasourceFilter positionFilter;
        private CalculationSimpleReportService calculationService;

        public ReportGrantsController()
        {
            positionFilter = new GrantsFilterServie();
            // The summary calculator decides which position fields count as plan and as execution
            // in the report totals.
            ISumaryPlanExpenseCalculatorService sumaryPlanExpenseCalculatorService = new GrandsSummaryCalculatorService();
            calculationService = new CalculationSimpleReportService(sumaryPlanExpenseCalculatorService);
        }
        public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            SimpleTableReportCompositorHtml reportCompositor = new SimpleTableReportCompositorHtml(configuration);
            return reportCompositor.GetReport(model, "Dotacje");
        }
        private SimpleReportViewModel GetModel(StatementPackage package)
        {
            // The filter is given null as its second argument. The model is rebuilt on every call;
            // nothing is cached between requests.
            List<StatementPosition> posiions = positionFilter.GetPositons(package.GetAllPositions(), null);
            var model = calculationService.GetReportModels(posiions);
            return model;
        }

        /// <summary>
        /// Never set inside this class, so it stays false unless a caller assigns it.
        /// </summary>
        public bool IsLandscape { get; set; }

        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            SimpleTableGeneratorHTML generatorXMLTable = new SimpleTableGeneratorHTML(new XmlGeneratorCommonHelper(), configuration);
            return generatorXMLTable.GetTable(model);
        }

        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var helper = new HtmlGeneratorCommonHelper();
            var model = GetModel(package);
            SimpleTableGeneratorHTML generatorXMLTable = new SimpleTableGeneratorHTML(helper, configuration);
            return generatorXMLTable.GetTable(model);
        }
    }
}
