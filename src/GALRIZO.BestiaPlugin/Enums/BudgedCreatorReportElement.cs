/*
 * Parts a budget report can be built from, each with a Description label and a SortOrder number.
 * For BudgedText through CapitalExpenditures, each SortOrder equals the member's implicit
 * underlying value, so Income is 1 both ways and CapitalExpenditures is 10 both ways.
 */
using GALRIZO.BestiaPlugin.Attributes;
using System.ComponentModel;

namespace GALRIZO.BestiaPlugin.Enums
{
    public enum BudgedCreatorReportElement
    {
        [Description("Treść uchwały"), SortOrder(0)]
        BudgedText,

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

        [Description("Dochody i wydatki zlecone"), SortOrder(6)]
        AssignedTaskVariantII,

        [Description("Dochody - zadania zlecone"), SortOrder(7)]
        AssignedTaskIncome,

        [Description("Wydatki - zadania zlecone"), SortOrder(8)]
        AssignedTaskExpense,

        [Description("Program profilaktyki.."), SortOrder(9)]
        AlcoholPrograme,

        [Description("Wydatki inwestycyjne"), SortOrder(10)]
        CapitalExpenditures,

        /// <summary>
        /// None is set to 11 explicitly, one past CapitalExpenditures, and it has no Description or
        /// SortOrder attribute.
        /// </summary>
        None = 11
    }
}
