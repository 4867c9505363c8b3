/*
 * Read-only decimal totals for a vertical expense report: general value, current and assets.
 */
namespace GALRIZO.BestiaPlugin.Model.ExpenseModel
{
    public interface IVertiCalExpenseReportSumary
    {
        decimal GeneralValue { get; }
        decimal GeneralCurrent { get; }
        decimal GeneralAssets { get; }
    }
}
