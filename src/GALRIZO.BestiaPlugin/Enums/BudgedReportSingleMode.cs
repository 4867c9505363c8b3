/*
 * Six single-report modes with Description labels and implicit values 0 to 5, so Income is the
 * default value of an unset field.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    public enum BudgedReportSingleMode
    {
        [Description("Dochody")]
        Income,
        /// <summary>
        /// The Description text here ends in a space, so an exact string comparison with the same
        /// word without the space does not match.
        /// </summary>
        [Description("Wydatki ")]
        Expense,
        [Description("Przychody i rozchody")]
        RevenueExpenditaries,
        [Description("Zadania zlecone")]
        AssignedTaskIncomeExpense,
        [Description("Program profilaktyki")]
        AlcolohPrograme,
        [Description("Wydatki inwestycyjne")]
        CapitalExpenditures,
    }
}
