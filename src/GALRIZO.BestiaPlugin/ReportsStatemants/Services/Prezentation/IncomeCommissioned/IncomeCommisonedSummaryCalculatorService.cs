/*
 * Adds up plan and execution totals for a list of statement positions by summing the P and W
 * members. It offers only these two overall sums, with no asset-only variants.
 */
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeCommissioned
{
    public class IncomeCommisonedSummaryCalculatorService : ISumaryPlanExpenseCalculatorService
    {
        public decimal GetPlanSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(a => a.P);
        }

        public decimal GetExecutionSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(a => a.W);
        }
        

    }
}
