/*
 * Supplies plan and execution totals for grant positions by summing each position's PL and DW
 * fields; an empty list gives 0 for both.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.Grants
{

    public class GrandsSummaryCalculatorService : ISumaryPlanExpenseCalculatorService
    {
        public decimal GetPlanSum(List<StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(a => a.PL);
        }

        public decimal GetExecutionSum(List<StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(a => a.DW);
        }
    }
}
