/*
 * Builds the two caption rows and the numbering row for the table of debt amounts and the
 * current-expenditure balance ('Relacja zrównoważenia...') in the forecast attachment. Cells come
 * from the injected generator and share one format object at font size 7. The numbering row comes
 * from HeaderGeneratorHelper.AddLpNumbers using the caller's position list.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table5
{
    public class Table5Header : TableHeader
    {
        public Table5Header(IGeneratorCommonHelper  htmlGenerator) : base(htmlGenerator)  {  }
        /// <summary>
        /// There are only two caption rows. The three standalone captions in row 1 therefore carry
        /// an unnamed count of 2, and 'Relacja zrównoważenia...' spans the two row-2 captions below
        /// it.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            var table5FormatContent                       = TableColumnFormatOptions.GetColumnCenter(true, null);       
            table5FormatContent.FontSize                  = 7;      // Tekst zawartości tabeli
            //--- Nagłówek - wiersz 1
            var table5HeaderR1          = htmlGenerator.CreateRow();
            var table5C1                = htmlGenerator.CreateColumn("Wyszczególnienie", table5FormatContent, 2);

            var table5C2                = htmlGenerator.CreateColumn("Kwota długu", table5FormatContent, 2);
                table5C2.Add(htmlGenerator.CreateUpperIndex("x", table5FormatContent));
                
            var table5C3                = htmlGenerator.CreateColumn("Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych jednostkach zaliczanych do sektora finansów publicznych", table5FormatContent, 2);
            var table5C7                = htmlGenerator.CreateColumn("Relacja zrównoważenia wydatków bieżących, o której mowa w art. 242 ustawy", table5FormatContent, colSpan:2);;

            table5HeaderR1.Add(table5C1);
            table5HeaderR1.Add(table5C2);
            table5HeaderR1.Add(table5C3);
            table5HeaderR1.Add(table5C7);

            //--- Nagłówek - wiersz 2
            var table5HeaderR2          = htmlGenerator.CreateRow();
            var table5C8                = htmlGenerator.CreateColumn("Różnica między dochodami bieżącymi a wydatkami bieżącymi", table5FormatContent);
            // The order of the Add calls is the reading order: text, index, ' a wydatkami
            // bieżącymi, pomniejszonymi', index, ' o wydatki'. The fragments keep their leading
            // spaces so the words do not run together.
            var table5C9                = htmlGenerator.CreateColumn("Różnica między dochodami bieżącymi, skorygowanymi o środki", table5FormatContent);
                table5C9.Add(htmlGenerator.CreateIndex(7));
                table5C9.Add(htmlGenerator.CreateFragment(" a wydatkami bieżącymi, pomniejszonymi", table5FormatContent));
                table5C9.Add(htmlGenerator.CreateIndex(8));
                table5C9.Add(htmlGenerator.CreateFragment(" o wydatki", table5FormatContent));

            table5HeaderR2.Add(table5C8);
            table5HeaderR2.Add(table5C9);
            
            //--- Nagłówek - wiersz 3  
            var table5HeaderR3             =  HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, table5FormatContent, columnHeaderPositons);

            return new List<XElement>() { table5HeaderR1, table5HeaderR2, table5HeaderR3 }.ToArray();
        }
    }
}
