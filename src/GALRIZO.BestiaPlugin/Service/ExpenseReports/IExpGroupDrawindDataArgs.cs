/*
 * Per-group data for drawing an expense report: a group description and three sums held as
 * strings. It also has a setter that records a decimal value for a given VExpenseColumn.
 */
using GALRIZO.BestiaPlugin.ReportsBudged.Service.ExpenseReports;

namespace GALRIZO.BestiaPlugin.Service.ExpenseReports
{
    public interface IExpGroupDrawindDataArgs
    {
        string GroupDescription { get; set; }

        string SumOfGeneralExpense { get; set; }

        string SumOfCurrentExpense { get; set; }

        string SumOfAssetsExpense { get; set; }

        void SetupColumnValueForGroup(VExpenseColumn col,decimal groupValue);
    }
}
