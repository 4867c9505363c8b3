/*
 * Calculates the task-assigned income and expense model for a document section from a list of
 * budget positions.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense.Models;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense
{
    public interface ITaskAssignedIncomeExpensePositionCalculator
    {
        TaskAssigndedIcomeExpenseReportModel GetCalulatedDocumentSectionModel(List<BudgedPosition> positions);
    }
}
