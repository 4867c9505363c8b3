/*
 * Same three members in the same order as the Report2020 enum, declared separately in this
 * namespace; Text is the default.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid
{
    public enum PageHeaderCellTitleElementType
    {
        Text,
        Footnote,
        UpperX
    }
}
