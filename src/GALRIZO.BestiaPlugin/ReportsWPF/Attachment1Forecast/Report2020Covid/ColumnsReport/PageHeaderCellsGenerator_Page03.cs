/*
 * Describes the column header of the third report page as a list of cells on a grid of 10 columns
 * and only 4 rows. The top-level spans are therefore RowSpan 3, not 4, and the numbering row sits
 * at index 3. GetHeaderCells applies the base class's default format to every cell. It places two
 * groups side by side: column 1, numbered 3, with its sub-item 3.1, and column 3, numbered 4,
 * whose parts fill columns 4 to 9.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    using System;
    using System.Collections.Generic;
    using GALRIZO.BestiaPlugin.Utils;

    /// <summary>
    /// Overrides the page key and cell list of PageHeaderCellsGenerator. It uses
    /// GetDefaultHeaderFormating from the base class.
    /// </summary>
    public class PageHeaderCellsGenerator_Page03 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Ties this cell list to PageHeader.Page3, after the Page1 and Page2 generators in this
        /// folder.
        /// </summary>
        public override PageHeader PageHeader => PageHeader.Page3;

        /// <summary>
        /// Builds a fresh list per call from ColIndex/RowIndex positions. Columns 0, 1 and 3 start
        /// at row 0 with RowSpan 3 and get Span placeholders at rows 1 and 2. Column 2 differs: its
        /// row 0 cell is a plain 'w tym:' heading, and the RowSpan 2 title starts at row 1, so only
        /// row 2 holds its Span.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // Taken once and assigned to the Format of every cell. Boldness, clickability and
            // tooltips are set per title.
            TableColumnFormatOptions defaultStyle = this.GetDefaultHeaderFormating();
            // Every row covers 10 columns. Row 0 has columns 0 to 3 plus ColSpan 6 from column 4.
            // Row 1 has Span cells at 0, 1 and 3 and single cells elsewhere. In rows 1 and 2,
            // columns 5, 7 and 9 each pair a 'w tym:' heading with a detail title, numbered 4.1.1,
            // 4.2.1 and 4.3.1 as sub-items of 4.1, 4.2 and 4.3. The clickable titles at column 2
            // and column 6 carry refNote 5 and 6, following on from the 3 and 4 used on the first
            // page.
            return new List<PageHeaderCell>()
            {
                new PageHeaderCell { Format = defaultStyle, ColIndex = 0,RowIndex = 0 , RowSpan = 3, RowSpanType= TableRowSpanType.Start
                , Title = new PageHeaderCellTitle("Wyszczególnienie") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 0, RowSpan = 3, RowSpanType= TableRowSpanType.Start
                , Title = new PageHeaderCellTitle("Wynik budżetu", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 0
                    , Title = new PageHeaderCellTitle("w tym:") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 0, RowSpan = 3, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Przychody budżetu", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 0, ColSpan=6
                    , Title = new PageHeaderCellTitle("z tego:") },

                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 1, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 1, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 1, RowSpan = 2, RowSpanType= TableRowSpanType.Start 
                    , Title = new PageHeaderCellTitle("Kwota prognozowanej nadwyżki budżetu przeznaczana na spłatę kredytów, pożyczek i wykup papierów wartościowych", isClickable: true, refNote: "5"
                    , tooltip : "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej.") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 1, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 1, RowSpan = 2, RowSpanType= TableRowSpanType.Start 
                    , Title = new PageHeaderCellTitle("Kredyty, pożyczki, emisja papierów wartościowych", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 1
                    , Title = new PageHeaderCellTitle("w tym:") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 1, RowSpan = 2, RowSpanType= TableRowSpanType.Start 
                    , Title = new PageHeaderCellTitle("Nadwyżka budżetowa z lat ubiegłych", isBold : true, isClickable: true, refNote : "6"
                    , tooltip : "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów, łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy.") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 1
                    , Title = new PageHeaderCellTitle("w tym:") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 1, RowSpan = 2, RowSpanType= TableRowSpanType.Start 
                    , Title = new PageHeaderCellTitle("Wolne środki, o których mowa w art. 217 ust.2 pkt 6 ustawy", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 1
                    , Title = new PageHeaderCellTitle("w tym:") },


                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 2 , Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", isBold: true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 2 , Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", isBold: true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 2 , Title = new PageHeaderCellTitle("na pokrycie deficytu budżetu", isBold: true) },


                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 3 , Title = new PageHeaderCellTitle("Lp.") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 3 , Title = new PageHeaderCellTitle("3") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 3 , Title = new PageHeaderCellTitle("3.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 3 , Title = new PageHeaderCellTitle("4") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 3 , Title = new PageHeaderCellTitle("4.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 3 , Title = new PageHeaderCellTitle("4.1.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 3 , Title = new PageHeaderCellTitle("4.2") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 3 , Title = new PageHeaderCellTitle("4.2.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 3 , Title = new PageHeaderCellTitle("4.3") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 3 , Title = new PageHeaderCellTitle("4.3.1") }
            };
        }
    }
}
