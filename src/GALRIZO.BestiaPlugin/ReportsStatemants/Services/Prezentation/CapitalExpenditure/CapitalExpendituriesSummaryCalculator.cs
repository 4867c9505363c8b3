/*
 * Totals for capital expenditure paragraphs: plan is the sum of PL and execution the sum of WW
 * over the given positions; an empty list gives zero, and a null list makes Sum throw.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CapitalExpenditure
{ public class CapitalExpendituriesSummaryCalculator : ISumaryPlanExpenseCalculatorService
    {
        public decimal GetPlanSum(List<StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(plan => plan.PL);
        }

        public decimal GetExecutionSum(List<StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(exec => exec.WW);
        }
    }
}
