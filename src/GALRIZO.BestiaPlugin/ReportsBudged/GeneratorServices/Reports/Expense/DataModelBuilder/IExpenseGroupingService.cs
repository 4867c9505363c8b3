/*
 * Groups expense budget positions into per-division data according to the report options, and
 * separately computes a section summary from a list of positions.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.Expense.DataModelBuilder
{
    public interface IExpenseGroupingService
    {
        List<DivisionExpenseData> GetGroupedDivisionsData(List<BudgedPosition> positions, Forms.IGenerateReportFormOptionsExpense reportOptions);
        ExpenseSectionSummary GetSectionSummary(List<BudgedPosition> positions);
    }
}
