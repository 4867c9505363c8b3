/*
 * Builds the column header of a table on programmes financed with funds under the cited article.
 * It has four text rows plus a numbering row, one text row more than most sibling tables. The
 * config class stores nine position symbols and passes them, with the caller's generator, to a new
 * Table8Header. Table8Header creates each cell through IGeneratorCommonHelper with one centred
 * 7-point options object and adds cells to each row from left to right. It returns the rows top to
 * bottom, ending with the numbering row built from the symbols.
 */
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfReportColumnConfigTable8 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Nine symbols, passed in this order to AddLpNumbers.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "12.1", "12.1.1", "12.1.1.1", "12.2", "12.2.1", "12.2.1.1", "12.3", "12.3.1", "12.3.2" };

        /// <summary>
        /// Live list, not a copy: assigning or mutating it changes what later GetTableHeader calls
        /// on this instance use.
        /// </summary>
        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }

        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            return new Table8Header(htmlGenerator).GetTableHeader(positionsSymbol, document);
        }
    }

    public class Table8Header : TableHeader
    {
        public Table8Header(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator) { }

        /// <summary>
        /// Returns row0, row1, row2, row3 and the numbering row in that order.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // One options instance set to 7-point before any cell is created, then shared by every
            // cell and the numbering row.
            TableColumnFormatOptions options = TableColumnFormatOptions.GetColumnCenter();
            options.FontSize = 7;

            #region row0
            XElement row0 = htmlGenerator.CreateRow();
            // Created with 4, not 3 as in the sibling tables, matching the four text rows this
            // table builds.
            XElement wyszczegolnienie = htmlGenerator.CreateColumn("Wyszczególnienie", options, 4);
            // Wide group title created with 0 and 9.
            XElement space = htmlGenerator.CreateColumn("Finansowanie programów, projektów lub zadań realizowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", options, 0, 9);
            row0.Add(wyszczegolnienie);

            row0.Add(space);
            #endregion


            #region row1
            XElement row1 = htmlGenerator.CreateRow();
            // The "w tym:" cells after the two income captions are created with 0 and 2. The one
            // after the current-expenditure caption has no numeric arguments, so the two kinds
            // differ in shape.
            XElement dochodyBieżące = htmlGenerator.CreateColumn("Dochody bieżące  na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", options, 3);
            XElement wTym = htmlGenerator.CreateColumn("w tym:", options, 0, 2);
            XElement dochodyMajatkowe = htmlGenerator.CreateColumn(" Dochody majątkowe  na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", options, 3);
            XElement wTym2 = htmlGenerator.CreateColumn("w tym:", options, 0, 2);
            XElement wydatkiBieżące = htmlGenerator.CreateColumn(" Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy",
                options, 3);
            XElement wTym3 = htmlGenerator.CreateColumn("w tym:", options);
            XElement wydatkiBiezace = htmlGenerator.CreateColumn(" Wydatki bieżące na realizację programu, projektu lub zadania wynikające wyłącznie z zawartych umów z podmiotem dysponującym środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy",
                options, 3);

            row1.Add(dochodyBieżące);
            row1.Add(wTym);
            row1.Add(dochodyMajatkowe);
            row1.Add(wTym2);
            row1.Add(wydatkiBieżące);
            row1.Add(wTym3);
            row1.Add(wydatkiBiezace);
            #endregion


            #region row2
            // The third text row; each "w tym:" here sits right after the caption it follows.
            XElement row2 = htmlGenerator.CreateRow();
            XElement srodkiOkreslone = htmlGenerator.CreateColumn("środki określone w art. 5 ust. 1 pkt 2 ustawy", options, 2);
            XElement wTym4 = htmlGenerator.CreateColumn("w tym:", options);
            XElement srodkiOkreslone2 = htmlGenerator.CreateColumn("środki określone w art. 5 ust. 1 pkt 2 ustawy", options, 2);
            XElement wTym5 = htmlGenerator.CreateColumn("w tym:", options);
            XElement srodkiOkreslone3 = htmlGenerator.CreateColumn("finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", options, 2);



            row2.Add(srodkiOkreslone);
            row2.Add(wTym4);
            row2.Add(srodkiOkreslone2);
            row2.Add(wTym5);
            row2.Add(srodkiOkreslone3);

            #endregion

            #region row3
            // The fourth text row, only present in this table among these files. Both cells carry
            // nearly the same caption, and only the first gets the CreateIndex(14) element
            // appended.
            XElement row3 = htmlGenerator.CreateRow();
            XElement srodkiOkreslone4 = htmlGenerator.CreateColumn("środki określone w art. 5 ust. 1 pkt 2 ustawy wynikające wyłącznie z  zawartych umów na realizację programu, projektu lub zadania", options);
            srodkiOkreslone4.Add(htmlGenerator.CreateIndex(14));
            XElement srodkiOkreslone5 = htmlGenerator.CreateColumn("środki określone w art. 5 ust. 1 pkt 2 ustawy wynikające wyłącznie z zawartych umów na realizację programu, projektu lub zadania", options);

            row3.Add(srodkiOkreslone4);
            row3.Add(srodkiOkreslone5);




            #endregion

            #region lp row
            // Numbering row from the shared helper, built with the same options and the symbol
            // list.
            XElement lpRow = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, options, columnHeaderPositons);
            #endregion

            // Five rows, in the top-to-bottom order of the header.
            return new List<XElement>()
            {
                row0,
                row1,
                row2,
                row3,
                lpRow

            }.ToArray();
        }
    }
}
