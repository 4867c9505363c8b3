/*
 * Kinds of piece in a page header cell title: plain text, a footnote, or an upper X. Text is 0 and
 * therefore the default.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020
{
    public enum PageHeaderCellTitleElementType
    {
        Text,
        Footnote,
        UpperX
    }
}
