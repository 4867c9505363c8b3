/*
 * Builds the column header of the Page10 table, whose columns after column 0 come from two
 * optional three-column sections switched by Section11Visiblity and Section12Visiblity. Column 0
 * ("Wyszczególnienie" merged over rows 0 to 2, "Lp." in row 3) is always built. Section 11 fills
 * columns 1 to 3, and section 12 follows at columns 4 to 6, or takes columns 1 to 3 when section
 * 11 is off. GetSymbols returns the row 3 symbols of the visible sections in the same
 * left-to-right order. Both methods read the flags at call time, so the flags must be set before
 * either is called.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport {
    using GALRIZO.BestiaPlugin.Utils;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Unlike the fixed-layout pages, the output here depends on two settable flags. Its cells are
    /// appended out of row order and sorted before they are returned.
    /// </summary>
    public class PageHeaderCellsGenerator_Page10 : PageHeaderCellsGenerator {
        public override PageHeader PageHeader {
            get {
                return GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport.PageHeader.Page10;
            }
        }

        /// <summary>
        /// When true, section 11 (symbols "11.1", "11.1.1", "11.2") is included in both the header
        /// cells and the symbol list; it defaults to false.
        /// </summary>
        public bool Section11Visiblity {
            get;
            set;
        }

        /// <summary>
        /// When true, section 12 (symbols "12.1" to "12.3") is included, after section 11 if that
        /// is also shown; it defaults to false.
        /// </summary>
        public bool Section12Visiblity {
            get;
            set;
        }

        /// <summary>
        /// Returns the symbols of the visible sections in column order, without "Lp.". With both
        /// flags on it gives six entries, "11.1" through "12.3", matching columns 1 to 6. With only
        /// section 12 on it gives three entries, matching columns 1 to 3. With both flags off it
        /// gives an empty list.
        /// </summary>
        protected override System.Collections.Generic.List<string> GetSymbols() {
            List<string> list = new List<string>();
            if (this.Section11Visiblity)
            {
                list.AddRange(new string[] { "11.1", "11.1.1", "11.2" });
            }
            if (this.Section12Visiblity)
            {
                list.AddRange(new string[] { "12.1", "12.2", "12.3" });
            }
            return list;
        }

        /// <summary>
        /// Builds column 0 first, then appends section 11 and section 12 in turn, each as a caption
        /// block over rows 0 to 2 plus a symbol row. Appending section by section leaves the list
        /// out of row order, which the sort at the end puts right.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<PageHeaderCell> GetHeaderCells() {
            GALRIZO.BestiaPlugin.Utils.TableColumnFormatOptions defaultHeaderFormating = GetDefaultHeaderFormating();
            // Start column for section 12. It stays 1 when section 11 is hidden and is set to 4
            // once section 11 is added.
            var num = 1;
            var enumerable = new List<PageHeaderCell>
            {
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 0,
                    RowSpan = 3,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wyszczególnienie")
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
                    ColIndex = 0,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                },
                new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 0,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("Lp.")
                }
            };
            // Section 11 always takes columns 1 to 3, since it is the first optional section.
            if (this.Section11Visiblity)
            {
                // The section heading spans all three of its columns in row 0, so columns 2 and 3
                // of row 0 get no cells.
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 0,
                    ColSpan = 3,
                    Title = new PageHeaderCellTitle("Dane dotyczące emitowanych obligacji przychodowych", false, true, "9", "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe.")
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Środki z przedsięwzięcia gromadzone na rachunku bankowym")
                });
                // Column 2 holds "w tym:" in row 1, over its detail caption in row 2, giving
                // symbol "11.1.1" under "11.1".
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 1,
                    Title = new PageHeaderCellTitle("w tym:")
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom, nieuwzględniane w limicie spłaty zobowiązań", true, false, null, null)
                });
                // Span cells in row 2 complete the RowSpan 2 merges that start at columns 1 and 3
                // in row 1.
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 2,
                    Title = new PageHeaderCellTitle("środki na zaspokojenie roszczeń obligatariuszy", true, false, null, null)
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 1,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("11.1")
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 2,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("11.1.1")
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = 3,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("11.2")
                });
                // That is 1 plus the three columns section 11 has just used.
                num = 4;
            }
            if (this.Section12Visiblity)
            {
                // The section 12 heading text comes from FootnoteContent.GetEndNote2 for Document.
                // The collection initializer calls Add on the title to attach a Footnote element
                // numbered "10".
                var pageHeaderCellTitle1 = new PageHeaderCellTitle(FootnoteContent.GetEndNote2(Document))
                {
                    new PageHeaderCellTitleElement
                    {
                        Type = PageHeaderCellTitleElementType.Footnote,
                        Value = "10",
                        Description = "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy."
                    }
                };
                // With num = 1 this heading spans columns 1 to 3; with num = 4 it spans columns 4
                // to 6.
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num,
                    RowIndex = 0,
                    ColSpan = 3,
                    Title = pageHeaderCellTitle1
                });
                // These three cells merge rows 1 and 2, and Span fillers are added for row 2 under
                // them, as in section 11.
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 7.2", false, false, null, null)
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num + 1,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4", false, false, null, null)
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num + 2,
                    RowIndex = 1,
                    RowSpan = 2,
                    RowSpanType = TableRowSpanType.Start,
                    Title = new PageHeaderCellTitle("Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4.1", false, false, null, null)
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num + 1,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num + 2,
                    RowIndex = 2,
                    RowSpanType = TableRowSpanType.Span
                });
                // Symbol cells use the same num offset, so their columns follow the order of
                // section 12's entries in GetSymbols.
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("12.1")
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num + 1,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("12.2")
                });
                enumerable.Add(new PageHeaderCell
                {
                    Format = defaultHeaderFormating,
                    ColIndex = num + 2,
                    RowIndex = 3,
                    Title = new PageHeaderCellTitle("12.3")
                });
            }
            // Checked only after the cells are built: with both sections hidden the page gets no
            // header cells at all, not even column 0.
            if (!this.Section11Visiblity && !this.Section12Visiblity) {
                return new List<PageHeaderCell>();
            }
            // Without this sort, section 12's row 0 heading would follow section 11's row 3
            // symbols. Ordering by RowIndex and then ColIndex restores row-by-row, left-to-right
            // order. The query is deferred, so the sort runs again each time the result is
            // enumerated.
            return from x in enumerable
                   orderby x.RowIndex, x.ColIndex
                   select x;
        }
    }
}
