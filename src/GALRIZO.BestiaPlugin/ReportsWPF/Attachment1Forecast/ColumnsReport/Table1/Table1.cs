/*
 * Builds the five header rows of the revenue table and pairs them with the position symbols that
 * number its columns. WpfReportColumnConfigTable1 holds the symbol list. On each GetTableHeader
 * call it creates a Table1Header and passes the list in. Table1Header builds rows 1 to 4 from
 * nested title cells, where each group cell's width equals the count of symbol columns beneath it.
 * Row 5 is left to HeaderGeneratorHelper.AddLpNumbers, which receives the symbol list.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table1
{
    /// <summary>
    /// Header for table 1, revenues, five rows deep. The row spans and width values have to add up
    /// to the same column grid.
    /// </summary>
    public class Table1Header : TableHeader
    {
        public Table1Header(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator) { }
        /// <summary>
        /// The document argument is not read here, so only the symbol list shapes the output,
        /// through the last row.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // The same format object is passed to every cell. FontSize 7 is set on it before any
            // cell or the numbers row is created.
            var table1FormatContent = TableColumnFormatOptions.GetColumnCenter(true, null);
            table1FormatContent.FontSize = 7;      // Tekst zawartości tabeli
            //--- Nagłówek - wiersz 1
            var table1HeaderR1 = htmlGenerator.CreateRow();
            // The third argument is 4 here, 3 for the row 2 groups, 2 for the row 3 titles, and
            // left out for the single row 4 cell. Counted from each cell's own row, each title
            // ends at row 4, just above the numbers row.
            var table1C1 = htmlGenerator.CreateColumn("Wyszczególnienie", table1FormatContent, 4);

            var table1C4 = htmlGenerator.CreateColumn("Dochody ogółem", table1FormatContent, 4);
                // The superscript "x" is added after the title text, inside the same cell.
                table1C4.Add(htmlGenerator.CreateUpperIndex("x", table1FormatContent));

            // Covers the ten columns after the total, symbols 1.1 through 1.2.2.
            var table1C5 = htmlGenerator.CreateColumn("z tego:", table1FormatContent, colSpan: 10);

            // Cells go in left to right, and that order has to match the symbol order because the
            // numbers row follows the symbol list.
            table1HeaderR1.Add(table1C1);
            table1HeaderR1.Add(table1C4);
            table1HeaderR1.Add(table1C5);

            //--- Nagłówek - wiersz 2
            var table1HeaderR2          = htmlGenerator.CreateRow();
            var table1C6                = htmlGenerator.CreateColumn("Dochody bieżące", table1FormatContent, 3);
                table1C6.Add(htmlGenerator.CreateUpperIndex("x", table1FormatContent));

            var table1C7                = htmlGenerator.CreateColumn("w tym:", table1FormatContent, colSpan: 6);

            var table1C8                = htmlGenerator.CreateColumn("Dochody majątkowe", table1FormatContent, 3);
                table1C8.Add(htmlGenerator.CreateUpperIndex("x", table1FormatContent));

            // Two columns come under capital revenues: 1.2.1 and 1.2.2.
            var table1C9                = htmlGenerator.CreateColumn("w tym:", table1FormatContent, colSpan: 2);
            

            table1HeaderR2.Add(table1C6);
            table1HeaderR2.Add(table1C7);
            table1HeaderR2.Add(table1C8);
            table1HeaderR2.Add(table1C9);

            
            //--- Nagłówek - wiersz 3
            var table1HeaderR3          = htmlGenerator.CreateRow();
            var table1C10               = htmlGenerator.CreateColumn("dochody z tytułu udziału we wpływach z podatku dochodowego od osób fizycznych", table1FormatContent, 2);
            var table1C11               = htmlGenerator.CreateColumn("dochody z tytułu udziału we wpływach z podatku dochodowego od osób prawnych", table1FormatContent, 2);
            
            var table1C12               = htmlGenerator.CreateColumn("podatki i opłaty", table1FormatContent, 2);
                // Footnote 2 is attached to the taxes-and-fees column. This cell has no "x"
                // marker.
                table1C12.Add(htmlGenerator.CreateIndex(2));

            // Width 0 for this "w tym:" cell. It stands above the single property-tax column in
            // row 4.
            var table1C13               = htmlGenerator.CreateColumn("w tym:", table1FormatContent, colSpan: 0);

            // This cell and the next are 1.1.4 and 1.1.5, which close the current group. The last
            // two cells of the row fall under capital revenues.
            var table1C14               = htmlGenerator.CreateColumn("z subwencji ogólnej", table1FormatContent, 2);

            var table1C15               = htmlGenerator.CreateColumn("z tytułu dotacji i środków przeznaczonych na cele bieżące", table1FormatContent, 2);

            var table1C16               = htmlGenerator.CreateColumn("ze sprzedaży majątku", table1FormatContent, 2);
                table1C16.Add(htmlGenerator.CreateUpperIndex("x", table1FormatContent));

            var table1C17               = htmlGenerator.CreateColumn("z tytułu dotacji oraz środków przeznaczonych na inwestycje", table1FormatContent, 2);

            table1HeaderR3.Add(table1C10);
            table1HeaderR3.Add(table1C11);
            table1HeaderR3.Add(table1C12);
            table1HeaderR3.Add(table1C13);
            table1HeaderR3.Add(table1C14);
            table1HeaderR3.Add(table1C15);
            table1HeaderR3.Add(table1C16);
            table1HeaderR3.Add(table1C17);

            //--- Nagłówek - wiersz 4
            var table1HeaderR4          = htmlGenerator.CreateRow();
            // This is the only cell in row 4, the property-tax column, symbol 1.1.3.1.
            var table1C18               = htmlGenerator.CreateColumn("z podatku od nieruchomości", table1FormatContent);
            table1HeaderR4.Add(table1C18);
            
            //--- Nagłówek - wiersz 5  
            var table1HeaderR5          = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, table1FormatContent, columnHeaderPositons);
            // This is set after row 5 is built, so no header cell gets size 8. Only later use of
            // this same format object would see it.
            table1FormatContent.FontSize = 8;

            // Rows are returned top to bottom, and the numbers row must stay last.
            return new List<XElement>() {table1HeaderR1, table1HeaderR2, table1HeaderR3, table1HeaderR4, table1HeaderR5 }.ToArray();
        }    
    }

    /// <summary>
    /// Supplies both the symbol list and the header builder for table 1, and these two must agree
    /// on eleven columns.
    /// </summary>
    public class WpfReportColumnConfigTable1 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// There are eleven symbols, one numbered column each, in the left-to-right order of the
        /// header cells. Reordering them moves the numbers under different titles.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() {"1",  
                                                                    "1.1", 
                                                                    "1.1.1", 
                                                                    "1.1.2", 
                                                                    "1.1.3", 
                                                                    "1.1.3.1", 
                                                                    "1.1.4", 
                                                                    "1.1.5", 
                                                                    "1.2", 
                                                                    "1.2.1", 
                                                                    "1.2.2" };
        /// <summary>
        /// The setter replaces the whole list, and GetTableHeader reads the field. A new list
        /// therefore sets the numbers row, but it still has to fit the widths fixed in
        /// Table1Header, which allow ten columns after the total.
        /// </summary>
        public List<string> PositionsSymbol { get => positionsSymbol; set => positionsSymbol = value; }
        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            // A new Table1Header wraps whichever generator the caller passes in.
            var header = new Table1Header(htmlGenerator);
            return header.GetTableHeader(positionsSymbol, document);
        }
    }
}
