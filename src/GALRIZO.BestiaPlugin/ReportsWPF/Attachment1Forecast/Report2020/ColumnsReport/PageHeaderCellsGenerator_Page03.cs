/*
 * Lays out the column header of the Page3 table as a grid of four rows and ten columns. Rows 0 to
 * 2 carry nested captions, and row 3 carries the column symbols: "Lp." in column 0, then "3",
 * "3.1", "4" and on through "4.3.1". GetHeaderCells builds a new list on every call, with one cell
 * for each grid position not covered by a ColSpan, all using the format from one
 * GetDefaultHeaderFormating call. A vertical merge is a Start cell plus untitled Span cells below
 * it. The list is returned in construction order, row by row and left to right.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport {
    using GALRIZO.BestiaPlugin.Utils;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Fixed-layout generator for one report page. It defines only the overridden PageHeader and
    /// GetHeaderCells members, and neither reads any state, so repeated calls give equal results.
    /// </summary>
    public class PageHeaderCellsGenerator_Page03 : PageHeaderCellsGenerator {
        public override PageHeader PageHeader {
            get {
                // The fully qualified name makes this refer to the PageHeader type and its Page3
                // member, not to this property of the same name.
                return GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport.PageHeader.Page3;
            }
        }

        /// <summary>
        /// The caption depth here is three rows, so full-height captions use RowSpan 3, one less
        /// than on Page2. Columns 1 and 3 are full-height captions. Column 2 holds "w tym:" in row
        /// 0, and its detail caption merges rows 1 and 2, giving symbol "3.1" under "3". "z tego:"
        /// at column 4 with ColSpan 6 covers columns 4 to 9, which form the pairs (4, 5), (6, 7)
        /// and (8, 9). In each pair the parent merges rows 1 and 2, and its neighbour holds "w
        /// tym:" over a row 2 detail, giving symbols such as "4.1" and "4.1.1".
        /// </summary>
        public override System.Collections.Generic.IEnumerable<PageHeaderCell> GetHeaderCells() {
            // Fetched once and assigned to every cell, so the whole header shares the formatting
            // from this single call.
            GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions defaultHeaderFormating = GetDefaultHeaderFormating();
            // Each Start cell with RowSpan n is matched by n - 1 untitled Span cells in the same
            // column. For example, column 4 starts a RowSpan 2 merge at row 1, so row 2 of column
            // 4 is a Span cell. Column 0 starts at row 0 with RowSpan 3, so it has Span cells at
            // rows 1 and 2. A merge that is widened or moved needs its Span cells adjusted to
            // match.
            var enumerable = new List<PageHeaderCell>
            {
                new PageHeaderCell
                {
                    // Column 0 ("Wyszczególnienie") merges all three caption rows, so its caption
                    // ends directly above "Lp." in row 3. Column 1 does the same above symbol "3".
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 0,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wynik budżetu", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 0,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 0,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Przychody budżetu", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 4,
                    RowIndex = 0,
                    ColSpan = 6,
                    Title = new PageHeaderCellTitle("z tego:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Kwota prognozowanej nadwyżki budżetu przeznaczana na spłatę kredytów, pożyczek i wykup papierów wartościowych", false, true, "5", "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej.", 0)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 4,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Kredyty, pożyczki, emisja papierów wartościowych", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 5,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 6,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Nadwyżka budżetowa z lat ubiegłych", true, true, "6", "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy.", 0)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 7,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 8,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wolne środki, o których mowa w art. 217 ust.2 pkt 6 ustawy", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 9,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 4,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 5,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 6,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 7,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 8,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 9,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("Lp.")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("3")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("3.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("4")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 4,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("4.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 5,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("4.1.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 6,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("4.2")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 7,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("4.2.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 8,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("4.3")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 9,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("4.3.1")
                }
            };
            // Returned unsorted, because the initializer already lists cells row by row and left
            // to right within each row.
            return enumerable;
        }
    }
}
