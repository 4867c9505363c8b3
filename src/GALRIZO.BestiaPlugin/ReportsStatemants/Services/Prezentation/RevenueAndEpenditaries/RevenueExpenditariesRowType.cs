/*
 * Two row kinds for the revenue/expenditure statement; Revenue has the value 0, so it is the
 * default.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public enum RevenueExpenditariesRowType
    {
        Revenue, Exenditaries
    }
}
