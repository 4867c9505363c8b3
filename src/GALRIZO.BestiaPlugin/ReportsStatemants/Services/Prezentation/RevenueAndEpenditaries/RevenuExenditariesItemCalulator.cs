/*
 * Produces one report row by summing plan (P) and execution (W) over positions whose Symbol equals
 * the requested symbol exactly, so "D1" does not pick up "D11" positions. For D1 positions with P
 * of 100 and 50 and W of 60 and 30, the row gets plan 150 and execution 90. Its percentage comes
 * from CalculatePercentValue(90, 150). When no positions match, both sums are 0.
 */
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public class RevenuExenditariesItemCalulator
    {
        public RevExoReportModel GetGeneralRowValue(List<StatementPosition> positionsSource, string symbol, string name, string lp)
        {
            RevExoReportModel genModel = new RevExoReportModel();

            // Matching is plain string equality, so it is case-sensitive and does not match
            // prefixes.
            List<StatementPosition> computedData = positionsSource.Where(p => p.Symbol == symbol).ToList();

            decimal generalRowRevenuePlan = computedData.Sum(a => a.P);
            decimal generalRowRevenueExec = computedData.Sum(a => a.W);

            genModel.ExecutionPercent = DecimalPercentageCalculatorStatService.CalculatePercentValue(generalRowRevenueExec, generalRowRevenuePlan);
            genModel.ExecutionValueW = generalRowRevenueExec;
            genModel.Symbol = symbol;
            genModel.PlanValueP = generalRowRevenuePlan;
            genModel.Lp = lp;

            genModel.RowName = name;
            return genModel;
        }
    }
   
}
