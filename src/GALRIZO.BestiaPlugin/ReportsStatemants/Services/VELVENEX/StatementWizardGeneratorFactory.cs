/*
 * Chooses the generator that renders a report part from the part's ReportElement, creating a new
 * one on each call. Unlike the filter factory, revenue, expenditures and the combined report each
 * get their own generator. Some generators take the part itself or its control options at
 * construction, so they are built with that part's settings.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpensesStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeCommissioned;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ExpenseCommisioned;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CapitalExpenditure;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.Grants;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX
{
    public class StatementWizardGeneratorFactory : IStatementWizardGeneratorFactory
    {
        /// <summary>
        /// Returns null for StatementCreatorReportElement.None and any element without a case;
        /// StatementWizardReportExecutor treats null as nothing to render and reports portrait.
        /// </summary>
        public IStatementHtmlGenerator CreateStetementGeneratorFactoryForReport(ICreatorReportPartStatement item)
        {
            // Starts as null, so the default branch, which assigns nothing, returns null.
            IStatementHtmlGenerator htmlGenerator = null;
            switch (item.ReportElement)
            {
                case StatementCreatorReportElement.BudgedState:
                    htmlGenerator = new RaportControllerBudgedState();
                    break;
                case StatementCreatorReportElement.Income:
                    htmlGenerator = new IncomeReportController();
                    break;

                case StatementCreatorReportElement.Expense:
                    // The expense generator is the only one given the whole part object rather
                    // than just its options.
                    htmlGenerator = new ExpenseReportChooser(item);
                    break;
                case StatementCreatorReportElement.RevenueExpenditaries:
                    htmlGenerator = new ReportRevenueAndExpenditariesController();
                    break;
                case StatementCreatorReportElement.Revenue:
                    htmlGenerator = new RevenueVELVENEXController();
                    break;
                case StatementCreatorReportElement.Expenditaries:
                    htmlGenerator = new ExpenditariesVELVENEXController();
                    break;
                case StatementCreatorReportElement.IncomeCommisioned:
                    htmlGenerator = new ReportIncomeCommisionedController();
                    break;
                case StatementCreatorReportElement.ExpenseCommisioned:
                    htmlGenerator = new ReportExpenseCommisionedController();
                    break;
                case StatementCreatorReportElement.AlcoholPrograme:
                    // The alcohol and capital-expenditure generators get the part's control
                    // options when built; the rest see those options only through the
                    // configuration that StatementWizardReportExecutor merges and passes in.
                    htmlGenerator = new AlcoholStatementController(item.GetControlOptions());
                    break;
                case StatementCreatorReportElement.CapitalExpenditures:
                    htmlGenerator = new ReportCapitalExpendituriesController(item.GetControlOptions());
                    break;
                case StatementCreatorReportElement.Grants:
                    htmlGenerator = new ReportGrantsController();
                    break;
                default:
                    break;
            }

            return htmlGenerator;
        }
    }
}
