/*
 * Describes page 9's header as a grid of 10 columns (0–9) and 6 rows (0–5). Rows 0–4 hold nested
 * titles whose merges are given by ColSpan, RowSpan and Start/Span markers, and row 5 holds the
 * position numbers. Nesting goes one level deeper than on page 8: the row-4 title in column 6 sits
 * below three levels of "w tym:" headings, in rows 1, 2 and 3. PageHeaderGenerator creates this
 * class for PageHeader.Page9 and turns GetHeaderCells into XML rows, opening a new row each time
 * RowIndex grows.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport
{
    public class PageHeaderCellsGenerator_Page09 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Must match the Page9 case in PageHeaderGenerator.GetPageHeaderCellsGenerator, which is
        /// where this class is created.
        /// </summary>
        public override PageHeader PageHeader
        {
            get { return PageHeader.Page9; }
        }

        /// <summary>
        /// Cells are listed strictly by RowIndex, left to right within each row. GetXml in
        /// PageHeaderGenerator starts a new XML row only when RowIndex increases, so a cell moved
        /// out of row order would end up in the row that is currently open.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // All cells share this one format object. Bold titles get a cloned copy in
            // PageHeaderGenerator, but any change made to this object itself reaches every header
            // cell.
            var format = GetDefaultHeaderFormating();
            // Positions covered by a ColSpan have no entry: row 0 columns 2–9 under column 1's
            // ColSpan 9, row 1 columns 4–7 under column 3's ColSpan 5, and row 2 column 6 under
            // column 5's ColSpan 2. Positions covered by a RowSpan do need a Span placeholder.
            // Word output skips those placeholders, while OpenOffice output writes every cell and
            // relies on the Start/Span attributes, so one missing placeholder leaves its row a
            // cell short.
            return new List<PageHeaderCell>
            {
                new PageHeaderCell
                {
                    // Spans traced: column 0 starts at row 0 with RowSpan 5 and has placeholders
                    // in rows 1–4. Columns 1, 2, 8 and 9 start at row 1 with RowSpan 4 and have
                    // placeholders in rows 2–4. Columns 3, 4 and 7 start at row 2 with RowSpan 3
                    // and have placeholders in rows 3–4. Column 5 starts at row 3 with RowSpan 2
                    // and has a placeholder in row 4. Column 6 carries titles in both rows 3 and
                    // 4. Row 5 holds "Lp." followed by 10.6 through 10.9, one cell per column.
                    Format = format,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 5,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 1,
                    RowIndex = 0,
                    ColSpan = 9,
                    Title = new PageHeaderCellTitle(
                        "Informacje uzupełniające o wybranych kategoriach finansowych")
                },
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 1, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 1,
                    RowIndex = 1,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Spłaty, o których mowa w poz. 5.1, wynikające wyłącznie z tytułu zobowiązań już zaciągniętych",
                        true)
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 2,
                    RowIndex = 1,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wydatki zmniejszające dług", true)
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 3,
                    RowIndex = 1,
                    ColSpan = 5,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 8,
                    RowIndex = 1,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Kwota wzrostu(+)/spadku(−) kwoty długu wynikająca z operacji niekasowych (m.in. umorzenia, różnice kursowe)")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 9,
                    RowIndex = 1,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "Wcześniejsza spłata zobowiązań, wyłączona z limitu spłaty zobowiązań, dokonywana w formie wydatków budżetowych")
                },
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 1, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 2, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 3,
                    RowIndex = 2,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "spłata zobowiązań wymagalnych z lat poprzednich, innych niż w poz. 10.7.3",
                        true)
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 4,
                    RowIndex = 2,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "spłata zobowiązań zaliczanych do tytułu dłużnego – kredyt i pożyczka", true)
                },
                new PageHeaderCell
                {
                    Format = format, ColIndex = 5, RowIndex = 2, ColSpan = 2, Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 7,
                    RowIndex = 2,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "wypłaty z tytułu wymagalnych poręczeń i gwarancji",
                        true)
                },
                new PageHeaderCell {Format = format, ColIndex = 8, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 9, RowIndex = 2, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 1, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 2, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 3, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 4, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 5,
                    RowIndex = 3,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle(
                        "zobowiązań zaciągniętych po dniu 1 stycznia 2019 r.",
                        true)
                },
                new PageHeaderCell
                    {Format = format, ColIndex = 6, RowIndex = 3, Title = new PageHeaderCellTitle("w tym:")},
                new PageHeaderCell {Format = format, ColIndex = 7, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 8, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 9, RowIndex = 3, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 1, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 2, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 3, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 4, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 5, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell
                {
                    Format = format,
                    ColIndex = 6,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("dokonywana w formie wydatku bieżącego", true)
                },
                new PageHeaderCell {Format = format, ColIndex = 7, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 8, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 9, RowIndex = 4, RowSpanType = TableRowSpanType.Span},
                new PageHeaderCell {Format = format, ColIndex = 0, RowIndex = 5, Title = new PageHeaderCellTitle("Lp.")},
                new PageHeaderCell
                    {Format = format, ColIndex = 1, RowIndex = 5, Title = new PageHeaderCellTitle("10.6")},
                new PageHeaderCell
                    {Format = format, ColIndex = 2, RowIndex = 5, Title = new PageHeaderCellTitle("10.7")},
                new PageHeaderCell
                    {Format = format, ColIndex = 3, RowIndex = 5, Title = new PageHeaderCellTitle("10.7.1")},
                new PageHeaderCell
                    {Format = format, ColIndex = 4, RowIndex = 5, Title = new PageHeaderCellTitle("10.7.2")},
                new PageHeaderCell
                    {Format = format, ColIndex = 5, RowIndex = 5, Title = new PageHeaderCellTitle("10.7.2.1")},
                new PageHeaderCell
                    {Format = format, ColIndex = 6, RowIndex = 5, Title = new PageHeaderCellTitle("10.7.2.1.1")},
                new PageHeaderCell
                    {Format = format, ColIndex = 7, RowIndex = 5, Title = new PageHeaderCellTitle("10.7.3")},
                new PageHeaderCell
                    {Format = format, ColIndex = 8, RowIndex = 5, Title = new PageHeaderCellTitle("10.8")},
                new PageHeaderCell
                    {Format = format, ColIndex = 9, RowIndex = 5, Title = new PageHeaderCellTitle("10.9")},
            };
        }
    }
}
