/*
 * Computes decimal plan and execution totals over lists of statement positions: asset sums,
 * current sums and general sums. It also exposes a settable general name text. Each method takes
 * the position list as its only input.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator
{
    public interface IBudgedStateFilterIncomeExpense
    {

        decimal GetAssetExecutionSumm(List<StatementPosition> attachmentGroupRB_Nds);
        decimal GetAssetPlanSumm(List<StatementPosition> attachmentGroupRB_Nds);
        decimal GetCurrentPlanSumm(List<StatementPosition> attachmentGroupRB_Nds);
        decimal GetCurrentExecutionSumm(List<StatementPosition> attachmentGroupRB_Nds);
        decimal SumExecutionGeneral(List<StatementPosition> attachmentGroupRB_Nds);
        decimal SumOfPlanGeneral(List<StatementPosition> attachmentGroupRB_Nds);

        string GetGeneralName { get; set; }

    }


}
