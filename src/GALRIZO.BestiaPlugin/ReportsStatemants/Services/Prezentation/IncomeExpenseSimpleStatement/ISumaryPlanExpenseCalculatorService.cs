/*
 * Contract that reduces a list of statement positions to two decimal totals, one for plan and one
 * for execution.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement
{
    public interface ISumaryPlanExpenseCalculatorService
    {
        decimal GetPlanSum(List<StatementPosition> positionsParagraph);
        decimal GetExecutionSum(List<StatementPosition> positionsParagraph);
    }
}
