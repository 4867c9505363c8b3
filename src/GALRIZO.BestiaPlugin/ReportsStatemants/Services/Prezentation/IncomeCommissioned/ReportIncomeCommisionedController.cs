/*
 * Produces the commissioned-income report from a statement package. GetModel reads all positions,
 * narrows them with the commissioned-income filter, and runs the classification-unit step on the
 * filtered list with the income element type. It then passes the result to
 * CalculationSimpleReportService, which uses the commissioned-income summary calculator for
 * totals. The wizard and default-title outputs both go through the report compositor, the wizard
 * one without a title, while GetXMLReport renders only the table with the XML helper.
 */
using GALRIZO.BestiaPlugin.Model;
using BudgetClassificationDictionariesPackage = GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHtmTables;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeCommissioned
{
    public class ReportIncomeCommisionedController : IStatementHtmlGenerator
    {
        private IReportDatasourceFilter positionFilter;
        CalculationSimpleReportService simpleCalculatorService;
        /// <summary>
        /// The same instance is handed to the calculation service in the constructor, so it decides
        /// the totals for every model this controller builds.
        /// </summary>
        IncomeCommisonedSummaryCalculatorService summaryService;
        ClasificationUnitForStatementPositionParagraphFilter clasificationUnitForStatementPositionFilter;
        public ReportIncomeCommisionedController()
        {
            summaryService = new IncomeCommisonedSummaryCalculatorService();
            positionFilter = new IncomeCommisionedFilterServie();
            simpleCalculatorService = new CalculationSimpleReportService(summaryService);
            clasificationUnitForStatementPositionFilter = new ClasificationUnitForStatementPositionParagraphFilter();
        }
        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            SimpleTableReportCompositorHtml reportCompositor = new SimpleTableReportCompositorHtml(configuration);
            return reportCompositor.GetReport(model);
        }

        public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            SimpleTableReportCompositorHtml reportCompositor = new SimpleTableReportCompositorHtml(configuration);
            return reportCompositor.GetReport(model, "Dochody na zadania zlecone");
        }
        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            SimpleTableGeneratorHTML generatorXMLTable = new SimpleTableGeneratorHTML(new XmlGeneratorCommonHelper(), configuration);
            return generatorXMLTable.GetTable(model);
        }
        private SimpleReportViewModel GetModel(StatementPackage package)
        {
            List<StatementPosition> allPositions = package.GetAllPositions();
            var filltered = positionFilter.GetPositons(allPositions, null);
            // Runs after filtering and before calculation. Its return value is not used, so any
            // effect it has must be on the filtered positions themselves, which the calculation
            // then reads.
            clasificationUnitForStatementPositionFilter.AddClasUnitToParType(filltered, BudgetClassificationDictionariesPackage.ElementType.Income);
            return simpleCalculatorService.GetReportModels(filltered);
        }

        /// <summary>
        /// Never assigned in this class, so it stays false unless a caller sets it.
        /// </summary>
        public bool IsLandscape { get; set; }
    }
}
