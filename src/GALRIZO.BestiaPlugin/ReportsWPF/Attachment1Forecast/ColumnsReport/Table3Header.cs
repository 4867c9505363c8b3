/*
 * Produces the four-row column header of a budget table whose cells carry extra marker elements.
 * The config class stores ten position symbols and forwards them, with the caller's generator, to
 * a new Table3Header. Table3Header creates every cell through IGeneratorCommonHelper with one
 * centred options object set to 7-point text. It appends CreateUpperIndex or CreateIndex elements
 * to many cells after their caption, then closes with a numbering row built from the symbols.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfReportColumnConfigTable3 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Ten symbols, passed in this order to AddLpNumbers.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "3", "4", "4.1", "4.1.1", "4.2", "4.2.1", "4.3", "4.3.1", "4.4", "4.4.1"};

        /// <summary>
        /// Exposes the live list. A list assigned here is what every later GetTableHeader call on
        /// this instance hands to the numbering row.
        /// </summary>
        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }

        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            return new Table3Header(htmlGenerator).GetTableHeader(positionsSymbol, document);
        }
    }

    public class Table3Header : TableHeader
    {
        public Table3Header(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator) { }

        /// <summary>
        /// Returns row0, row1, row2 and the numbering row in that order; only the numbering row
        /// depends on columnHeaderPositons.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // The same options object goes to every CreateColumn, CreateUpperIndex and
            // AddLpNumbers call below, so the 7-point size is set before the first of them.
            TableColumnFormatOptions options = TableColumnFormatOptions.GetColumnCenter();
            options.FontSize = 7;

            #region row0
            XElement row0 = htmlGenerator.CreateRow();
            XElement wyszczegolnienie = htmlGenerator.CreateColumn("Wyszczególnienie", options, 3);
            XElement wynikBudzetu = htmlGenerator.CreateColumn("Wynik budżetu", options, 3);
            // XElement.Add appends, so the marker follows the caption inside the same cell
            // element; the same pattern repeats for most cells below.
            wynikBudzetu.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement przychodyBudżetu = htmlGenerator.CreateColumn("Przychody budżetu", options, 3);
            przychodyBudżetu.Add(htmlGenerator.CreateUpperIndex("x", options));

            // The group title is created with 0 and 8, the same shape used for wide group titles
            // in the sibling tables.
            XElement ztego = htmlGenerator.CreateColumn("z tego:", options, 0, 8);
            row0.Add(wyszczegolnienie);
            row0.Add(wynikBudzetu);
            row0.Add(przychodyBudżetu);
            row0.Add(ztego);


            #endregion


            #region row1
            XElement row1 = htmlGenerator.CreateRow();
            XElement nadwyżkaBudżetowa = htmlGenerator.CreateColumn("Nadwyżka budżetowa z lat ubiegłych", options, 2);
            nadwyżkaBudżetowa.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement wTym = htmlGenerator.CreateColumn("w tym:", options);
            XElement wolneŚrodki = htmlGenerator.CreateColumn("Wolne środki, o których mowa w art. 217 ust.2 pkt 6 ustawy", options, 2);
            wolneŚrodki.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement wTym2 = htmlGenerator.CreateColumn("w tym:", options);
            XElement kredytyPozyczki = htmlGenerator.CreateColumn("Kredyty, pożyczki, emisja papierów wartościowych", options, 2);
            kredytyPozyczki.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement wTym3 = htmlGenerator.CreateColumn("w tym:", options);
            XElement innePrzychody = htmlGenerator.CreateColumn("Inne przychody niezwiązane z zaciągnięciem długu", options, 2);
            // Two elements are appended in order: first the CreateIndex(5) element, then the "x"
            // marker. That is the order in which they follow the caption.
            innePrzychody.Add(htmlGenerator.CreateIndex(5));
            innePrzychody.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement wTym4 = htmlGenerator.CreateColumn("w tym:", options);



            // Add order is the left-to-right order of the row; each caption is followed directly
            // by its "w tym:" cell.
            row1.Add(nadwyżkaBudżetowa);
            row1.Add(wTym);
            row1.Add(wolneŚrodki);
            row1.Add(wTym2);
            row1.Add(kredytyPozyczki);
            row1.Add(wTym3);
            row1.Add(innePrzychody);
            row1.Add(wTym4);




            #endregion

            #region row2
            XElement row2 = htmlGenerator.CreateRow();
            // The four cells in this row share caption and marker, but each is built as its own
            // XElement with its own marker, so a change to one does not alter the others.
            XElement naPokrycieDeficytu = htmlGenerator.CreateColumn("na pokrycie deficytu budżetu", options);
            naPokrycieDeficytu.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement naPokrycieDeficytu2 = htmlGenerator.CreateColumn("na pokrycie deficytu budżetu", options);
            naPokrycieDeficytu2.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement naPokrycieDeficytu3 = htmlGenerator.CreateColumn("na pokrycie deficytu budżetu", options);
            naPokrycieDeficytu3.Add(htmlGenerator.CreateUpperIndex("x", options));
            XElement naPokrycieDeficytu4 = htmlGenerator.CreateColumn("na pokrycie deficytu budżetu", options);
            naPokrycieDeficytu4.Add(htmlGenerator.CreateUpperIndex("x", options));

            row2.Add(naPokrycieDeficytu);
            row2.Add(naPokrycieDeficytu2);
            row2.Add(naPokrycieDeficytu3);
            row2.Add(naPokrycieDeficytu4);



            #endregion

            #region lp row
            // Numbering row built by the shared helper from the symbol list, with the same options
            // instance as the cells.
            XElement lpRow = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, options, columnHeaderPositons);
            #endregion

            options.FontSize = 8;
            // The array order (row0, row1, row2, numbering row) is the top-to-bottom order of the
            // header.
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
