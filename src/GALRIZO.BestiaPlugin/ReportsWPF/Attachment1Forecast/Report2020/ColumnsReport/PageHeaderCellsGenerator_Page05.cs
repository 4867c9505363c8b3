#region Directives

using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Utils;

#endregion

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;

/// <summary>
/// Overrides the two PageHeaderCellsGenerator members to pair PageHeader.Page5 with the layout
/// below. It has no fields, so each GetHeaderCells call rebuilds the cells and pct9 from scratch,
/// and callers get a fresh list each time.
/// </summary>
public class PageHeaderCellsGenerator_Page05 : PageHeaderCellsGenerator
{
    #region PageHeaderCellsGenerator Members

    /// <summary>
    /// Always returns Page5; GetHeaderCells below is the layout for that page, and nothing else in
    /// the class refers to it.
    /// </summary>
    public override PageHeader PageHeader => PageHeader.Page5;

    public override IEnumerable<PageHeaderCell> GetHeaderCells()
    {
        // Fetched once and set as Format on every cell, Span placeholders included, so the whole
        // page header shares that default header formatting. Changing one cell means giving it a
        // value other than tco.
        TableColumnFormatOptions tco = GetDefaultHeaderFormating();

        // The collection initializer calls Add once on the new title, so pct9 holds the
        // constructor's text followed by one PageHeaderCellTitleElement whose text begins with a
        // space. Like the column 3 title on Page4, it uses the longer constructor with two flags,
        // a short string ("8") and a second text. It is used once, as the Title of the column 9
        // cell in row 1, next to the plain single-text title at column 8.
        PageHeaderCellTitle pct9 = new("Różnica między dochodami bieżącymi, skorygowanymi o środki", true, true,
            "8", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia w szczególności o przychody określone w art. 217 ust. 2 pkt 5 ustawy.")
        {
            new PageHeaderCellTitleElement(" a wydatkami bieżącymi")
        };

        // Rows 0 to 3 each cover all ten columns exactly once. Row 0 shows two ways a column is
        // covered from above. Column 6 ("Kwota długu") starts a RowSpan of 4, so rows 1, 2 and 3
        // each carry a Span cell at column 6. The "w tym:" at column 7 covers row 0 only, and
        // column 7 then starts its own RowSpan of 3 at row 1, with Span cells at rows 2 and 3.
        // Columns 8 and 9 share one title in row 0 through ColSpan 2 and split into separate
        // RowSpan 3 titles from row 1.
        return new List<PageHeaderCell>(
            new[]
            {
                new PageHeaderCell
                {
                    // The first cell fills column 0 for rows 0 to 3 through RowSpan 4, matched by
                    // Span cells at column 0 in rows 1, 2 and 3 and by "Lp." at row 4. Unlike
                    // Page4, the titles at column 1 of rows 0 and 1 carry ",z tego:" inside their
                    // own text, instead of a separate "z tego:" cell.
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
                    ColSpan = 5,
                    Title = new PageHeaderCellTitle("Rozchody budżetu,z tego:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Kwota długu", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 0,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 0,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("Relacja zrównoważenia wydatków bieżących, o której mowa w art. 242 ustawy")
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
                    ColSpan = 4,
                    Title = new PageHeaderCellTitle("łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań,z tego:")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Inne rozchody niezwiązane ze spłatą długu")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Kwota długu, którego planowana spłata dokona się z wydatków", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Różnica między dochodami bieżącymi a wydatkami bieżącymi", bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = pct9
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
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("kwota wyłączeń z tytułu wcześniejszej spłaty zobowiązań, określonych w art. 243 ust. 3b ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 2,
                    ColSpan = 3,
                    Title = new PageHeaderCellTitle("z tego:")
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
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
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
                    Title = new PageHeaderCellTitle("środkami nowego zobowiązania")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("wolnymi środkami, o których mowa w art. 217 ust. 2 pkt 6 ustawy")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("innymi środkami")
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
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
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
                    Title = new PageHeaderCellTitle("5.1.1.3")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.3.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 3,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.3.2")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.1.1.3.3")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("5.2")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("6")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("6.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 8,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("7.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 9,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("7.2")
                }
            });
    }

    #endregion
}
