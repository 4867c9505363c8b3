/*
 * Parts a statement report can be built from, each with a Description label and a SortOrder
 * number. Underlying values run 0 to 10 in declaration order, so BudgedState is 0 and Grants is
 * 10. None is explicitly 11 and carries neither attribute.
 */
using GALRIZO.BestiaPlugin.Attributes;
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    public enum StatementCreatorReportElement
    {
        [Description("Stan budżetu"), SortOrder(0)]
        BudgedState,

        [Description("Dochody"), SortOrder(1)]
        Income,

        [Description("Wydatki"), SortOrder(2)]
        Expense,

        [Description("Przychody i rozchody"), SortOrder(3)]
        RevenueExpenditaries,

        [Description("Przychody"), SortOrder(4)]
        Revenue,

        [Description("Rozchody"), SortOrder(5)]
        Expenditaries,


        /// <summary>
        /// From here on, SortOrder runs one ahead of the underlying value because no member takes
        /// SortOrder 6. For example, IncomeCommisioned is 6 with SortOrder 7.
        /// </summary>
        [Description("Dochody - zadania zlecone"), SortOrder(7)]
        IncomeCommisioned,

        [Description("Wydatki - zadania zlecone"), SortOrder(8)]
        ExpenseCommisioned,

        [Description("Program profilaktyki.."), SortOrder(9)]
        AlcoholPrograme,

        [Description("Wydatki inwestycyjne"), SortOrder(10)]
        CapitalExpenditures,

        [Description("Dotacje"), SortOrder(11)]
        Grants,

        None = 11
    }
}
