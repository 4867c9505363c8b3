/*
 * Builds the header of the Page4 page as a flat list of PageHeaderCell values laid on a grid of
 * five rows and ten columns, indices 0 to 9. Rows 0 to 3 nest titles inside one another. Row 4
 * holds "Lp." at column 0 and a section number over each of the nine data columns. A cell covering
 * several rows is marked RowSpanType.Start with its RowSpan, and each row it covers below gets an
 * untitled cell marked RowSpanType.Span at the same column. A cell covering several columns only
 * sets ColSpan, and the columns it covers get no cell of their own in that row.
 */
#region Directives

using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Utils;

#endregion

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;

/// <summary>
/// Ties PageHeader.Page4 to the fixed layout built in GetHeaderCells; these two overrides are all
/// the class adds to PageHeaderCellsGenerator. It keeps no fields, so every call to GetHeaderCells
/// constructs a new list from the literal below. Changing the header means editing that literal by
/// hand and keeping the Start and Span cells and the column spans consistent, since nothing in this
/// class checks them.
/// </summary>
internal class PageHeaderCellsGenerator_Page04 : PageHeaderCellsGenerator
{
    #region PageHeaderCellsGenerator Members

    /// <summary>
    /// An expression-bodied override with no setter, so it always returns Page4; this is the only
    /// place in the class that says which page the cells below belong to.
    /// </summary>
    public override PageHeader PageHeader => PageHeader.Page4;

    /// <summary>
    /// Worked through columns 1 and 2: at row 0 the "z tego:" cell at column 1 has ColSpan 4 and
    /// covers columns 1 to 4, so the next cell in that row starts at column 5. At row 1, column 1
    /// starts a RowSpan of 3 covering rows 1 to 3, so rows 2 and 3 carry Span cells at column 1,
    /// while column 2 gets a one-column "w tym:" cell. At row 2, column 2 starts a RowSpan of 2,
    /// with a Span cell at row 3. Row 4 then numbers them 4.4 and 4.4.1, the extra level matching
    /// the "w tym:" nesting.
    /// </summary>
    public override IEnumerable<PageHeaderCell> GetHeaderCells()
    {
        // Called once, before the list is built, and its result is assigned to Format on every
        // cell, the untitled Span cells included, so all header cells of this page get the default
        // header formatting. Giving one cell other formatting means replacing tco in that cell
        // alone.
        TableColumnFormatOptions tco = GetDefaultHeaderFormating();

        // The cells come row by row, with column indices rising inside each row, and rows 0 to 3
        // each cover all ten columns exactly once when spans are counted. For example, row 1 is
        // covered by the Span at column 0, the Start cells at 1, 3 and 6, single cells at 2 and 4,
        // the Span at 5, and the "w tym:" at 7 whose ColSpan of 3 reaches column 9. Adding or
        // removing a row span means adding or removing the Span cells under it in the same column,
        // and changing a ColSpan means shifting ColIndex of the later cells in that row.
        return new List<PageHeaderCell>(
            new[]
            {
                new PageHeaderCell
                {
                    // The first cell, "Wyszczególnienie", has RowSpan 4, so it fills column 0
                    // through rows 0 to 3; the list carries matching Span cells at column 0 for
                    // rows 1, 2 and 3 before row 4 puts "Lp." under it. Column 5 repeats the same
                    // pattern from row 0 with "Rozchody budżetu". The column 3 title at row 1 is
                    // the only one here built with two flags, the string "7" and a second text,
                    // instead of at most the bold: argument.
                    Format = tco,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 1,
                    RowIndex = 0,
                    ColSpan = 4,
                    Title = new PageHeaderCellTitle("z tego:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Rozchody budżetu", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 0,
                    ColSpan = 4,
                    Title = new PageHeaderCellTitle("z tego:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 0,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 1,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Spłaty udzielonych pożyczek w latach ubiegłych", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Inne przychody niezwiązane z zaciągnięciem długu", true, true,
                        "7", "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego.")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Spłaty rat kapitałowych kredytów i pożyczek oraz wykup papierów wartościowych", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 1,
                    ColSpan = 3,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 0,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 1,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 2,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 0,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 1,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle(
                        "kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3 ustawy", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle(
                        "kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3a ustawy", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 0,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("Lp.")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 1,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("4.4")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("4.4.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("4.5")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("4.5.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.2")
                }
            });
    }

    #endregion
}
