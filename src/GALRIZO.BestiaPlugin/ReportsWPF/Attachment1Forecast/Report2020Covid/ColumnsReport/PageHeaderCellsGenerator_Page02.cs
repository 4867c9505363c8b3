/*
 * Describes the column header of the second report page as a list of cells on a grid of 13 columns
 * and 5 rows. It follows the same pattern as the first page. GetHeaderCells takes the base class's
 * default header format once, gives it to every cell, and places the cells by column and row
 * index. Row and column spans form the nested group titles in rows 0 to 3. Row 4 numbers the
 * columns from 2 to 2.2.1.1. None of this page's titles is clickable or carries a tooltip.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    using System;
    using System.Collections.Generic;
    using GALRIZO.BestiaPlugin.Utils;

    /// <summary>
    /// Overrides the page key and the cell list of PageHeaderCellsGenerator. It relies on the base
    /// class only for GetDefaultHeaderFormating.
    /// </summary>
    public class PageHeaderCellsGenerator_Page02 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Ties this cell list to PageHeader.Page2, between the Page1 and Page3 generators in this
        /// folder.
        /// </summary>
        public override PageHeader PageHeader => PageHeader.Page2;

        /// <summary>
        /// Builds a fresh list per call. Rows spanned by a RowSpanType.Start cell are filled with
        /// Span placeholders at the same column, as with column 3, which starts at row 2 with
        /// RowSpan 2 and has a Span at row 3. A 'w tym:' cell without RowSpan gets a real detail
        /// title in the row under it instead. For example, column 5 at row 2 is followed by a bold
        /// title at row 3. Columns swallowed by a ColSpan get no placeholder.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // Fetched once and put on every cell's Format, so all cells take the base class's
            // header formatting. Only boldness differs between titles here.
            TableColumnFormatOptions defaultStyle = this.GetDefaultHeaderFormating();
            return new List<PageHeaderCell>()
            {
                new PageHeaderCell { Format = defaultStyle, ColIndex = 0,RowIndex = 0, RowSpan = 4, RowSpanType = TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Wyszczególnienie") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 0, RowSpan = 4, RowSpanType= TableRowSpanType.Start 
                    , Title = new PageHeaderCellTitle("Wydatki ogółem", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 0,ColSpan=11, Title = new PageHeaderCellTitle("z tego:") },

                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 1, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 1, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 1, RowSpan = 3, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Wydatki bieżące", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 1, ColSpan=7
                    , Title = new PageHeaderCellTitle("w tym:") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 1 , RowSpan = 3, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Wydatki majątkowe", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 11, RowIndex = 1, ColSpan = 2
                    , Title = new PageHeaderCellTitle("w tym:") },


                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start 
                    , Title = new PageHeaderCellTitle("na wynagrodzenia i składki od nich naliczane") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("z tytułu poręczeń i gwarancji", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 2 
                    , Title = new PageHeaderCellTitle("w tym:") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("wydatki na obsługę długu", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 2 , ColSpan = 3,  
                    Title = new PageHeaderCellTitle("w tym:") },

                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 11, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start 
                    , Title = new PageHeaderCellTitle("Inwestycje i zakupy inwestycyjne, o których mowa w art. 236 ust. 4 pkt 1 ustawy") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 12, RowIndex = 2,   
                    Title = new PageHeaderCellTitle("w tym:") },

                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 3 , Title = new PageHeaderCellTitle("gwarancje i poręczenia podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy", isBold: true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 3 , Title = new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, w terminie nie dłuższym niż 90 dni po zakończeniu programu, projektu lub zadania i otrzymaniu refundacji z tych środków (bez odsetek i dyskonta od zobowiązań na wkład krajowy)", isBold: true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 3 , Title = new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, z tytułu zobowiązań zaciągniętych na wkład krajowy", isBold: true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 3 , Title = new PageHeaderCellTitle("pozostałe odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy", isBold: true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 11, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 12, RowIndex = 3 , Title = new PageHeaderCellTitle("wydatki o charakterze dotacyjnym na inwestycje i zakupy inwestycyjne") },


                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 4 , Title = new PageHeaderCellTitle("Lp.") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 4 , Title = new PageHeaderCellTitle("2") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1.2") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1.2.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1.3") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1.3.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1.3.2") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 4 , Title = new PageHeaderCellTitle("2.1.3.3") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 4 , Title = new PageHeaderCellTitle("2.2") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 11, RowIndex = 4 , Title = new PageHeaderCellTitle("2.2.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 12, RowIndex = 4 , Title = new PageHeaderCellTitle("2.2.1.1") }
            };
        }
    }
}
