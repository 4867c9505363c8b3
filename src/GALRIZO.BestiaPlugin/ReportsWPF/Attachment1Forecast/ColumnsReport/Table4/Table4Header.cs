/*
 * Builds the four caption rows and the numbering row that head the budget outflow table ('Rozchody
 * budżetu') of the forecast attachment, returned as XElements from top to bottom. All cells come
 * from the injected generator and share one format object set to font size 7. The numbering row is
 * produced by HeaderGeneratorHelper.AddLpNumbers from the position list passed in.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table4
{
    public class Table4Header : TableHeader
    {
        public Table4Header(IGeneratorCommonHelper  htmlGenerator) : base(htmlGenerator)  {  }
        /// <summary>
        /// For a caption with no sub-captions, the unnamed count equals the caption rows from its
        /// row down to row 4: 4 in row 1, 3 in row 2, 2 in row 3 and none in row 4. Grouping cells
        /// give colSpan. In row 2, the 6 columns of 'z tego:' split as 'Spłaty...' (1), 'w tym:'
        /// (4) and 'Inne rozchody...' (1).
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            var table4FormatContent                       = TableColumnFormatOptions.GetColumnCenter(true, null);       
                table4FormatContent.FontSize              = 7;      // Tekst zawartości tabeli
            //--- Nagłówek - wiersz 1
            var table4HeaderR1          = htmlGenerator.CreateRow();
            var table4C1                = htmlGenerator.CreateColumn("Wyszczególnienie", table4FormatContent, 4);
            var table4C4                = htmlGenerator.CreateColumn("Rozchody budżetu", table4FormatContent, 4);
                table4C4.Add(htmlGenerator.CreateUpperIndex("x", table4FormatContent));
                
            var table4C8                = htmlGenerator.CreateColumn("z tego:", table4FormatContent, colSpan:6);

            table4HeaderR1.Add(table4C1);
            table4HeaderR1.Add(table4C4);
            table4HeaderR1.Add(table4C8);

            //--- Nagłówek - wiersz 2
            var table4HeaderR2          = htmlGenerator.CreateRow();
            var table4C5                = htmlGenerator.CreateColumn("Spłaty rat kapitałowych kredytów i pożyczek oraz wykup papierów wartościowych", table4FormatContent, 3);
                table4C5.Add(htmlGenerator.CreateUpperIndex("x", table4FormatContent));
            // The four columns are 'łączna kwota...' from row 3 plus the three row-4 captions
            // under its 'z tego:' (1 + 3).
            var table4C7                = htmlGenerator.CreateColumn("w tym:", table4FormatContent, colSpan: 4);   ;
      
            var table4C9                = htmlGenerator.CreateColumn("Inne rozchody niezwiązane ze spłatą długu", table4FormatContent, 3);
      
            table4HeaderR2.Add(table4C5);
            table4HeaderR2.Add(table4C7);
            table4HeaderR2.Add(table4C9);

            //--- Nagłówek - wiersz 3
            var table4HeaderR3          = htmlGenerator.CreateRow();
            var table4C6                = htmlGenerator.CreateColumn("łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy", table4FormatContent, 2);
                table4C6.Add(htmlGenerator.CreateUpperIndex("x", table4FormatContent));
            var table4C8z3              = htmlGenerator.CreateColumn("z tego:", table4FormatContent, colSpan: 3);
      
            table4HeaderR3.Add(table4C6);
            table4HeaderR3.Add(table4C8z3);

            //--- Nagłówek - wiersz 4
            var table4HeaderR4                            = htmlGenerator.CreateRow();
            var table4C10                                 = htmlGenerator.CreateColumn("kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3 ustawy", table4FormatContent);
                table4C10.Add(htmlGenerator.CreateUpperIndex("x", table4FormatContent));
            var table4C11                                 = htmlGenerator.CreateColumn("kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3a ustawy", table4FormatContent);
                table4C11.Add(htmlGenerator.CreateUpperIndex("x", table4FormatContent));
            
            var table4C12                                 = htmlGenerator.CreateColumn("kwota przypadających na dany rok kwot ustawowych wyłączeń innych niż określone w art. 243 ustawy", table4FormatContent);
                // The numbered index is added before the 'x' superscript, so the index comes first
                // after the caption text.
                table4C12.Add(htmlGenerator.CreateIndex(6));
                table4C12.Add(htmlGenerator.CreateUpperIndex("x", table4FormatContent));

            table4HeaderR4.Add(table4C10);
            table4HeaderR4.Add(table4C11);
            table4HeaderR4.Add(table4C12);

            //--- Nagłówek - wiersz 5  
            var table4HeaderR1005       = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, table4FormatContent, columnHeaderPositons);
            // Raised to 8 only after the rows exist, so every cell above was created while the
            // shared object held size 7.
            table4FormatContent.FontSize = 8;

            return new List<XElement>() { table4HeaderR1, table4HeaderR2, table4HeaderR3, table4HeaderR4, table4HeaderR1005 }.ToArray();
        }
    }
}
