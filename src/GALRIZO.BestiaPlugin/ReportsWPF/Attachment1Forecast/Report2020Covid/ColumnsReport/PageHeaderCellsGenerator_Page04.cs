/*
 * Builds the fixed header of one page of a report table as a list of cell descriptors. The class
 * overrides the base generator's page key and its cell list, and it reuses the base class's
 * default format. The header is a 10-column by 5-row grid. Vertical merges are written out in
 * full: a Start cell carries the RowSpan, and every row it covers below gets a Span entry in the
 * same column. Horizontal merges use only ColSpan on the leftmost cell. A renderer placing cells
 * by RowIndex and ColIndex can therefore fill the grid without computing any coverage of its own.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    /// <summary>
    /// Header layout for the fourth page: column 0 labels the rows, columns 1-9 are data columns,
    /// rows 0-3 hold the nested titles and row 4 holds the numbered column labels.
    /// </summary>
    internal class PageHeaderCellsGenerator_Page04 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Ties this generator to the fourth page; each page value should have exactly one
        /// generator.
        /// </summary>
        public override PageHeader PageHeader => PageHeader.Page4;

        /// <summary>
        /// Every grid cell in rows 0-4 and columns 0-9 gets an entry, including cells covered by a
        /// vertical merge, so the grid has no gaps; cells covered only by a horizontal ColSpan are
        /// not listed.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // One format object is shared by every cell, so changing it here restyles the whole
            // header of this page.
            var headerFormat = GetDefaultHeaderFormating();

            // Two rules keep this list consistent, and an edit that breaks either will misalign
            // the header. First, in each row ColIndex plus ColSpan gives the next listed column,
            // so the widths add up to 10. For example, row 0 lists column 0, then column 1 with
            // ColSpan 4 covering columns 1-4, then column 5, then column 6 with ColSpan 4 covering
            // columns 6-9. Second, a Start cell with RowSpan n needs Span entries in the next n-1
            // rows. For example, column 6 starts at row 1 with RowSpan 3, so it has Span entries
            // at rows 2 and 3.
            var result = new List<PageHeaderCell>
            {
                new PageHeaderCell()
                {
                    // This cell starts at row 0 with RowSpan 4, so it covers title rows 0-3 and
                    // leaves row 4 free for the "Lp." label. Column 5 has the same shape, and both
                    // columns get Span entries in rows 1, 2 and 3. If RowSpan changes, those Span
                    // entries must be added or removed to match, or a covered cell will be drawn
                    // twice or left empty.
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
                    ColSpan = 4,
                    Title = new PageHeaderCellTitle("z tego:")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Rozchody budżetu", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 0,
                    ColSpan = 4,
                    Title = new PageHeaderCellTitle("z tego:")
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
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Spłaty udzielonych pożyczek w latach ubiegłych", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 3,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Inne przychody niezwiązane z zaciągnięciem długu", true, true, "7", "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego.")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Spłaty rat kapitałowych kredytów i pożyczek oraz wykup papierów wartościowych", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 1,
                    ColSpan = 3,
                    Title = new PageHeaderCellTitle("w tym:")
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
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 3,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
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
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 8,
                    RowIndex = 2,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("w tym:")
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
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 3,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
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
                    Title = new PageHeaderCellTitle("kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3 ustawy", true)
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 9,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3a ustawy", true)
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
                    Title = new PageHeaderCellTitle("4.4")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 2,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("4.4.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 3,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("4.5")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 4,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("4.5.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 5,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 6,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 7,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 8,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.1")
                },

                new PageHeaderCell()
                {
                    Format = headerFormat,
                    ColIndex = 9,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.2")
                }
            };

            // Cells are returned in row-major order, row by row and left to right within a row.
            return result;
        }
    }
}
