/*
 * Turns an execution row and a plan row of currency values into a percentage row. Each column goes
 * through one shared percent calculator, pairing General with General, Assets with Assets and
 * Currency with Currency.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Calculator
{
    public class IncomeExpenseGeneralPercentageValuesCalculator
    {
        DecimalPercentageCalculatorService percentageCalulator = new DecimalPercentageCalculatorService();
        public ModelCommonView.RowPercantageValues CalculatePercentage(ModelCommonView.RowCurrencyValues executeVal, ModelCommonView.RowCurrencyValues planVal)
        {
            // Every call passes the execution value first and the plan value second.
            return new ModelCommonView.RowPercantageValues()
            {
                General = percentageCalulator.CalculatePercent(executeVal.General, planVal.General),
                Assets = percentageCalulator.CalculatePercent(executeVal.Assets, planVal.Assets),
                Currency = percentageCalulator.CalculatePercent(executeVal.Currency, planVal.Currency)
            };
        }
    }
}
