using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport {
  /// <summary>
  /// Page generator for Page7. Its header is four rows deep, so the vertical merges here cover at
  /// most rows 0–3: RowSpan 4 from row 0, 3 from row 1 and 2 from row 2. None of them reaches the
  /// numbering row 4.
  /// </summary>
  public class PageHeaderCellsGenerator_Page07 : PageHeaderCellsGenerator {

    /// <summary>
    /// Fixes which page this generator serves. Each generator shown returns its own value, Page7
    /// here.
    /// </summary>
    public override PageHeader PageHeader { get { return PageHeader.Page7; } }

    /// <summary>
    /// Returns a new list on each call, ordered row by row and left to right within a row. Each
    /// Start cell with RowSpan n is matched by exactly n−1 Span cells in the same column, in the
    /// rows below it. For example, column 1 starts at row 1 with RowSpan 3, so rows 2 and 3 each
    /// carry a Span cell at ColIndex 1.
    /// </summary>
    public override IEnumerable<PageHeaderCell> GetHeaderCells() {
      // Read once and assigned to every cell below, including the untitled Span placeholders. All
      // cells of this page therefore get one format setting.
      TableColumnFormatOptions headerFormat = GetDefaultHeaderFormating();

      // A ColSpan cell claims the columns to its right without listing them. That is why row 0 has
      // only two entries: column 0, and column 1 with ColSpan 9 covering columns 1–9. Each "w
      // tym:" cell in row 1 spans two columns (2–3, 5–6, 8–9). Below each one, row 2 has a two-row
      // Start cell and a single-column "w tym:" cell whose child title sits in row 3. Counted per
      // row, rows 1 to 4 each account for all ten columns exactly once. For row 1 that is
      // 1+1+2+1+2+1+2 = 10.
      return new List<PageHeaderCell> {
        //Structure of headers. Labels, separators, etc.
        new PageHeaderCell() {
					  // Column 0 opens as a Start cell with RowSpan 4. Rows 1, 2 and 3 each repeat
					  // it as an untitled Span cell at ColIndex 0. Row 4 then gives the column its
					  // own "Lp." cell, keeping the numbering row separate from the merged title.
					  Format = headerFormat, Title = new PageHeaderCellTitle("Wyszczególnienie"),
            ColIndex = 0, RowIndex = 0, RowSpan = 4, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Finansowanie programów, projektów lub " +
              "zadań realizowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy"),
            ColIndex = 1, RowIndex = 0, ColSpan = 9, RowSpan = 1
        },
        new PageHeaderCell() {
					  Format = headerFormat,  
            ColIndex = 0, RowIndex = 1, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Dochody bieżące na programy, projekty lub zadania finansowane z udziałem środków, " +
              "o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", autofit: true
            ),
            ColIndex = 1, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 2, RowIndex = 1, ColSpan = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, " +
              "o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy"
            ),
            ColIndex = 4, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 5, RowIndex = 1, ColSpan = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              " Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, " +
              "o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", autofit: true
            ),
            ColIndex = 7, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 8, RowIndex = 1, ColSpan = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 0, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 1, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Dotacje i środki o charakterze bieżącym na realizację programu, " +
              "projektu lub zadania finansowanego z udziałem środków, " +
              "o których mowa w art. 5 ust. 1 pkt 2 ustawy", autofit: true
            ),
            ColIndex = 2, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 3, RowIndex = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 4, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Dochody majątkowe na programy, projekty lub zadania finansowane " +
              "z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy"
            ),
            ColIndex = 5, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 6, RowIndex = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 7, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Wydatki bieżące na programy, projekty lub zadania finansowane " +
              "z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy", autofit: true
            ),
            ColIndex = 8, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 9, RowIndex = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 0, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 1, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 2, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "środki określone w art. 5 ust. 1 pkt 2 ustawy"
            ),
            ColIndex = 3, RowIndex = 3
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 4, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 5, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "środki określone w art. 5 ust. 1 pkt 2 ustawy", autofit: false
            ),
            ColIndex = 6, RowIndex = 3
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 7, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 8, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", autofit: false
            ),
            ColIndex = 9, RowIndex = 3
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("Lp."),
            ColIndex = 0, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.1"),
            ColIndex = 1, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.1.1"),
            ColIndex = 2, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.1.1.1"),
            ColIndex = 3, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.2"),
            ColIndex = 4, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.2.1"),
            ColIndex = 5, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.2.1.1"),
            ColIndex = 6, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.3"),
            ColIndex = 7, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.3.1"),
            ColIndex = 8, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.3.1.1"),
            ColIndex = 9, RowIndex = 4
        },
      };
    }
  }
}
