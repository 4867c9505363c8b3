using GALRIZO.BestiaPlugin.ReportsStatemants.Model;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.BudgedStateGeneral
{
    /// <summary>
    /// Zwraca opis okresu
    /// </summary>
    public interface IPeriodPluralization
    {
        /// <summary>
        /// Returns the text description of a period.
        /// </summary>
        string GetPeriodDescription(Period period);
    }
    /// <summary>
    /// Each common table name in GeneralStateCommonTableGenrator and 
    /// </summary>
    public enum GeneralStateCommonTableNames
    {
        /// <summary>
        /// Income is 0 and Expense is 1 as implicit values.
        /// </summary>
        Income, Expense
    }
}
