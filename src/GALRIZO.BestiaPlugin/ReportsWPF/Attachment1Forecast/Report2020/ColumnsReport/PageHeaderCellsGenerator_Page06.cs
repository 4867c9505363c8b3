/*
 * Builds the header of the Page6 page as a flat list of PageHeaderCell values on a grid of three
 * rows and eight columns, listed row by row. Row 0 holds "Wyszczególnienie" over rows 0 and 1,
 * plus one title spanning columns 1 to 7. Row 1 holds six long titles under it, and row 2 holds
 * "Lp." and the numbers 8.1 to 8.4.1. A row span is a RowSpanType.Start cell followed by a
 * RowSpanType.Span cell in the row below, and every cell gets its Format from one
 * GetDefaultHeaderFormating call.
 */
using System;
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport;

/// <summary>
/// Pairs PageHeader.Page6 with the layout in GetHeaderCells. With no fields, every call builds a
/// new list. This page differs from the others in this document by having only one title row below
/// row 0.
/// </summary>
public class PageHeaderCellsGenerator_Page06 : PageHeaderCellsGenerator
{
    #region PageHeaderCellsGenerator Members

    /// <summary>
    /// Always returns Page6, naming the page the three-row layout below is meant for.
    /// </summary>
    public override PageHeader PageHeader => PageHeader.Page6;

    /// <summary>
    /// Row 0's title at column 1 has ColSpan 7, so it covers columns 1 to 7, and row 0 needs no
    /// further cells after it. Column 3 is reached only through the ColSpan 2 cells at column 2 in
    /// rows 1 and 2. Those two spans have to change together, or rows 1 and 2 would no longer cover
    /// the same columns.
    /// </summary>
    public override IEnumerable<PageHeaderCell> GetHeaderCells()
    {
        // Called once; the value goes into Format on every cell, including the Span cell under
        // "Wyszczególnienie", so the whole page header gets the default header formatting.
        TableColumnFormatOptions tco = GetDefaultHeaderFormating();

        // The cell at column 2 in row 1 (and "8.2" in row 2) has a ColSpan of 2, so it covers
        // column 3 and the next cell begins at column 4.
        return new List<PageHeaderCell>(
            new[]
            {
                new PageHeaderCell
                {
                    // RowSpan is 2 here, not 4 as on the five-row pages, because the grid has one
                    // title row below row 0. The Span cell at column 0 in row 1 fills the covered
                    // slot, and "Lp." follows at row 2.
                    Format = tco,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 1,
                    RowIndex = 0,
                    ColSpan = 7,
                    Title = new PageHeaderCellTitle("Wskaźnik spłaty zobowiązań")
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
                    Title = new PageHeaderCellTitle(
                        "Relacja określona po lewej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy (po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń przypadających na dany rok)",
                        bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 1,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle(
                        "Relacja określona po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy, ustalona dla danego roku (wskaźnik jednoroczny)",
                        bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle(
                        "Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o plan 3. kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)",
                        bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle(
                        "Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)",
                        bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle(
                        "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy",
                        bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle(
                        "Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy",
                        bold: true)
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 0,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("Lp.")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 1,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 2,
                    RowIndex = 2,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("8.2")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 4,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.3")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 5,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.3.1")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 6,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.4")
                },
                new PageHeaderCell
                {
                    Format = tco,
                    ColIndex = 7,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("8.4.1")
                }
            });
    }

    #endregion
}
