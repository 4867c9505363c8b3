/*
 * Contract for a flat row that holds plan and execution as single decimals plus an execution
 * percentage, where IExpenseIncomeRowItemModel uses value objects instead.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView
{
    public interface ISimpleRowItemModel
    {
        string Chapter { get; set; }
        string ChapterText { get; set; }
        string Division { get; set; }
        string DivisionText { get; set; }
         decimal ExecutionPercent { get; set; }
        decimal ExecutionValue { get; set; }
        /// <summary>
        /// Read-only, so each implementation produces this text itself rather than having it
        /// assigned.
        /// </summary>
        string GetText { get; }
        string LP { get; set; }
        string Name { get; set; }
        string Paragraph { get; set; }
        decimal PlanValue { get; set; }
    }
}
