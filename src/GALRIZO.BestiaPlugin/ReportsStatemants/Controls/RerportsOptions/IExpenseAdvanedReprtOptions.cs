/*
 * Adds an advanced-report switch to the chapter-summing options.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions
{
    public interface IExpenseAdvanedReprtOptions : IChapterAndDivisionSumaryOptions
    {
        bool ShowAdvancedReport { get; set; }
    }
}
