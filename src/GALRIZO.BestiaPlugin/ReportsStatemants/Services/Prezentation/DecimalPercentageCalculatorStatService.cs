/*
 * Static form of the same percentage rule: execution divided by plan times 100, so 30 of 120 gives
 * 25, with 0 returned for a zero plan.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation
{
    public static class DecimalPercentageCalculatorStatService
    {
        public static decimal CalculatePercentValue(decimal sumOfExecution, decimal sumOfPlan)
        {
            if (sumOfPlan != 0)
                return decimal.Divide(sumOfExecution, sumOfPlan) * 100;
            return 0;
        }
    }
}
