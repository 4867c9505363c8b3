/*
 * Contract for one row of the income/expense statement. It holds text fields for chapter, division
 * and paragraph. Plan and execution are stored as RowCurrencyValues objects, with a
 * RowPercantageValues block for percentages.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.IncomeExpenseSimpleStatement.Model
{
    internal interface IExpenseIncomeRowItemModel
    {
        string Chapter { get; set; }
        string ChapterText { get; set; }
        string Division { get; set; }
        string DivisionText { get; set; }
        RowCurrencyValues ExecutionValues { get; set; }
        RowPercantageValues GeneralPerentage { get; set; }
        /// <summary>
        /// GetText is a settable string property here, while in ISimpleRowItemModel it is get-only.
        /// </summary>
        string GetText { get; set; }
        string LP { get; set; }
        string Paragraph { get; set; }
        string ParagraphName { get; set; }
        RowCurrencyValues PlanValues { get; set; }
    }
}
