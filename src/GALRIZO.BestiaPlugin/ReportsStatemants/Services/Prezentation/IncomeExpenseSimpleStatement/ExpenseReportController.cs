/*
 * Builds the expense execution report from a statement package in three forms: HTML with a fixed
 * heading, HTML without a heading for the wizard, and XML. Every public method rebuilds the same
 * row model through GetReportModel. Positions are taken from the package, narrowed by the expense
 * filter, annotated with classification units, then grouped and summed by
 * IncomeAndExpenseCalculatorService using the expense summary calculator. The model then goes to
 * ExpenseTableHtmlComposition, which picks the HTML or XML table helper. Nothing is cached, so
 * each call repeats the filtering and the calculation.
 */
using GALRIZO.BestiaPlugin.Model;
using BudgetClassificationDictionariesPackage = GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Expense;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Html;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement
{
    public class ExpenseReportController : IStatementHtmlGenerator
    {
        ClasificationUnitForStatementPositionParagraphFilter _clasUnitPositionFilter;
        IReportDatasourceFilter positionfilter = new ExpenseFilterService();
        public bool IsLandscape { get; set; } = true;
        SumaryExpenseCalculatorService sumaryCalculator = new SumaryExpenseCalculatorService();

        public ExpenseReportController()
        {
            this._clasUnitPositionFilter = new ClasificationUnitForStatementPositionParagraphFilter();
            positionfilter = new ExpenseFilterService();
            sumaryCalculator = new SumaryExpenseCalculatorService();
        }
        public System.Xml.Linq.XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = this.GetReportModel(package);
            var html = new ExpenseTableHtmlComposition(configuration);
            // A non-empty title makes the composition wrap the table in a div, with a title
            // element above it.
            return html.GetHtmlReport(model, "Wykonanie planu wydatków");
        }

        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = this.GetReportModel(package);
            var html = new ExpenseTableHtmlComposition(configuration);
            // An empty title makes the composition return the bare table without the wrapping div.
            return html.GetHtmlReport(model, string.Empty);
        }

        private Services.Prezentation.ModelCommonView.ExpenseIncomeDetailsDataModel GetReportModel(StatementPackage package)
        {
            var allData = package.GetAllPositions();
            var allPos = this.positionfilter.GetPositons(allData, null);
            // This runs on the filtered list before calculation. Whatever it sets on these
            // positions is therefore visible when the calculator reads the division, chapter and
            // paragraph unit texts.
            this._clasUnitPositionFilter.AddClasUnitToParType(allPos, BudgetClassificationDictionariesPackage.ElementType.Expenses);
          
            var srv = new IncomeAndExpenseCalculatorService(this.sumaryCalculator);
            var model = srv.GetModel(allPos);
            return model;
        }

        public System.Xml.Linq.XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = this.GetReportModel(package);
            var html = new ExpenseTableHtmlComposition(configuration);
            return html.GetVELVENEXReport(model);
        }
    }
}
