/*
 * Builds the header of the expenditure table ('Wydatki ogółem') of the forecast attachment as
 * XElements. It also supplies the position symbols that the header's numbering row is built from.
 * WpfReportColumnConfigTable2 is the entry point: its GetTableHeader wraps the given generator in
 * a new Table2Header and passes in its own symbol list. Table2Header stacks five rows of nested
 * captions and then the numbering row from HeaderGeneratorHelper.AddLpNumbers. Every cell in all
 * six rows shares one format object set to font size 7.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table2
{
    class Table2Header : TableHeader
    {
        public Table2Header(IGeneratorCommonHelper  htmlGenerator) : base(htmlGenerator)  {  }
        /// <summary>
        /// Returns six rows, top to bottom. For a caption with no sub-captions, the unnamed number
        /// after the format equals the count of caption rows from its own row down to row 5. That
        /// gives 5 in row 1, 4 in row 2, 3 in row 3 and 2 in row 4; the row-5 leaves pass none.
        /// Grouping captions use colSpan instead. Changing one caption's width means adjusting the
        /// spans of the captions above it so the rows still line up.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // A single format instance is created and then mutated, and this same object is handed
            // to every cell below and to the numbering row.
            var table2FormatContent                       = TableColumnFormatOptions.GetColumnCenter(true, null);       
                table2FormatContent.FontSize              = 7;      // Tekst zawartości tabeli
            //--- Nagłówek - wiersz 1
            var table2HeaderR1      = htmlGenerator.CreateRow();
            var table2C1            = htmlGenerator.CreateColumn("Wyszczególnienie", table2FormatContent, 5);

            var table2C4            = htmlGenerator.CreateColumn("Wydatki ogółem", table2FormatContent, 5);
                // The superscript 'x' is added after the caption text, so it renders at the end of
                // the cell.
                table2C4.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));
            
            // Its 9 columns are divided in row 2 as 'Wydatki bieżące' (1), 'w tym:' (7) and
            // 'Wydatki majątkowe' (1).
            var table2C5            = htmlGenerator.CreateColumn("z tego:", table2FormatContent, colSpan: 9);
            table2HeaderR1.Add(table2C1);
            table2HeaderR1.Add(table2C4);
            table2HeaderR1.Add(table2C5);

            //--- Nagłówek - wiersz 2
            var table2HeaderR2          = htmlGenerator.CreateRow();
            var table2C6                = htmlGenerator.CreateColumn("Wydatki bieżące", table2FormatContent, 4);
                table2C6.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));
            var table2C7                = htmlGenerator.CreateColumn("w tym:", table2FormatContent, colSpan: 7);;
            

            var table2C8                = htmlGenerator.CreateColumn("Wydatki majątkowe", table2FormatContent, 4);
                table2C8.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));
            
            table2HeaderR2.Add(table2C6);
            table2HeaderR2.Add(table2C7);
            table2HeaderR2.Add(table2C8);

            //--- Nagłówek - wiersz 3
            var table2HeaderR3          = htmlGenerator.CreateRow();
            var table2C9                = htmlGenerator.CreateColumn("z tytułu poręczeń i gwarancji", table2FormatContent, 3);
                table2C9.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));

            var table2C10               = htmlGenerator.CreateColumn("w tym:", table2FormatContent, colSpan: 0);
            
            var table2C11               = htmlGenerator.CreateColumn("na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przekształconego na zasadach określonych w przepisach o działalności leczniczej, w wysokości w jakiej nie podlegają sfinansowaniu dotacją z budżetu państwa", table2FormatContent, 3);
                table2C11.Add(htmlGenerator.CreateIndex(4));
            var table2C12               = htmlGenerator.CreateColumn("wydatki na obsługę długu", table2FormatContent, 3);
                table2C12.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));

            // These three columns are 'odsetki i dyskonto...' from row 4 plus the two row-5
            // captions under the next 'w tym:' (1 + 2).
            var table2C13               = htmlGenerator.CreateColumn("w tym:", table2FormatContent, colSpan: 3);

            table2HeaderR3.Add(table2C9);
            table2HeaderR3.Add(table2C10);
            table2HeaderR3.Add(table2C11);
            table2HeaderR3.Add(table2C12);
            table2HeaderR3.Add(table2C13);

            //--- Nagłówek - wiersz 4
            var table2HeaderR4          = htmlGenerator.CreateRow();
            var table2C14               = htmlGenerator.CreateColumn("gwarancje i poręczenia podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy", table2FormatContent, 2);
               table2C14.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));
            var table2C15               = htmlGenerator.CreateColumn("odsetki i dyskonto określone w art. 243 ust. 1 ustawy", table2FormatContent, 2);
               table2C15.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));
            
            // Spans the two row-5 captions, which sit in the last caption row and therefore carry
            // no count argument.
            var table2C16               = htmlGenerator.CreateColumn("w tym:", table2FormatContent, colSpan: 2);

            table2HeaderR4.Add(table2C14);
            table2HeaderR4.Add(table2C15);
            table2HeaderR4.Add(table2C16);

            //--- Nagłówek - wiersz 5
            var table2HeaderR5          = htmlGenerator.CreateRow();
            var table2C17               = htmlGenerator.CreateColumn("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, w terminie nie dłuższym niż 90 dni po zakończeniu programu, projektu lub zadania i otrzymaniu refundacji z tych środków (bez odsetek i dyskonta od zobowiązań na wkład krajowy)", table2FormatContent);
                table2C17.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));
            var table2C18               = htmlGenerator.CreateColumn("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, z tytułu zobowiązań zaciągniętych na wkład krajowy", table2FormatContent);
                table2C18.Add(htmlGenerator.CreateUpperIndex("x", table2FormatContent));

            table2HeaderR5.Add(table2C17);
            table2HeaderR5.Add(table2C18);
            
            //--- Nagłówek - wiersz 6  
            var table2HeaderR6      = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, table2FormatContent, columnHeaderPositons);
            // Size 8 is set only after all six rows are built, so every header cell was created
            // while the shared format held size 7.
            table2FormatContent.FontSize = 8;

            return new List<XElement>() { table2HeaderR1, table2HeaderR2, table2HeaderR3, table2HeaderR4, table2HeaderR5, table2HeaderR6 }.ToArray();
        }
    }

    public class WpfReportColumnConfigTable2 : IWpfColumsReportHeaderConfiguration
    {
        private List<string> positionsSymbol = new List<string>() { "2",
                                                                    "2.1",
                                                                    "2.1.1",
                                                                    "2.1.1.1",
                                                                    "2.1.2",
                                                                    "2.1.3",
                                                                    "2.1.3.1",
                                                                    "2.1.3.1.1",
                                                                    "2.1.3.1.2",
                                                                    "2.2" };

        /// <summary>
        /// The setter replaces the whole list. The captions are fixed, so a replacement should keep
        /// one entry per data column.
        /// </summary>
        public List<string> PositionsSymbol { get => positionsSymbol; set => positionsSymbol = value; }
        /// <summary>
        /// A new Table2Header is created on each call, and nothing is kept between calls.
        /// </summary>
        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            var header = new Table2Header(htmlGenerator);
            return header.GetTableHeader(positionsSymbol, document);
        }
    }
}
