/*
 * Contract with three methods that map the same list of statement positions to RevExoReportModel
 * rows: a general set, expenditures only and revenue only. Implementations are obtained per Period
 * from ICaluculatroServiceFactoryRevAndExpend.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public interface IRevenueExpCalculationService
    {
        List<RevExoReportModel> GetReportModels(List<StatementPosition> positions);
        List<RevExoReportModel> GetExpenditariesModel(List<StatementPosition> positions);
        List<RevExoReportModel> GetRevenueModel(List<StatementPosition> positions);
    }
}
