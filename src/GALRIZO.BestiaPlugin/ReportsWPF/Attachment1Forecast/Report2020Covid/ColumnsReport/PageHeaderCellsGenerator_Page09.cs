/*
 * Generates the Page9 column header: a twelve-column grid (0–11) with five header rows (0–4). A
 * numbering row 5 carries "Lp." and positions 10.6 to 10.11, including the nested 10.7.x entries.
 * The header is one level deeper than those of Page7 and Page8, so column 0 spans five rows and
 * each placeholder column repeats down to row 4. Cells are listed row by row. A ColSpan cell
 * covers the columns to its right without separate entries, and each RowSpanType.Start cell with
 * RowSpan n is followed by n−1 untitled RowSpanType.Span cells in its column. One title also
 * carries a numbered footnote.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport {
  /// <summary>
  /// Page generator for Page9. Its deepest branch spans columns 3–7. It starts with a five-wide "w
  /// tym:" in row 1. Under that, row 2 has another "w tym:" over columns 5–6. Row 3 then has a
  /// two-row Start cell at column 5 and a third "w tym:" at column 6, whose single child title
  /// fills row 4.
  /// </summary>
  public class PageHeaderCellsGenerator_Page09 : PageHeaderCellsGenerator {

    /// <summary>
    /// Returns the fixed PageHeader.Page9 value for this generator.
    /// </summary>
    public override PageHeader PageHeader { get { return PageHeader.Page9; } }

    /// <summary>
    /// Builds a new list on each call. Column 0 and columns 1, 2 and 8–11 all start in row 0 or 1
    /// and reach row 4, so the later rows are mostly untitled Span cells. In row 4, only column 6
    /// has a title; every other position is a Span placeholder. Worked example for column 3: its
    /// title starts at row 2 with RowSpan 3, covering rows 2, 3 and 4. The list therefore holds
    /// Span cells at ColIndex 3 for rows 3 and 4, and nothing else in that column until the
    /// "10.7.1" number in row 5.
    /// </summary>
    public override IEnumerable<PageHeaderCell> GetHeaderCells() {
      // Every cell gets this same format value, including the footnoted title and the Span
      // placeholders. Cells differ only in Title, indexes, spans and RowSpanType.
      TableColumnFormatOptions headerFormat = GetDefaultHeaderFormating();

      // Each row totals twelve columns. Row 0 is column 0 plus the ColSpan 11 group. Row 1 is
      // column 0, columns 1 and 2, the five-wide "w tym:" (3–7) and columns 8–11. Row 2 is columns
      // 0–4, the two-wide "w tym:" (5–6) and columns 7–11. Rows 3, 4 and 5 list all twelve columns
      // one by one. The title at column 11 of row 1 is the only one built with footerNumber and
      // footerText: footnote number "9" and its explanatory text. It also passes two positional
      // boolean arguments, false and true, before them.
      return new List<PageHeaderCell> {
        //Structure of headers. Labels, separators, etc.
        new PageHeaderCell() {
					  // Column 0 is a Start cell with RowSpan 5 covering rows 0–4, the whole
					  // header depth on this page. Each of rows 1–4 therefore opens with a Span
					  // cell at ColIndex 0 before its other entries, and row 5 gives the column
					  // its "Lp." label.
					  Format = headerFormat, 
            Title = new PageHeaderCellTitle("Wyszczególnienie"),
            ColIndex = 0, RowIndex = 0, RowSpan = 5, 
            RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            Title = new PageHeaderCellTitle(
              "Informacje uzupełniające o wybranych kategoriach finansowych"
            ),
            ColIndex = 1, RowIndex = 0, ColSpan = 11
        },
        new PageHeaderCell() {
					  Format = headerFormat,  
            ColIndex = 0, RowIndex = 1, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, 
            Title = new PageHeaderCellTitle(
              "Spłaty, o których mowa w poz. 5.1, wynikające wyłącznie z tytułu zobowiązań już zaciągniętych",
              autofit: true
            ),
            ColIndex = 1, RowIndex = 1, RowSpan = 4, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("Wydatki zmniejszające dług", autofit: true),
            ColIndex = 2, RowIndex = 1, RowSpan = 4, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 3, RowIndex = 1, ColSpan = 5
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Kwota wzrostu(+)/spadku(−) kwoty długu wynikająca z operacji niekasowych " +
              "(m.in. umorzenia, różnice kursowe)"
            ),
            ColIndex = 8, RowIndex = 1, RowSpan = 4, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Wcześniejsza spłata zobowiązań, wyłączona z limitu spłaty zobowiązań, " +
              "dokonywana w formie wydatków budżetowych"
            ),
            ColIndex = 9, RowIndex = 1, RowSpan = 4, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Wykup papierów wartościowych, spłaty rat kredytów i pożyczek wraz z należnymi odsetkami " +
              "i dyskontem, odpowiednio emitowanych lub zaciągniętych do równowartości kwoty ubytku " +
              "w wykonanych dochodach jednostki samorządu terytorialnego będącego skutkiem " +
              "wystąpienia COVID-19", autofit: true
            ),
            ColIndex = 10, RowIndex = 1, RowSpan = 4, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "Wydatki bieżące podlegające ustawowemu wyłączeniu z limitu spłaty zobowiązań",
              false, true,
              footerNumber: "9",
              footerText: @"W pozycji należy ująć kwoty wydatków bieżących, o które zostają pomniejszone wydatki bieżące budżetu przy wyliczaniu limitu spłaty zobowiązań określonego po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, na podstawie odrębnych ustaw, bez wydatków bieżących na obsługę długu.W szczególności należy ująć wydatki poniesione w celu realizacji zadań związanych z przeciwdziałaniem COVID-19."
            ),
            ColIndex = 11, RowIndex = 1, RowSpan = 4, RowSpanType = TableRowSpanType.Start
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
					  Format = headerFormat,
            ColIndex = 2, RowIndex = 2, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "spłata zobowiązań wymagalnych z lat poprzednich, innych niż w poz. 10.7.3", autofit: true
            ),
            ColIndex = 3, RowIndex = 2, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "spłata zobowiązań zaliczanych do tytułu dłużnego – kredyt i pożyczka", autofit: true
            ),
            ColIndex = 4, RowIndex = 2, RowSpan = 3, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
            ColIndex = 5, RowIndex = 2, ColSpan = 2
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "wypłaty z tytułu wymagalnych poręczeń i gwarancji", autofit: true
            ),
            ColIndex = 7, RowIndex = 2, RowSpan = 3, RowSpanType = TableRowSpanType.Start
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
            ColIndex = 11, RowIndex = 2, RowSpanType = TableRowSpanType.Span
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
					  Format = headerFormat,
            ColIndex = 3, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 4, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "zobowiązań zaciągniętych po dniu 1 stycznia 2019 r.", autofit: true
            ),
            ColIndex = 5, RowIndex = 3, RowSpan = 2, RowSpanType = TableRowSpanType.Start
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle("w tym:"),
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
					  Format = headerFormat,
            ColIndex = 9, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 10, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 11, RowIndex = 3, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 0, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() { 
          Format = headerFormat,
            ColIndex = 1, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() { 
          Format = headerFormat, 
            ColIndex = 2, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 3, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 4, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 5, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat, Title = new PageHeaderCellTitle(
              "dokonywana w formie wydatku bieżącego", autofit: true
            ),
            ColIndex = 6, RowIndex = 4
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 7, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 8, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 9, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 10, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() {
					  Format = headerFormat,
            ColIndex = 11, RowIndex = 4, RowSpanType = TableRowSpanType.Span
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("Lp."),
            ColIndex = 0, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.6"),
            ColIndex = 1, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.7"),
            ColIndex = 2, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.7.1"),
            ColIndex = 3, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.7.2"),
            ColIndex = 4, RowIndex = 5
        },
        new PageHeaderCell() { 
          Format = headerFormat, Title = new PageHeaderCellTitle("10.7.2.1"),
            ColIndex = 5, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.7.2.1.1"),
            ColIndex = 6, RowIndex = 5
        }, 
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.7.3"),
            ColIndex = 7, RowIndex = 5
        }, 
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.8"),
            ColIndex = 8, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.9"),
            ColIndex = 9, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.10"),
            ColIndex = 10, RowIndex = 5
        },
        new PageHeaderCell() {
          Format = headerFormat, Title = new PageHeaderCellTitle("10.11"),
            ColIndex = 11, RowIndex = 5
        },
      };
    }
  }
}
