/*
 * Builds the four-row column header of a forecast table about the use of a surplus and selected
 * expenditure. The config class stores ten position symbols and hands them, with the caller's
 * generator, to a new Table7Header on each request. Table7Header creates every cell through
 * IGeneratorCommonHelper with one centred 7-point options object. It appends CreateIndex elements
 * to some captions, fills the rows in left-to-right order, and ends with a numbering row built
 * from the symbols.
 */
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfReportColumnConfigTable7 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Ten symbols, passed in this order to AddLpNumbers.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "10", "10.1", "11.1", "11.2", "11.3", "11.3.1", "11.3.2", "11.4", "11.5", "11.6" };

        /// <summary>
        /// Returns and replaces the live list used by later GetTableHeader calls on this instance.
        /// </summary>
        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }

        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            return new Table7Header(htmlGenerator).GetTableHeader(positionsSymbol, document);
        }
    }

    public class Table7Header : TableHeader
    {
        public Table7Header(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator) { }


        /// <summary>
        /// Returns row0, row1, row2 and the numbering row in that order; columnHeaderPositons feeds
        /// only the numbering row.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // Shared options for every cell and the numbering row; the font size is set before any
            // cell is created.
            TableColumnFormatOptions options = TableColumnFormatOptions.GetColumnCenter();
             options.FontSize = 7;

            #region row0
            XElement row0 = htmlGenerator.CreateRow();
            XElement wyszczegolnienie = htmlGenerator.CreateColumn("Wyszczególnienie", options, 3);
            XElement przeznaczeniePrognozowanej = htmlGenerator.CreateColumn("Przeznaczenie prognozowanej nadwyżki budżetowej", options, 3);
            // CreateIndex(10) is appended after the caption text within the same cell element.
            przeznaczeniePrognozowanej.Add(htmlGenerator.CreateIndex(10));
            // In this table the "w tym na:" cell sits in the top row, directly after the caption
            // it follows.
            XElement wTym = htmlGenerator.CreateColumn("w tym na:", options);
            // The group title is created with 0 and 8, like the wide titles of the sibling tables.
            XElement informacje = htmlGenerator.CreateColumn("Informacje uzupełniające o wybranych rodzajach wydatków budżetowych", options, 0, 8);
            row0.Add(wyszczegolnienie);
            row0.Add(przeznaczeniePrognozowanej);
            row0.Add(wTym);
            row0.Add(informacje);


            #endregion


            #region row1
            XElement row1 = htmlGenerator.CreateRow();
            XElement spłaty = htmlGenerator.CreateColumn("Spłaty kredytów, pożyczek i wykup papierów wartościowych", options, 2);
            XElement wydatkiBieżące = htmlGenerator.CreateColumn("Wydatki bieżące na wynagrodzenia i składki od nich naliczane", options, 2);
            XElement wydatkiZwiazaneZFunkcjonowaniem = htmlGenerator.CreateColumn("Wydatki związane z funkcjonowaniem organów jednostki samorządu terytorialnego", options, 2);
            wydatkiZwiazaneZFunkcjonowaniem.Add(htmlGenerator.CreateIndex(11));
            XElement wydatkiObjete = htmlGenerator.CreateColumn("Wydatki objęte limitem, o którym mowa w art. 226 ust. 3 pkt 4 ustawy", options, 2);
            // "z tego:" is created with 0 and 2 and is added just before the two investment cells.
            XElement ztego = htmlGenerator.CreateColumn("z tego:", options, 0, 2);
            XElement wydatkiInwestycyjne = htmlGenerator.CreateColumn("Wydatki inwestycyjne kontynuowane", options, 2);
            wydatkiInwestycyjne.Add(htmlGenerator.CreateIndex(12));
            XElement nowe = htmlGenerator.CreateColumn("Nowe wydatki inwestycyjne", options, 2);
            nowe.Add(htmlGenerator.CreateIndex(13));
            XElement wydatki = htmlGenerator.CreateColumn("Wydatki majątkowe w formie dotacji", options, 2);
            row1.Add(spłaty);
            row1.Add(wydatkiBieżące);
            row1.Add(wydatkiZwiazaneZFunkcjonowaniem);
            row1.Add(wydatkiObjete);
            row1.Add(ztego);
            row1.Add(wydatkiInwestycyjne);
            row1.Add(nowe);
            row1.Add(wydatki);



            #endregion

            #region row2
            // The third text row holds only two cells, added left to right.
            XElement row2 = htmlGenerator.CreateRow();
            XElement bieżące = htmlGenerator.CreateColumn("bieżące", options);
            XElement majatkowe = htmlGenerator.CreateColumn("majątkowe", options);

            row2.Add(bieżące);
            row2.Add(majatkowe);



            #endregion

            #region lp row
            XElement lpRow = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, options, columnHeaderPositons);
            #endregion

            // The array order is the top-to-bottom order of the header rows.
            return new List<XElement>()
            {
                row0,
                row1,
                row2,
                lpRow

            }.ToArray();
        }
    }
}
