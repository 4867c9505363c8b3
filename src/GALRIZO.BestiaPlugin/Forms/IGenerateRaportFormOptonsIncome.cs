/*
 * Income report options, which through inheritance also hold the ChoosenTaskKind list. On top of
 * it come three independent boolean flags.
 */
namespace GALRIZO.BestiaPlugin.Forms
{
    public interface IGenerateRaportFormOptonsIncome : IGenerateReportTaskKindFormOptions
    {
        bool ShowChapterColumn { get; set; }
        bool GroupByTaskKindAndParagraphGroupType { get; set; }
        bool NotShowChapterSummaryForValueZero { get; set; }
    }
}
