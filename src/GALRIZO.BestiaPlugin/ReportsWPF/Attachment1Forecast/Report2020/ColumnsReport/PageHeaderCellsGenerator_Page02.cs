namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport {
    using GALRIZO.BestiaPlugin.Utils;
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Supplies the fixed layout of one report page by overriding two PageHeaderCellsGenerator
    /// members: PageHeader names the page and GetHeaderCells returns its header grid. Nothing here
    /// reads data or instance state, so every call returns an equal, freshly built list.
    /// </summary>
    public class PageHeaderCellsGenerator_Page02 : PageHeaderCellsGenerator {
        /// <summary>
        /// Tells callers which page header this generator produces; every instance returns the
        /// Page2 member.
        /// </summary>
        public override PageHeader PageHeader {
            get {
                // The fully qualified name makes this refer to the PageHeader type and its Page2
                // member, not to this property of the same name.
                return GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport.PageHeader.Page2;
            }
        }

        /// <summary>
        /// Cells come in four kinds. A caption can start a vertical merge (RowSpan set,
        /// RowSpanType.Start), with an untitled Span cell for each lower row the merge covers. A
        /// caption can be widened to the right with ColSpan, and the positions it covers get no
        /// cell. Otherwise a plain caption fills one position. Example: "Wydatki bieżące" starts at
        /// row 1, column 2 with RowSpan 3, so it covers rows 1 to 3, and rows 2 and 3 of column 2
        /// each hold a Span cell.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<PageHeaderCell> GetHeaderCells() {
            // Fetched once and assigned to every cell below, so the whole header takes its
            // formatting from this single GetDefaultHeaderFormating call.
            GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions defaultHeaderFormating = GetDefaultHeaderFormating();
            var enumerable = new List<PageHeaderCell>
            {
                new PageHeaderCell
                {
                    // Columns 0 and 1 merge rows 0 to 3 (RowSpan 4), the full caption depth, so
                    // "Wyszczególnienie" and "Wydatki ogółem" end directly above symbol row 4,
                    // where they are labelled "Lp." and "2". Their Span cells in rows 1, 2 and 3
                    // complete the merge. This keeps every row at twelve positions once ColSpan
                    // coverage is counted.
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 0,
                    RowSpan = 4,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wydatki ogółem", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 0,
                    ColSpan = 10,
                    Title = new PageHeaderCellTitle("z tego:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 1,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wydatki bieżące", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 1,
                    ColSpan = 6,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 9,
                    RowIndex = 1,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wydatki majątkowe", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 10,
                    RowIndex = 1,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("na wynagrodzenia i składki od nich naliczane")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 4,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("z tytułu poręczeń i gwarancji", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 5,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 6,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("wydatki na obsługę długu", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 7,
                    RowIndex = 2,
                    ColSpan = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 9,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 10,
                    RowIndex = 2,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Inwestycje i zakupy inwestycyjne, o których mowa w art. 236 ust. 4 pkt 1 ustawy")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 11,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("w tym:")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 4,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 5,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("gwarancje i poręczenia podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 6,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 7,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, w terminie nie dłuższym niż 90 dni po zakończeniu programu, projektu lub zadania i otrzymaniu refundacji z tych środków (bez odsetek i dyskonta od zobowiązań na wkład krajowy)", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 8,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, z tytułu zobowiązań zaciągniętych na wkład krajowy", true, false, null, null)
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 9,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 10,
                    RowIndex = 3,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 11,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("wydatki o charakterze dotacyjnym na inwestycje i zakupy inwestycyjne")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("Lp.")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.1.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 4,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.1.2")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 5,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.1.2.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 6,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.1.3")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 7,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.1.3.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 8,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.1.3.2")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 9,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.2")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 10,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.2.1")
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 11,
                    RowIndex = 4,
                    Title = new PageHeaderCellTitle("2.2.1.1")
                }
            };
            // Returned as built, without sorting, because the initializer already lists cells by
            // row and then by column. Page10 reaches that order only by sorting, because it
            // appends its cells section by section.
            return enumerable;
        }
    }
}
