/*
 * Factory contract that returns a revenue/expenditure calculation service chosen by Period, so
 * callers pick by period rather than by type.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public interface ICaluculatroServiceFactoryRevAndExpend
    {
        IRevenueExpCalculationService GetCalulatorService(Period period);
    }
}
