/*
 * Builds the header of the Page7 page as a flat list of PageHeaderCell values on a grid of five
 * rows and ten columns. Row 0 has "Wyszczególnienie" over rows 0 to 3 and one title spanning
 * columns 1 to 9. Below it, the nine data columns fall into three groups of three, starting at
 * columns 1, 4 and 7, each laid out the same way. Row spans are RowSpanType.Start cells followed
 * by one untitled RowSpanType.Span cell per covered row. Column spans leave the covered columns
 * out of their row, and row 4 holds "Lp." and the numbers 9.1 to 9.3.1.1.
 */
#region Directives

using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Utils;

#endregion

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;

/// <summary>
/// Pairs PageHeader.Page7 with the fixed layout built in GetHeaderCells. The class keeps no fields,
/// so each call returns a new list. Unlike the other pages here, no title on this page passes bold:
/// or uses the longer constructor.
/// </summary>
public class PageHeaderCellsGenerator_Page07 : PageHeaderCellsGenerator
{
    #region PageHeaderCellsGenerator Members

    /// <summary>
    /// Always returns Page7; the three-group layout in GetHeaderCells belongs to that page only.
    /// </summary>
    public override PageHeader PageHeader => PageHeader.Page7;

    public override IEnumerable<PageHeaderCell> GetHeaderCells()
    {
        // Fetched once and set as Format on every cell, including the untitled Span placeholders,
        // so the whole header, all three groups alike, uses the default header formatting the base
        // class supplies.
        TableColumnFormatOptions tco = GetDefaultHeaderFormating();

        // The list runs row by row, left to right. The title cell at column 1 covers row 0 only,
        // and the rows 1 to 3 below it have their own cells.
        return new List<PageHeaderCell>(
            new[]
            {
                new PageHeaderCell
                {
                    // The first cell covers column 0 for rows 0 to 3 through RowSpan 4, and the
                    // Span cells at column 0 in rows 1, 2 and 3 fill the slots it covers, with
                    // "Lp." at row 4. The same Start and Span pairing repeats inside each group.
                    // Columns 1, 4 and 7 start at row 1 with RowSpan 3 and get Span cells at rows
                    // 2 and 3. Columns 2, 5 and 8 start at row 2 with RowSpan 2 and get one Span
                    // cell at row 3. Moving a group means shifting all these indices together.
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
                    ColSpan = 9,
                    RowSpan = 1,
                    Title = new PageHeaderCellTitle(
                        "Finansowanie programów, projektów lub zadań realizowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy")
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
                    Title = new PageHeaderCellTitle(
                        "Dochody bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 1,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 1,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        " Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 1,
                    ColSpan = 2,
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
                    Title = new PageHeaderCellTitle(
                        "Dotacje i środki o charakterze bieżącym na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 2,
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
                    Title = new PageHeaderCellTitle("środki określone w art. 5 ust. 1 pkt 2 ustawy")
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
                    Title = new PageHeaderCellTitle("środki określone w art. 5 ust. 1 pkt 2 ustawy")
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
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle(
                        "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy")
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
                    Title = new PageHeaderCellTitle("9.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.1.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.1.1.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.2")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.2.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.2.1.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.3")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.3.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("9.3.1.1")
                }
            });
    }

    #endregion
}
