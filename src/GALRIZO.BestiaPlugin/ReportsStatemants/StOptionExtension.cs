/*
 * Picks which options object of an StOptionsCollection applies to a single-report mode, so that
 * one mode maps to exactly one configuration property.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services;

namespace GALRIZO.BestiaPlugin.ReportsStatemants
{
    public static class StOptionExtension
    {
        public static IStatementConfiguration GetStatementConfigForSingleRaport(this StOptionsCollection config, StatementReportSingleMode singleReportType)
        {
            switch (singleReportType)
            {
                case StatementReportSingleMode.Income:
                    return config.IncomeOptions;
                case StatementReportSingleMode.IncomeCommissioned:
                    return config.IncomeCommisioned;
                // Expense and ExpenseV2 share the basic expense options.
                case StatementReportSingleMode.Expense:
                case StatementReportSingleMode.ExpenseV2:
                    return config.ExenseBasicOptions;
                case StatementReportSingleMode.CapitalExpenditures:
                    return config.CapitalExpendituresOptions;
                // Grants and ExpenseCommissioned share GrantsOptions.
                case StatementReportSingleMode.Grants:
                case StatementReportSingleMode.ExpenseCommissioned:
                    return config.GrantsOptions;
                // ExpenditariesAndRevenue, BudgedState and any mode without its own case all get
                // EmpytConfig. A newly added enum value therefore falls through to it rather than
                // throwing.
                case StatementReportSingleMode.ExpenditariesAndRevenue:
                    return config.EmpytConfig;
                case StatementReportSingleMode.AlcolohPrograme:
                    return config.AlcoholStatementReportOptions;
                case StatementReportSingleMode.BudgedState:
                    return config.EmpytConfig;
                default:
                    return config.EmpytConfig;
            }
        }
    }
}
