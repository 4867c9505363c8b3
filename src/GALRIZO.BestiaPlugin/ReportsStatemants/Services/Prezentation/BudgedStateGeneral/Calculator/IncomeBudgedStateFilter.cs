/*
 * The income variant of the filter used by BudgedStateIncomeExpense2Calculator2, mirroring the
 * expense one. It uses Symbol "A" for the general total, "A1" for current and "A2" for asset. Plan
 * sums add the P values and execution sums add the W values of the matching positions.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator
{
    public class IncomeBudgedStateFilter : IBudgedStateFilterIncomeExpense
    {
        public string GetGeneralName { get; set; } 
        public IncomeBudgedStateFilter()
        {
            // This is the default label for the general row, and the setter allows replacing it.
            GetGeneralName = "Dochody ogółem, z tego:";
        }
        /// <summary>
        /// Symbol matching is exact, and a symbol with no matching positions gives a sum of 0.
        /// </summary>
        public decimal GetAssetExecutionSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "A2").Sum(a => a.W);
        public decimal GetAssetPlanSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "A2").Sum(a => a.P);
        public decimal GetCurrentPlanSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "A1").Sum(a => a.P);
        public decimal GetCurrentExecutionSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "A1").Sum(a => a.W);
        public decimal SumExecutionGeneral(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "A").Sum(a => a.W);
        public decimal SumOfPlanGeneral(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "A").Sum(a => a.P);
    }
}
