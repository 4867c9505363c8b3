/*
 * Describes the column header of the first report page as a flat list of cells placed on a grid of
 * 12 columns and 5 rows. The class overrides two members: PageHeader names the page the cells
 * belong to, and GetHeaderCells builds the cells. GetHeaderCells fetches the default header format
 * once from the base class and puts it on every cell it creates. The top four rows nest group
 * titles using ColSpan and RowSpan. The fifth row carries position numbers from 1 to 1.2.2, one
 * for each of the 12 columns.
 */
namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    using GALRIZO.BestiaPlugin.Utils;
    using System.Collections.Generic;

    /// <summary>
    /// Supplies the page key and the cell list as overrides of PageHeaderCellsGenerator. The only
    /// base member it calls is GetDefaultHeaderFormating.
    /// </summary>
    internal class PageHeaderCellsGenerator_Page01 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Ties this cell list to PageHeader.Page1. The sibling generators in this folder return
        /// Page2 and Page3.
        /// </summary>
        public override PageHeader PageHeader => PageHeader.Page1;

        /// <summary>
        /// Builds a new list on each call from ColIndex/RowIndex positions. A cell with RowSpan n
        /// and RowSpanType.Start is followed by n-1 Span cells in the same column in the rows
        /// beneath it. For example, column 0 starts at row 0 with RowSpan 4 and has Span entries at
        /// rows 1, 2 and 3. Columns covered by a ColSpan get no entry of their own: row 0 lists
        /// only columns 0, 1 and 2, because column 2 spans 10. Changing a span therefore means
        /// adding or removing matching placeholders.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            // Read once and assigned to the Format of every cell below, so all header cells on the
            // page take the formatting the base class returns. Bold, clickable and tooltip
            // settings are given per title instead.
            TableColumnFormatOptions defaultStyle = this.GetDefaultHeaderFormating();
            return new List<PageHeaderCell>()
            {
                new PageHeaderCell { Format = defaultStyle, ColIndex = 0,RowIndex = 0, RowSpan = 4, RowSpanType = TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Wyszczególnienie") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 0, RowSpan = 4, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Dochody ogółem", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 0, ColSpan=10, Title = new PageHeaderCellTitle("z tego:") },

                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 1, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 1, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 1, RowSpan = 3, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Dochody bieżące", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 1, ColSpan = 6
                    , Title = new PageHeaderCellTitle("z tego:") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 1, RowSpan = 3, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("Dochody majątkowe", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 1, ColSpan = 2
                    , Title = new PageHeaderCellTitle("w tym:") },


                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("dochody z tytułu udziału we wpływach z podatku dochodowego od osób fizycznych") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("dochody z tytułu udziału we wpływach z podatku dochodowego od osób prawnych") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 2 , RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("z subwencji ogólnej") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("z tytułu dotacji i środków przeznaczonych na cele bieżące", isBold : true, isClickable : true, refNote: "3"
                    , tooltip : "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy.") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("pozostałe dochody bieżące", isClickable: true, refNote: "4"
                    , tooltip : "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych.") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 2
                    , Title = new PageHeaderCellTitle("w tym:") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 2, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("ze sprzedaży majątku", isBold : true) },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 11, RowIndex = 2, RowSpan = 2, RowSpanType= TableRowSpanType.Start
                    , Title = new PageHeaderCellTitle("z tytułu dotacji oraz środków przeznaczonych na inwestycje") },

                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 3 , Title = new PageHeaderCellTitle("z podatku od nieruchomości") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 3, RowSpanType= TableRowSpanType.Span },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 11, RowIndex = 3, RowSpanType= TableRowSpanType.Span },


                new PageHeaderCell { Format = defaultStyle, ColIndex = 0, RowIndex = 4 , Title = new PageHeaderCellTitle("Lp.") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 1, RowIndex = 4 , Title = new PageHeaderCellTitle("1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 2, RowIndex = 4 , Title = new PageHeaderCellTitle("1.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 3, RowIndex = 4 , Title = new PageHeaderCellTitle("1.1.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 4, RowIndex = 4 , Title = new PageHeaderCellTitle("1.1.2") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 5, RowIndex = 4 , Title = new PageHeaderCellTitle("1.1.3") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 6, RowIndex = 4 , Title = new PageHeaderCellTitle("1.1.4") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 7, RowIndex = 4 , Title = new PageHeaderCellTitle("1.1.5") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 8, RowIndex = 4 , Title = new PageHeaderCellTitle("1.1.5.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 9, RowIndex = 4 , Title = new PageHeaderCellTitle("1.2") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 10, RowIndex = 4 , Title = new PageHeaderCellTitle("1.2.1") },
                new PageHeaderCell { Format = defaultStyle, ColIndex = 11, RowIndex = 4 , Title = new PageHeaderCellTitle("1.2.2") }
            };
        }
    }
}
