/*
 * Picks one of two expense report generators once, at construction, and forwards every report
 * request to it. The advanced generator, which receives the item's paragraph options, is used when
 * the control options ask for the advanced report; otherwise the simple expense generator is used.
 * Before each forwarded call, IsLandscape is copied from the chosen generator so that callers see
 * its page orientation.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement.ExpenseAdvanced;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement
{
    public class ExpenseReportChooser : IStatementHtmlGenerator
    {
        IStatementHtmlGenerator reportGenerator;
        public bool IsLandscape { get; set; }

        public System.Xml.Linq.XElement GetHtmlReportDefaultTitle(StatementPackage package, IStatementConfiguration configuration)
        {
            IsLandscape = reportGenerator.IsLandscape;
            return reportGenerator.GetHtmlReportDefaultTitle(package, configuration);
        }

        public ExpenseReportChooser(ICreatorReportPartStatement item)
        {
            // The option is read only here, so a later change to it does not switch the generator
            // of an existing instance.
            if (item.GetControlOptions().ExenseOptions.ShowAdvancedReport)
            {
                reportGenerator = new ExpenseAdvancedReportController(item.ParagraphOptions);
            }
            else
            {
                reportGenerator = new ExpenseReportController();
            }
            IsLandscape = reportGenerator.IsLandscape;
        }

        public XElement GetXMLReport(StatementPackage package, IStatementConfiguration configuration)
        {
            IsLandscape = reportGenerator.IsLandscape;
            return reportGenerator.GetXMLReport(package, configuration);
        }

        public object GetHtmlWizardReport(StatementPackage package, IStatementConfiguration configuration)
        {
            IsLandscape = reportGenerator.IsLandscape;
            return reportGenerator.GetHtmlWizardReport(package, configuration);
        }
    }
}
