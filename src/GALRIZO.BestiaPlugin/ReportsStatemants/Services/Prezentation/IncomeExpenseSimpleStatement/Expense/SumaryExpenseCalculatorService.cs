/*
 * Supplies the expense-side sums that IncomeAndExpenseCalculatorService puts into each report row.
 * Execution totals read the WW member and plan totals read PL. Each is taken either over every
 * position or only over those for which IsExpenseAssetPosition returns true.
 */
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Expense
{
    public class SumaryExpenseCalculatorService : ISumaryIncomeAndExpenseCalculatorService, ISumaryPlanExpenseCalculatorService
    {
        public decimal GetExecutionSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(a => a.WW);
        }

        public decimal GetExecutionAssetsSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            // The asset figure is a subset of the same WW sum. For example, WW values of 100 on an
            // asset position and 50 on another give 150 from GetExecutionSum and 100 here.
            return positionsParagraph.Where(par=>par.IsExpenseAssetPosition()).Sum(a => a.WW);
        }

        public decimal GetPlanSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(a => a.PL);
        }

        public decimal GetPlanAssetsSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Where(par=>par.IsExpenseAssetPosition()).Sum(a => a.PL);
        }
       
    }
}
