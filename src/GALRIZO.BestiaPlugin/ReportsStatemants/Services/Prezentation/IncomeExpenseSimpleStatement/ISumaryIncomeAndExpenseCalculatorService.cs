using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement
{
    /// <summary>
    /// Provide info to provide all summary records with sup
    /// !!! In used !!!
    /// In most clases (like ISumaryPlanExpenseCalculatorService
    /// Measured valued is Sum(all Execution with broumeded)-Sum(all plans with broumeder)
    /// </summary>
    public interface ISumaryIncomeAndExpenseCalculatorService : ISumaryPlanExpenseCalculatorService
    {
        /// <summary>
        /// Asset-part sums of the paragraph positions, for execution and for plan.
        /// </summary>
        decimal GetExecutionAssetsSum(List<StatementPosition> positionsParagraph);

        decimal GetPlanAssetsSum(List<StatementPosition> positionsParagraph);
    }
}
