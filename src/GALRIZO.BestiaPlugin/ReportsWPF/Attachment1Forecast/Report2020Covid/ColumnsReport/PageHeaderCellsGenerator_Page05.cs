/*
 * Describes the fixed header of the table shown for PageHeader.Page5 as a flat list of cells laid
 * on a grid five rows high and eleven columns wide. Rows 0 to 3 hold nested group titles and row 4
 * holds one label per column: "Lp." in column 0 and position codes in columns 1 to 10. The base
 * PageHeaderCellsGenerator supplies the shared header format. The note text attached to mark "8"
 * is the same text ColumnsReportGenerator registers under index 8, so a change to one leaves the
 * two differing unless the other is changed too.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    /// <summary>
    /// Header layout for the fifth page: columns 0-10, with nested titles in rows 0-3 and numbered
    /// labels in row 4.
    /// </summary>
    public class PageHeaderCellsGenerator_Page05 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Ties this generator to the fifth page.
        /// </summary>
        public override PageHeader PageHeader => PageHeader.Page5;

        /// <summary>
        /// Builds a new list on every call, with no cached state, so a caller may change the
        /// returned cells without affecting later calls. Each cell gets its row and column from
        /// explicit RowIndex and ColIndex values rather than from its place in the list. The column
        /// 10 title is prepared before the list so the upper X and the appended title element are
        /// already attached when the cell is created.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // One format object is shared by every cell on this page.
            var headerFormat = GetDefaultHeaderFormating();
            // This title is built in separate pieces. The text before the footnote mark carries
            // footnote "8", which follows the "7" on the previous page. The element added in the
            // braces supplies the rest of the sentence after the mark.
            var footNotes = new PageHeaderCellTitle("Różnica między dochodami bieżącymi, skorygowanymi o środki", false, true, "8", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia o odpowiednie dla roku prognozy przychody wskazane w art. 217 ust. 2 ustawy. Skutki finansowe wyłączeń ograniczenia, o którym mowa w art. 242 ustawy, zawarte w innych ustawach należy ująć w objaśnieniach dołączanych do wieloletniej prognozy finansowej zgodnie z art. 226 ust. 2a ustawy.") { new PageHeaderCellTitleElement(" a wydatkami bieżącymi") };
            // Marks this title with an upper X before it is placed into the cell at column 10.
            footNotes.AddUpperX();

            // Row spans and column spans are filled in different ways. A cell with RowSpan n is
            // marked Start, and each of the n-1 rows below it gets its own untitled Span entry at
            // the same column: column 7 starts with RowSpan 4 in row 0, so rows 1, 2 and 3 each
            // hold a Span cell at column 7. Positions covered by ColSpan get no entry at all:
            // column 1 in row 0 has ColSpan 6 and covers columns 1 to 6, so the next entry in that
            // row is at column 7. Adding or removing a span means adjusting these matching
            // entries.
            var result = new List<PageHeaderCell>
            {
                new PageHeaderCell()
                {
                    // This title carries a footnote flag (the second constructor argument).
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 0,
                    ColSpan = 6,
                    Title = new PageHeaderCellTitle("Rozchody budżetu,z tego:")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Kwota długu", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 8,
                    RowIndex = 0,
                    Title = new PageHeaderCellTitle("w tym:")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 9,
                    RowIndex = 0,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("Relacja zrównoważenia wydatków bieżących, o której mowa w art. 242 ustawy")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 1,
                    ColSpan = 5,
                    Title = new PageHeaderCellTitle("łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań,z tego:")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Inne rozchody niezwiązane ze spłatą długu", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 8,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Kwota długu, którego planowana spłata dokona się z wydatków", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 9,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Różnica między dochodami bieżącymi a wydatkami bieżącymi", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 10,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = footNotes
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("kwota wyłączeń z tytułu wcześniejszej spłaty zobowiązań, określonych w art. 243 ust. 3b ustawy")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 2,
                    ColSpan = 3,
                    Title = new PageHeaderCellTitle("z tego:")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("kwota przypadających na dany rok kwot pozostałych ustawowych wyłączeń z limitu spłaty zobowiązań", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 8,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 9,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 10,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("środkami nowego zobowiązania")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 3,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("wolnymi środkami, o których mowa w art. 217 ust. 2 pkt 6 ustawy")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("innymi środkami")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 8,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 9,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 10,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 0,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("Lp.")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 1,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.3")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.3.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 3,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.3.2")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.3.3")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.4")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.2")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("6")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 8,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("6.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 9,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("7.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 10,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("7.2")
                }
            };

            // Cells are returned in row-major order.
            return result;
        }
    }
}
