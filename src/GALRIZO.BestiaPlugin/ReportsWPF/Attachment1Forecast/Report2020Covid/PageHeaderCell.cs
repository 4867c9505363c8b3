/*
 * A plain data holder for one table header cell: its title, its row and column position and span,
 * its format options, its symbol and its row-span type.
 */
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid
{
    public class PageHeaderCell
    {
        public PageHeaderCellTitle Title { get; set; }
        public int RowSpan { get; set; }
        public int RowIndex { get; set; }
        public int ColSpan { get; set; }
        public int ColIndex { get; set; }
        public TableColumnFormatOptions Format { get; set; }
        public string Symbol { get; set; }
        public TableRowSpanType RowSpanType { get; set; }
    }
}
