/*
 * Maps each statement report element to the data filter that selects its source records, creating
 * a new filter on every call. Revenue, expenditures and the combined revenue-and-expenditures
 * element share one filter type, while None and any unlisted value get null.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters.GeneralState;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX
{
    public class StatementCreatorFilterFactory
    {
        /// <summary>
        /// Callers must check for null, since no filter exists for
        /// StatementCreatorReportElement.None or for any enum value without a case here.
        /// </summary>
        public IReportDatasourceFilter GetFilter(StatementCreatorReportElement reportPartElement)
        {
            switch (reportPartElement)
            {
                case StatementCreatorReportElement.BudgedState:
                    return new BudgedRealizationStateCreatorFilter();
                case StatementCreatorReportElement.Income:
                    return new IncomeSourceFilterServiceImp();
                    case StatementCreatorReportElement.Expense:
                    return new ExpenseFilterService();
                // These three cases fall through to one return, so the combined report and its two
                // halves are filtered the same way.
                case StatementCreatorReportElement.RevenueExpenditaries:
                case StatementCreatorReportElement.Revenue:
                case StatementCreatorReportElement.Expenditaries:
                    return new ExpenditariesAndRevenueFilterService();
                case StatementCreatorReportElement.IncomeCommisioned:
                    return new IncomeCommisionedFilterServie();
                case StatementCreatorReportElement.ExpenseCommisioned:
                    return new ExpenseCommisionedFilterServie();
                case StatementCreatorReportElement.AlcoholPrograme:
                    return new AlcoholFilterService();
                case StatementCreatorReportElement.CapitalExpenditures:
                    return new CapitalExpendituresFilterService();
                case StatementCreatorReportElement.Grants:
                    return new GrantsFilterServie();
                // The default label shares the None case, so any enum value without its own case
                // also yields null.
                default:
                case StatementCreatorReportElement.None:
                    return null;                    
            }
           
        }
      
    }
}
