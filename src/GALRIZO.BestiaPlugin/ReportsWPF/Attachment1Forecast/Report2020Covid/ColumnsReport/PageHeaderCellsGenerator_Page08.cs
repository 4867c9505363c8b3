using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport {
  /// <summary>
  /// Page generator for Page8. Besides the "w tym:" grouping over columns 2–3, it has a "z tego:"
  /// group over columns 5–6. That group's two children, "bieżące" and "majątkowe", both start in
  /// row 2 with RowSpan 2 and run to row 3, so row 3 holds only Span cells for them and no titles.
  /// </summary>
  public class PageHeaderCellsGenerator_Page08 : PageHeaderCellsGenerator {

    /// <summary>
    /// Returns the fixed PageHeader.Page8 value, which depends on no state.
    /// </summary>
    public override PageHeader PageHeader { get { return PageHeader.Page8; } }

    /// <summary>
    /// Builds and returns a fresh list per call, ordered row by row and left to right. Column 4 and
    /// columns 7–10 are single-column items whose titles start in row 1 with RowSpan 3, covering
    /// rows 1–3. Each of them therefore needs a Span cell in both row 2 and row 3. This is why rows
    /// 2 and 3 both end with four untitled entries for columns 7, 8, 9 and 10.
    /// </summary>
    public override IEnumerable<PageHeaderCell> GetHeaderCells() {
      // The one format value from the base class is reused for every cell below, titled or not.
      TableColumnFormatOptions headerFormat = GetDefaultHeaderFormating();

      // Column count for row 1: column 0 Span (1), column 1 (1), "w tym:" with ColSpan 2 (2),
      // column 4 (1), "z tego:" with ColSpan 2 (2), and columns 7, 8, 9, 10 (4). That totals 11,
      // matching row 0's 1 + 3 + 7. The first title in row 1 is built by string concatenation and
      // then passed through Trim(). Trim() drops the leading space, so the stored text starts with
      // "Wydatki".
      return new List<PageHeaderCell> {
        //Structure of headers. Labels, separators, etc.
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("Wyszczególnienie"),
            ColIndex = 0, RowIndex = 0, RowSpan = 4, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle('\u00a0'.ToString()),
            ColIndex = 1, RowIndex = 0, ColSpan = 3
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Informacje uzupełniające o wybranych kategoriach finansowych"
            ),
            ColIndex = 4, RowIndex = 0, ColSpan = 7
        },
        new PageHeaderCell() {
					  Format = headerFormat,  
            ColIndex = 0, RowIndex = 1, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              (" Wydatki majątkowe na programy, projekty lub zadania finansowane " +
              "z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy").Trim(), 
              autofit: false
            ),
            ColIndex = 1, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 2, RowIndex = 1, ColSpan = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Wydatki objęte limitem, o którym mowa w art. 226 ust. 3 pkt 4 ustawy"
            ),
            ColIndex = 4, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("z tego:"),
            ColIndex = 5, RowIndex = 1, ColSpan = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Wydatki bieżące na pokrycie ujemnego wyniku finansowego " +
              "samodzielnego publicznego zakładu opieki zdrowotnej"
            ),
            ColIndex = 7, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Wydatki na spłatę zobowiązań przejmowanych w związku" +
              " z likwidacją lub przekształceniem samodzielnego publicznego zakładu opieki zdrowotnej"
            ),
            ColIndex = 8, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Kwota zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego " +
              "przypadających do spłaty w danym roku budżetowym, podlegająca doliczeniu zgodnie " +
              "z art. 244 ustawy", autofit: true
            ),
            ColIndex = 9, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego" +
              " zobowiązań po likwidowanych i przekształcanych samorządowych osobach prawnych", autofit: false
            ),
            ColIndex = 10, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start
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
              "Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem " +
              "środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy"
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
					  Format = headerFormat, Title = new PageHeaderCellTitle("bieżące"),
            ColIndex = 5, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("majątkowe"),
            ColIndex = 6, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 7, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 8, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 9, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 10, RowIndex = 2, RowSpanType = TableRowSpanType.Span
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
              "finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", autofit: false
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
					  Format = headerFormat,
            ColIndex = 6, RowIndex = 3, RowSpanType = TableRowSpanType.Span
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
					  Format = headerFormat,
            ColIndex = 9, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 10, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("Lp."),
            ColIndex = 0, RowIndex = 4
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("9.4"),
            ColIndex = 1, RowIndex = 4
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("9.4.1"),
            ColIndex = 2, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("9.4.1.1"),
            ColIndex = 3, RowIndex = 4
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.1"),
            ColIndex = 4, RowIndex = 4
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.1.1"),
            ColIndex = 5, RowIndex = 4
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.1.2"),
            ColIndex = 6, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("10.2"),
            ColIndex = 7, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("10.3"),
            ColIndex = 8, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("10.4"),
            ColIndex = 9, RowIndex = 4
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("10.5"),
            ColIndex = 10, RowIndex = 4
        },
      };
    }
  }
}
