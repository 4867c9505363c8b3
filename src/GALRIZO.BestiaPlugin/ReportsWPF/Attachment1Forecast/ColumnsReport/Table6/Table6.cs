/*
 * Builds the header of the debt repayment indicator table ('Wskaźnik spłaty zobowiązań') in the
 * forecast attachment and supplies the symbols for its numbering row. WpfReportColumnConfigTable6
 * creates a Table6Header around the given generator and calls it with its own nine symbols. The
 * header returns three rows: a caption row with 'Wyszczególnienie' and one grouping caption, a row
 * of nine indicator captions, and the numbering row from HeaderGeneratorHelper.AddLpNumbers. All
 * cells share one format object at font size 7.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Generator;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table6
{
    public class Table6Header : TableHeader
    {
        public Table6Header(IGeneratorCommonHelper  htmlGenerator) : base(htmlGenerator)  {  }
        /// <summary>
        /// With only two caption rows, 'Wyszczególnienie' gets an unnamed count of 2, and the
        /// grouping caption covers all nine row-2 captions through colSpan: 9. Adding or removing a
        /// row-2 caption means changing that 9 and the symbol list of WpfReportColumnConfigTable6
        /// together.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            var table6FormatContent = TableColumnFormatOptions.GetColumnCenter(true, null);
            table6FormatContent.FontSize = 7;      // Tekst zawartości tabeli

            //--- Nagłówek - wiersz 1
            var table6HeaderR1          = htmlGenerator.CreateRow();
            var table6C1                = htmlGenerator.CreateColumn("Wyszczególnienie", table6FormatContent, 2);

            var table6C8R1              = htmlGenerator.CreateColumn("Wskaźnik spłaty zobowiązań", table6FormatContent, colSpan: 9);

            table6HeaderR1.Add(table6C1);
            table6HeaderR1.Add(table6C8R1);

            //--- Nagłówek - wiersz 2
            var table6HeaderR2              = htmlGenerator.CreateRow();
            var table6C2                    = htmlGenerator.CreateColumn("Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, bez uwzględnienia zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego i bez uwzględniania ustawowych wyłączeń przypadających na dany rok", table6FormatContent);
                // Every row-2 caption ends with the superscript 'x', added after its text.
                table6C2.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C3                    = htmlGenerator.CreateColumn("Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, bez uwzględnienia zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego, po uwzględnieniu ustawowych wyłączeń przypadających na dany rok", table6FormatContent);
                table6C3.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C4                    = htmlGenerator.CreateColumn("Kwota zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego przypadających do spłaty w danym roku budżetowym, podlegająca doliczeniu zgodnie z art. 244 ustawy", table6FormatContent);
                table6C4.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C5                    = htmlGenerator.CreateColumn("Wskaźnik planowanej łącznej kwoty spłaty zobowiązań, o której mowa w art. 243 ust. 1 ustawy do dochodów, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń przypadających na dany rok", table6FormatContent);
                table6C5.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C6                    = htmlGenerator.CreateColumn("Wskaźnik dochodów bieżących powiększonych o dochody ze sprzedaży majątku oraz pomniejszonych o wydatki bieżące, do dochodów budżetu, ustalony dla danego roku (wskaźnik jednoroczny)", table6FormatContent);
                table6C6.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C7                    = htmlGenerator.CreateColumn("Dopuszczalny wskaźnik spłaty zobowiązań określony w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń", table6FormatContent);
                // The order is index, then the rest of the caption as a fragment, then 'x'.
                // Reordering these Add calls reorders the rendered text.
                table6C7.Add(htmlGenerator.CreateIndex(9));
                table6C7.Add(htmlGenerator.CreateFragment(", obliczony w oparciu o plan 3 kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z 3 poprzednich lat)", table6FormatContent));
                table6C7.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C8                    = htmlGenerator.CreateColumn("Dopuszczalny wskaźnik spłaty zobowiązań określony w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z 3 poprzednich lat)", table6FormatContent);
                table6C8.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C9                    = htmlGenerator.CreateColumn("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy", table6FormatContent);
                table6C9.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));
            var table6C10                   = htmlGenerator.CreateColumn("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy", table6FormatContent);
                table6C10.Add(htmlGenerator.CreateUpperIndex("x", table6FormatContent));

            // Cells are added left to right, C2 through C10. That is nine cells, the same count as
            // the symbols WpfReportColumnConfigTable6 passes in.
            table6HeaderR2.Add(table6C2);
            table6HeaderR2.Add(table6C3);
            table6HeaderR2.Add(table6C4);
            table6HeaderR2.Add(table6C5);
            table6HeaderR2.Add(table6C6);
            table6HeaderR2.Add(table6C7);
            table6HeaderR2.Add(table6C8);
            table6HeaderR2.Add(table6C9);
            table6HeaderR2.Add(table6C10);

            //--- Nagłówek - wiersz 3  
            var table6HeaderR3             =  HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, table6FormatContent, columnHeaderPositons);

            return new List<XElement>() { table6HeaderR1, table6HeaderR2, table6HeaderR3 }.ToArray();
        }
    }

    public class WpfReportColumnConfigTable6 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Nine symbols, equal to the nine indicator captions in row 2. Sub-positions such as
        /// '9.6.1' directly follow their parent.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "9.1", "9.2", "9.3", "9.4", "9.5", "9.6", "9.6.1", "9.7", "9.7.1" };

        /// <summary>
        /// The setter replaces the whole list. Because the captions are fixed, a replacement should
        /// keep nine entries.
        /// </summary>
        public List<string> PositionsSymbol { get => positionsSymbol; set => positionsSymbol = value; }
        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            Table6Header header = new Table6Header(htmlGenerator);
            // The call goes through the ITableHeader interface. It reads the field at call time,
            // so a list assigned through PositionsSymbol is the one used.
            return ((ITableHeader)header).GetTableHeader(positionsSymbol, document);
        }
    }
}
