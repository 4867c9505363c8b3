/*
 * Supplies the income-side sums used by IncomeAndExpenseCalculatorService. Execution totals read
 * the DW member and plan totals read PL. The asset variants keep only positions for which
 * IsIncomeAssetPosition returns true.
 */
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.DataFilters;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Income
{
    public class SumaryIncomeCalculatorService : ISumaryIncomeAndExpenseCalculatorService, ISumaryPlanExpenseCalculatorService
    {
        public decimal GetExecutionSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Sum(a => a.DW);
        }

        public decimal GetExecutionAssetsSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Where(par=>par.IsIncomeAssetPosition()).Sum(a => a.DW);
        }

        public decimal GetPlanSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            // Plan reads the same PL member as the expense calculator; only the execution member
            // and the asset test differ between the two.
            return positionsParagraph.Sum(a => a.PL);
        }

        public decimal GetPlanAssetsSum(List<BestiaPlugin.ReportsStatemants.Model.StatementPosition> positionsParagraph)
        {
            return positionsParagraph.Where(par=>par.IsIncomeAssetPosition()).Sum(a => a.PL);
        }
       
    }
}
