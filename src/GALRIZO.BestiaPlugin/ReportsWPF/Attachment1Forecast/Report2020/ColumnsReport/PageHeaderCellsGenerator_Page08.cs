/*
 * Describes page 8's header as a grid of 11 columns (0–10) and 5 rows (0–4). Rows 0–3 hold nested
 * titles whose merges are given by ColSpan, RowSpan and Start/Span markers, and row 4 holds the
 * position numbers. PageHeaderGenerator creates this class for PageHeader.Page8 and turns the list
 * from GetHeaderCells into XML rows, opening a new row each time RowIndex grows. Column widths and
 * value cells come from the inherited GetColumns and GetValueCells, which PageHeaderGenerator
 * calls on the same object.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport
{
    /// <summary>
    /// Only the page key and the header cells are overridden here.
    /// </summary>
    public class PageHeaderCellsGenerator_Page08 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Must match the Page8 case in PageHeaderGenerator.GetPageHeaderCellsGenerator, which is
        /// where this class is created.
        /// </summary>
        public override PageHeader PageHeader
        {
            get { return PageHeader.Page8; }
        }

        /// <summary>
        /// Cells are listed row by row, and left to right within a row. PageHeaderGenerator.GetXml
        /// depends on that order: it opens a new row only when RowIndex rises, so a cell moved out
        /// of row order would be appended to whichever row is currently open.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // One format instance is shared by every cell. PageHeaderGenerator clones it before
            // applying bold, but editing it here changes all header cells at once.
            var format = GetDefaultHeaderFormating();
            // A position covered by a ColSpan gets no entry: row 0 columns 2–3 and 5–10, and row 1
            // columns 3 and 6. Each position covered by a RowSpan needs a Span placeholder
            // instead. Word output skips placeholders, but OpenOffice output emits every cell and
            // marks merges with Start/Span attributes, so a missing placeholder leaves that row
            // one cell short. The row-0 column 1 title is a lone non-breaking space, so GetXml
            // still gives that cell a paragraph. The first row-1 title has its leading space
            // removed by Trim.
            return new List<PageHeaderCell>
            {
                new PageHeaderCell
                {
                    // Spans traced: column 0 starts at row 0 with RowSpan 4 and has Span
                    // placeholders in rows 1–3. Columns 1, 4 and 7–10 start at row 1 with RowSpan
                    // 3 and have placeholders in rows 2–3. Columns 2, 5 and 6 start at row 2 with
                    // RowSpan 2 and have a placeholder in row 3. Column 3 is the only one titled
                    // in both rows 2 and 3, below the row-1 "w tym:" that column 2 spans across.
                    // Row 4 has one plain cell per column: "Lp." followed by 9.4 through 10.5.
                    Format = format,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 1,
                    RowIndex = 0,
                    ColSpan = 3,
                    Title = new PageHeaderCellTitle('\u00A0'.ToString())
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 4,
                    RowIndex = 0,
                    ColSpan = 7,
                    Title = new PageHeaderCellTitle(
                        "Informacje uzupełniające o wybranych kategoriach finansowych")
                },
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 1, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 1,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        " Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy"
                            .Trim())
                },
                new PageHeaderCell
                {
                    Format = format, ColIndex = 2, RowIndex = 1, ColSpan = 2, Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 4,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Wydatki objęte limitem, o którym mowa w art. 226 ust. 3 pkt 4 ustawy")
                },
                new PageHeaderCell
                {
                    Format = format, ColIndex = 5, RowIndex = 1, ColSpan = 2, Title = new PageHeaderCellTitle("z tego:")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 7,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Wydatki bieżące na pokrycie ujemnego wyniku finansowego samodzielnego publicznego zakładu opieki zdrowotnej")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 8,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Wydatki na spłatę zobowiązań przejmowanych w związku z likwidacją lub przekształceniem samodzielnego publicznego zakładu opieki zdrowotnej")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 9,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Kwota zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego przypadających do spłaty w danym roku budżetowym, podlegająca doliczeniu zgodnie z art. 244 ustawy",
                        true)
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 10,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych samorządowych osobach prawnych")
                },
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 1, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 2,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy")
                },
                new PageHeaderCell
                {
                    Format = format, ColIndex = 3, RowIndex = 2, Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell {Format = format, ColIndex = 4, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format, ColIndex = 5, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("bieżące")
                },
                new PageHeaderCell
                {
                    Format = format, ColIndex = 6, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("majątkowe")
                },
                new PageHeaderCell {Format = format, ColIndex = 7, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 8, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 9, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                    {Format = format, ColIndex = 10, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 1, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 2, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 3,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle(
                        "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy")
                },
                new PageHeaderCell {Format = format, ColIndex = 4, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 5, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 6, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 7, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 8, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 9, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                    {Format = format, ColIndex = 10, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 4, Title = new PageHeaderCellTitle("Lp.")},
                new PageHeaderCell
                    {Format = format, ColIndex = 1, RowIndex = 4, Title = new PageHeaderCellTitle("9.4")},
                new PageHeaderCell
                    {Format = format, ColIndex = 2, RowIndex = 4, Title = new PageHeaderCellTitle("9.4.1")},
                new PageHeaderCell
                    {Format = format, ColIndex = 3, RowIndex = 4, Title = new PageHeaderCellTitle("9.4.1.1")},
                new PageHeaderCell
                    {Format = format, ColIndex = 4, RowIndex = 4, Title = new PageHeaderCellTitle("10.1")},
                new PageHeaderCell
                    {Format = format, ColIndex = 5, RowIndex = 4, Title = new PageHeaderCellTitle("10.1.1")},
                new PageHeaderCell
                    {Format = format, ColIndex = 6, RowIndex = 4, Title = new PageHeaderCellTitle("10.1.2")},
                new PageHeaderCell
                    {Format = format, ColIndex = 7, RowIndex = 4, Title = new PageHeaderCellTitle("10.2")},
                new PageHeaderCell
                    {Format = format, ColIndex = 8, RowIndex = 4, Title = new PageHeaderCellTitle("10.3")},
                new PageHeaderCell
                    {Format = format, ColIndex = 9, RowIndex = 4, Title = new PageHeaderCellTitle("10.4")},
                new PageHeaderCell
                    {Format = format, ColIndex = 10, RowIndex = 4, Title = new PageHeaderCellTitle("10.5")},
            };
        }
    }
}
