/*
 * Two independent read-write boolean settings for a report: hiding zero-value groups and showing a
 * paragraph column.
 */
namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    public interface IReportAlcoholConfiguratoinSetting
    {
        bool NotShowGroupWithZeroValue { get; set; }
        bool ShowParagraphColumn { get; set; }
    }
}
