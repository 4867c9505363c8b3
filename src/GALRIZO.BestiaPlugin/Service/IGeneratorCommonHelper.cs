/*
 * Builds the XElement pieces of generated reports: tables, rows, cells, paragraphs, index marks,
 * page breaks and Word column width markers. FontSize and the two flags act as settings shared by
 * these calls.
 */
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IGeneratorCommonHelper
    {
        bool IsAddPageBreakEnabled { get; }

        bool ShouldAddWordColumnWidht { get; set; }
        /// <summary>
        /// rowSpan, colSpan and width all default to 0.
        /// </summary>
        XElement CreateColumn(string columnText, TableColumnFormatOptions options, int rowSpan = 0, int colSpan = 0, double width = 0);

        XElement CreateFragment(string text, TableColumnFormatOptions options = null);

        /// <summary>
        /// Two overloads: by number alone, or by number plus id, matching the pair that
        /// ISplitIndexDrawManager.AddIndexOrSub takes.
        /// </summary>
        XElement CreateIndex(int nr);

        XElement CreateIndex(int nr, string id);

        XElement CreateIndexContent(int number, string type, string content);

        XElement CreateIndexesContentRoot();

        XElement CreateNewLineElement();

        XElement CreatePageDivide();

        XElement CreateParagraph(string text, TableColumnFormatOptions options = null);

        XElement CreateRow();

        XElement CreateRowWordColumnDivid();

        XElement CreateTab();
        XElement CreateTable();

        XElement CreateTableReportTitle(string reportHeaderTitle);

        XElement CreateUpperIndex(string text, TableColumnFormatOptions options = null);

        /// <summary>
        /// Unlike CreateColumn, rowSpan is required here, and the span type defaults to
        /// TableRowSpanType.None.
        /// </summary>
        XElement CreateWordColumnRowSpan(string columnText, TableColumnFormatOptions options, int rowSpan, TableRowSpanType type = TableRowSpanType.None, double width = 0);

        XElement CreateWordColumnWidth(double width);
        XElement CreateWordTable();

        int FontSize { get; set; }

        /// <summary>
        /// Builds an element from the number of columns in the table.
        /// </summary>
        XElement GetColumsNumbers(int columnsInTable);
    }
}
