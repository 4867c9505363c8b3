/*
 * Returns sumOfExecution as a percentage of sumOfPlan, so 50 of 200 gives 25, and returns 0 when
 * the plan is zero.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation
{
    public class DecimalPercentageCalculatorService
    {
        public decimal CalculatePercent(decimal sumOfExecution, decimal sumOfPlan)
        {
            if(sumOfPlan != 0)
            return decimal.Divide(sumOfExecution, sumOfPlan) * 100;
            return 0;
        }
    }
}
