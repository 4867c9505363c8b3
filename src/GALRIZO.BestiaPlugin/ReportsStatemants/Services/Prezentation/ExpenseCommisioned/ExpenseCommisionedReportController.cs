/*
 * Builds the report of expenses on commissioned tasks from a statement package and renders it in
 * one of three forms: an HTML table inside a titled container, a bare HTML table, or a table
 * driven by the XML helper. Every output method first calls GetReportModel. It takes all positions
 * of the package, keeps those the commissioned-expense filter returns, attaches classification
 * units for the expense dictionary, and passes the list to the simple report calculation. That
 * calculation takes its plan and execution totals from the calculator defined here. Nothing is
 * cached, so each call rebuilds the model from the package.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHtmTables;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpenseCommisioned
{
    /// <summary>
    /// Supplies plan and execution totals to the simple report calculation: plan is the sum of P
    /// and execution is the sum of W over the given positions. For P values 100 and 50 and W values
    /// 80 and 20 the totals are 150 and 100; an empty list gives 0 for both.
    /// </summary>
    public class ExpenseCommisionedSummaryCalculator : ISumaryPlanExpenseCalculatorService
    {
        public decimal GetPlanSum(List<StatementPosition> positionsParagraph) => positionsParagraph.Sum((StatementPosition plan) => plan.P);

        public decimal GetExecutionSum(List<StatementPosition> positionsParagraph) => positionsParagraph.Sum((StatementPosition exec) => exec.W);
    }

    public class ReportExpenseCommisionedController : IStatementHtmlGenerator
    {
        private IReportDatasourceFilter positionFilter;
        private CalculationSimpleReportService calculationService;
        private ClasificationUnitForStatementPositionParagraphFilter _clasUnitPositionFilter;

        public bool IsLandscape { get; set; }

        public ReportExpenseCommisionedController()
        {
            // These three collaborators are created once and shared by every report call on this
            // instance; the calculation service receives the commissioned-expense calculator, so
            // its totals use P and W.
            positionFilter = new ExpenseCommisionedFilterServie();
            ISumaryPlanExpenseCalculatorService sumaryPlanCalculator = new ExpenseCommisionedSummaryCalculator();
            calculationService = new CalculationSimpleReportService(sumaryPlanCalculator);
            _clasUnitPositionFilter = new ClasificationUnitForStatementPositionParagraphFilter();
        }

        public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            SimpleReportViewModel reportModel = GetReportModel(package);
            SimpleTableGeneratorHTML htmlGenerator = new SimpleTableGeneratorHTML(new HtmlGeneratorCommonHelper(), configuration);
            return BestiaPlugin.Service.HtmlGeneratorCommonHelper.WrapTableReportInContainerWithReportTitle(htmlGenerator.GetTable(reportModel), "Wydatki na zadania zlecone");
        }

        private SimpleReportViewModel GetReportModel(StatementPackage package)
        {
            List<StatementPosition> allPositions = package.GetAllPositions();
            List<StatementPosition> position = positionFilter.GetPositons(allPositions);
            // Runs after filtering and before the calculation, so classification units are
            // attached only to the positions that reach the report.
            _clasUnitPositionFilter.AddClasUnitToParType(position, GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage.ElementType.Expenses);
            return calculationService.GetReportModels(position);
        }

        public XElement GetVelvenexXmlReport()
        {
            throw new System.NotImplementedException("Trzeba zrobić raport");
        }

        /// <summary>
        /// Uses the same model and the same table generator as the HTML variants, but passes the
        /// XML helper instead of the HTML one and returns the table without a title container.
        /// </summary>
        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            SimpleReportViewModel reportModel = GetReportModel(package);
            SimpleTableGeneratorHTML htmlGenerator = new SimpleTableGeneratorHTML(new XmlGeneratorCommonHelper(), configuration);
            return htmlGenerator.GetTable(reportModel);
        }

        /// <summary>
        /// Returns the HTML table without the title container that GetHtmlReportDefaultTitle adds.
        /// </summary>
        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var helper = new HtmlGeneratorCommonHelper();
            SimpleReportViewModel reportModel = GetReportModel(package);
            SimpleTableGeneratorHTML htmlGenerator = new SimpleTableGeneratorHTML(helper, configuration);
            return htmlGenerator.GetTable(reportModel);
        }
    }
}
