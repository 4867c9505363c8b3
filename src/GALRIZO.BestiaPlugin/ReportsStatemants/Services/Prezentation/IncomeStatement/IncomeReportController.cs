/*
 * Produces the income execution report in three forms from one statement package. The shared
 * GetModel step keeps only income positions through the source filter. It then attaches
 * classification units for the income element type and hands the result to the calculator, which
 * builds the details model. Each public method rebuilds the model from the package and renders it
 * through a new composition object built with the caller's configuration. The two HTML methods
 * differ only in the title string passed on.
 */
using GALRIZO.BestiaPlugin.Model;
using BudgetClassificationDictionariesPackage = GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Html;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Income;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeStatement
{
    public class IncomeReportController : IStatementHtmlGenerator
    {
        IncomeSourceFilterServiceImp incomePositionfilter;
        SumaryIncomeCalculatorService incomeSumaryCalculator;
        ClasificationUnitForStatementPositionParagraphFilter _clasUnitPositionFilter;
        /// <summary>
        /// Defaults to landscape output.
        /// </summary>
        public bool IsLandscape { get; set; } = true;

        public IncomeReportController()
        {
            incomePositionfilter = new IncomeSourceFilterServiceImp();
            incomeSumaryCalculator = new SumaryIncomeCalculatorService();
            _clasUnitPositionFilter = new ClasificationUnitForStatementPositionParagraphFilter();
        }
        public XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            var htmlComposition = new IncomeTableHtmlComposition(configuration);
            // Uses the fixed income-report title.
            return htmlComposition.GetHtmlReport(model, "Wykonanie planu dochodów");
        }
        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            var htmlComposition = new IncomeTableHtmlComposition(configuration);
            // An empty title is passed, so this output has no default title text.
            return htmlComposition.GetHtmlReport(model, string.Empty);
        }
        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            var model = GetModel(package);
            var htmlComposition = new IncomeTableHtmlComposition(configuration);
            // Same model, rendered through the composition's XML output instead of HTML.
            return htmlComposition.GetVELVENEXReport(model);
        }
        private ExpenseIncomeDetailsDataModel GetModel(StatementPackage package)
        {
            // The second argument is passed as null. Only the positions this filter keeps go on to
            // the later steps.
            List<StatementPosition> filterLines = incomePositionfilter.
                GetPositons(package.GetAllPositions(), null);
            // Classification units are added to the filtered list before the calculator reads it.
            _clasUnitPositionFilter.AddClasUnitToParType(filterLines,
                BudgetClassificationDictionariesPackage.ElementType.Income);
            var detailsModel = new IncomeAndExpenseCalculatorService(incomeSumaryCalculator);
            var model = detailsModel.GetModel(filterLines);
            return model;
        }
    }
}
