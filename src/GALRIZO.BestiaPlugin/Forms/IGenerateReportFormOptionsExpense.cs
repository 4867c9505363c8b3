/*
 * Expense report options, which also inherit the ChoosenTaskKind list. Four independent boolean
 * flags sit alongside it, each with a public getter and setter.
 */
namespace GALRIZO.BestiaPlugin.Forms
{
    public interface IGenerateReportFormOptionsExpense : IGenerateReportTaskKindFormOptions
    {
        bool ShowParagraphColumn { get; set; }
        bool NotShowGroupsWithValueZero { get; set; }
        bool GroupByTaskKindAndParagraphGroupType { get; set; }
        bool ReportFormatVertical { get; set; }
    }
}
