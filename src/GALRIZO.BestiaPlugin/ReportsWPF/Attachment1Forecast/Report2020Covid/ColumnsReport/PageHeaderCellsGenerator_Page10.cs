/*
 * Builds the four-row header grid for page 10. Two flags decide whether section 11, section 12,
 * both or neither appear. GetSymbols returns the position numbers of the visible sections in
 * column order. GetHeaderCells places cells by row and column: column 0 holds "Wyszczególnienie"
 * over "Lp.", section 11 takes columns 1-3, and section 12 follows it. Merged areas use a Start
 * cell plus Span placeholders. PageHeaderGenerator sets both flags when it creates this class and
 * later turns the sorted cells into rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    public class PageHeaderCellsGenerator_Page10 : PageHeaderCellsGenerator
    {
        public override PageHeader PageHeader => Report2020Covid.ColumnsReport.PageHeader.Page10;

        /// <summary>
        /// Both flags default to false. With both false, GetSymbols returns an empty list and
        /// GetHeaderCells returns no cells.
        /// </summary>
        public bool Section11Visiblity { get; set; }
        public bool Section12Visiblity { get; set; }

        /// <summary>
        /// Section 11 symbols always come before section 12 symbols, matching the columns. With
        /// only section 12 shown, the result is ["12.1", "12.2", "12.3"].
        /// </summary>
        protected override List<string> GetSymbols()
        {
            List<string> srcList = new List<string>();

            if (Section11Visiblity)
            {
                srcList.AddRange(new[]
                {
                    "11.1",    //Środki z przedsięwzięcia gromadzone na rachunku bankowym
                    "11.1.1",     //środki na zaspokojenie roszczeń obligatariuszy
                    "11.2"    //Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom, nieuwzględniane w limicie spłaty zobowiązań
                });
            }

            if (Section12Visiblity)
            {
                srcList.AddRange(new[]
                {
                    "12.1",    //Stopień niezachowania relacji zrównoważenia wydatków bieżących
                    "12.2",    //Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4
                    "12.3",    //Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4.1 
                });
            }

            return srcList;
        }

        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // Every cell shares this one format instance. PageHeaderGenerator.GetXml clones it
            // before bolding a title, so the instance is not modified there.
            TableColumnFormatOptions optionAlign = GetDefaultHeaderFormating();
            // Start column for section 12.
            int index = 1;

            // Every row gets a cell in column 0, including placeholders, so the grid stays
            // rectangular. Rows 0-2 merge into "Wyszczególnienie" as a Start cell with RowSpan 3
            // and two Span cells. Row 3 holds "Lp.".
            List<PageHeaderCell> Cells = new List<PageHeaderCell>
            {
                //1 COLOR
                new PageHeaderCell {Format = optionAlign, ColIndex = 0, RowIndex = 0, RowSpan = 3, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("Wyszczególnienie") },
                new PageHeaderCell {Format = optionAlign, ColIndex = 0, RowIndex = 1, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell {Format = optionAlign, ColIndex = 0, RowIndex = 2, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell {Format = optionAlign, ColIndex = 0, RowIndex = 3, Title = new PageHeaderCellTitle("Lp.") },
            };

            // Row 0 gets one group cell with ColSpan 3 over columns 1-3, so it has no cells of its
            // own at columns 2 and 3.
            if (Section11Visiblity)
            {
                //2 COLOR
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 1, RowIndex = 0, ColSpan = 3, Title = new PageHeaderCellTitle("Dane dotyczące emitowanych obligacji przychodowych", false, true, "10", "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe.", 0) });

                // Columns 1 and 3 start two-row merges. Column 2 stays split: "w tym:" in row 1
                // and its sub-item in row 2.
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 1, RowIndex = 1, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("Środki z przedsięwzięcia gromadzone na rachunku bankowym") });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 2, RowIndex = 1, Title = new PageHeaderCellTitle("w tym:"), });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 3, RowIndex = 1, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom, nieuwzględniane w limicie spłaty zobowiązań", true) });

                // Placeholders completing the merges started in row 1 at columns 1 and 3.
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 1, RowIndex = 2, RowSpanType = TableRowSpanType.Span });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 2, RowIndex = 2, Title = new PageHeaderCellTitle("środki na zaspokojenie roszczeń obligatariuszy", true) });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 3, RowIndex = 2, RowSpanType = TableRowSpanType.Span });

                //3 COLOR
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 1, RowIndex = 3, Title = new PageHeaderCellTitle("11.1") });
                // Row 3 numbers match the symbols GetSymbols returns for section 11.
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 2, RowIndex = 3, Title = new PageHeaderCellTitle("11.1.1") });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = 3, RowIndex = 3, Title = new PageHeaderCellTitle("11.2") });

                // Section 12 moves right past columns 1-3 when section 11 is shown. Otherwise
                // index stays 1 and section 12 starts at column 1, right after the "Lp." column.
                index = 4;  //Offset for section 12
            }

            if (Section12Visiblity)
            {
                // The title text comes from FootnoteContent for the current Document. The
                // collection initializer appends a footnote element after it.
                PageHeaderCellTitle cellTitle = new PageHeaderCellTitle(FootnoteContent.GetEndNote2(Document))
                {
                    new PageHeaderCellTitleElement
                    {
                        // GetXml renders a Footnote element through CreateIndex, with "11"
                        // converted to the integer 11.
                        Type = PageHeaderCellTitleElementType.Footnote,
                        Value = "11",
                        Description = "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy."
                    }
                };

                //4 COLOR
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index, RowIndex = 0, ColSpan = 3, Title = cellTitle });

                // These cells span rows 1-2, with Start cells in row 1 and Span cells in row 2, so
                // they get merge markers.
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index, RowIndex = 1, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle(@"Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 7.2") });
                // With both sections shown, index is 4 and section 12 fills columns 4, 5 and 6.
                // With only section 12, it fills columns 1, 2 and 3.
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index + 1, RowIndex = 1, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle(@"Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4") });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index + 2, RowIndex = 1, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle(@"Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4.1") });

                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index, RowIndex = 2, RowSpanType = TableRowSpanType.Span });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index + 1, RowIndex = 2, RowSpanType = TableRowSpanType.Span });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index + 2, RowIndex = 2, RowSpanType = TableRowSpanType.Span });

                // Row 3 numbers match the section 12 symbols from GetSymbols.
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index, RowIndex = 3, Title = new PageHeaderCellTitle("12.1") });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index + 1, RowIndex = 3, Title = new PageHeaderCellTitle("12.2") });
                Cells.Add(new PageHeaderCell { Format = optionAlign, ColIndex = index + 2, RowIndex = 3, Title = new PageHeaderCellTitle("12.3") });
            }

            // Cells were added section by section, so row 0 of section 12 comes after row 3 of
            // section 11. GetXml opens a new row only when RowIndex grows, so without this sort
            // later low-row cells would land in the wrong row. When neither section is shown, an
            // empty list is returned instead of the lone column-0 cells.
            return (Section11Visiblity || Section12Visiblity) ? (IEnumerable<PageHeaderCell>)Cells.OrderBy(x => x.RowIndex).ThenBy(x => x.ColIndex) : new List<PageHeaderCell>();
        }
    }
}
