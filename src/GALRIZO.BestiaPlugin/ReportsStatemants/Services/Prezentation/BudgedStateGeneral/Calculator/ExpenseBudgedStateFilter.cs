/*
 * The expense variant of the filter used by BudgedStateIncomeExpense2Calculator2. Every sum
 * selects positions by exact Symbol: "B" for the general total, "B1" for current and "B2" for
 * asset. Plan sums add the P values of those positions and execution sums add their W values.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral.Calculator
{
    public class ExpenseBudgedStateFilter : IBudgedStateFilterIncomeExpense
    {
        /// <summary>
        ///     Wydatki ogółem, z tego:
        /// </summary>
        public string GetGeneralName { get; set; }
        public ExpenseBudgedStateFilter()
        {
            // This is the default label for the general row, and the setter lets a caller replace
            // it.
            GetGeneralName = "Wydatki ogółem, z tego:";
        }
        /// <summary>
        /// When no position matches, the sum is 0. Symbols such as "b" or "B2 " are not matched.
        /// </summary>
        public decimal GetAssetExecutionSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "B2").Sum(a => a.W);
        public decimal GetAssetPlanSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "B2").Sum(a => a.P);
        public decimal GetCurrentPlanSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "B1").Sum(a => a.P);
        public decimal GetCurrentExecutionSumm(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "B1").Sum(a => a.W);
        public decimal SumExecutionGeneral(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "B").Sum(a => a.W);
        public decimal SumOfPlanGeneral(List<StatementPosition> attachmentGroupRB_Nds) =>
            attachmentGroupRB_Nds.Where(a => a.Symbol == "B").Sum(a => a.P);
    }
}
