/*
 * Ten single-mode choices for statement reports, with implicit values 0 to 9: Income is 0 and the
 * default, and BudgedState is 9. Each member carries a Description label.
 */
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    /// <summary>
    /// Occurances for choosen single mode when generatin reports
    /// </summary>
    public enum StatementReportSingleMode
    {
        [Description("Dochody")]
        Income,
        [Description("Dochody zlecone")]
        IncomeCommissioned,
        [Description("Wydatki")]
        Expense,
        /// <summary>
        /// Expense and ExpenseV2 carry the same Description text, so a label chosen in a list does
        /// not by itself identify which member was meant.
        /// </summary>
        [Description("Wydatki")]
        ExpenseV2,
        [Description("Wydatki inwestycyjne")]
        CapitalExpenditures,
        [Description("Wydatki zlecone")]
        ExpenseCommissioned,
        [Description("Dotacje")]
        Grants,
        [Description("Przychody i rozchody")]
        ExpenditariesAndRevenue,
        [Description("Program profilaktyki")]
        AlcolohPrograme,
        [Description("Stan budżetu")]
        BudgedState
    }
}
