/*
 * Record levels in the task-assigned report: division, chapter and paragraph.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Reports.TaskAssignedIncomeExpense.Models
{
    public enum ReportRecordTypeTaskAssignded
    {
        Division,
        Chapter,
        Paragraph
    }
}
