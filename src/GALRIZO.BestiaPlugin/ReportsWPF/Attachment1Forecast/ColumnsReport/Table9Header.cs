/*
 * Builds the four-row column header of a table on capital expenditure, national contribution and
 * debt revenue linked to programme agreements. The config class keeps nine position symbols and,
 * when asked, forwards them with the caller's generator to a new Table9Header. Table9Header
 * creates each cell through IGeneratorCommonHelper with one centred 7-point options object and
 * fills three text rows in left-to-right order. It appends a CreateIndex element to one caption
 * and finishes with a numbering row derived from the symbols.
 */
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class WpfReportColumnConfigTable9 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Nine symbols, passed in this order to AddLpNumbers.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "12.4", "12.4.1", "12.4.2", "12.5", "12.5.1", "12.6", "12.6.1", "12.7", "12.7.1" };

        /// <summary>
        /// Returns and replaces the live list; later GetTableHeader calls on this instance use
        /// whatever list it holds then.
        /// </summary>
        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }

        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            return new Table9Header(htmlGenerator).GetTableHeader(positionsSymbol, document);
        }
    }

    public class Table9Header : TableHeader
    {
        public Table9Header(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator) { }

        /// <summary>
        /// Returns row0, row1, row2 and the numbering row in that order; columnHeaderPositons is
        /// used only for the numbering row.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // The shared options object is set to 7-point before any cell is created, so every
            // cell and the numbering row receive that size.
            TableColumnFormatOptions options = TableColumnFormatOptions.GetColumnCenter();
            options.FontSize = 7;

            #region row0
            XElement row0 = htmlGenerator.CreateRow();
            XElement wyszczegolnienie = htmlGenerator.CreateColumn("Wyszczególnienie", options, 3);
            // Blank-caption group cell created with 0 and 9 beside the leading cell.
            XElement space = htmlGenerator.CreateColumn(" ", options, 0, 9);
            row0.Add(wyszczegolnienie);
            row0.Add(space);
            #endregion


            #region row1
            // Add order below is the left-to-right order of the row. Four "w tym:" cells each
            // follow the caption they belong to, except after the second capital-expenditure
            // caption.
            XElement row1 = htmlGenerator.CreateRow();
            XElement wydatkiMajatkowe = htmlGenerator.CreateColumn(" Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", 
                options, 2);
            XElement wTym = htmlGenerator.CreateColumn("w tym:", options);
            XElement wydatkiMajatkoweNaRealizacje = htmlGenerator.CreateColumn(" Wydatki majątkowe na realizację programu, projektu lub zadania wynikające wyłącznie z zawartych umów z podmiotem dysponującym środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy",
                options, 2);
            XElement wydatki = htmlGenerator.CreateColumn("Wydatki na wkład krajowy w związku z umową na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy bez względu na stopień finansowania tymi środkami ", 
                options, 2);
            XElement wTym2 = htmlGenerator.CreateColumn("w tym:", options);
            XElement wydatkiNaWkład = htmlGenerator.CreateColumn(" Wydatki na wkład krajowy w związku z zawartą po dniu 1 stycznia 2013 r. umową na realizację programu, projektu lub zadania finansowanego w co najmniej 60% środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy",
               options, 2);
            // CreateIndex(15) is appended after the caption inside the same cell element.
            wydatkiNaWkład.Add(htmlGenerator.CreateIndex(15));
            XElement wTym3 = htmlGenerator.CreateColumn("w tym:", options);
            XElement przychody = htmlGenerator.CreateColumn(" Przychody z tytułu kredytów, pożyczek, emisji papierów wartościowych powstające w związku z umową na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy bez względu na stopień finansowania tymi środkami ",
                options, 2);
            XElement wTym4 = htmlGenerator.CreateColumn("w tym:", options);
            row1.Add(wydatkiMajatkowe);
            row1.Add(wTym);
            row1.Add(wydatkiMajatkoweNaRealizacje);
            row1.Add(wydatki);
            row1.Add(wTym2);
            row1.Add(wydatkiNaWkład);
            row1.Add(wTym3);
            row1.Add(przychody);
            row1.Add(wTym4);




            #endregion

            #region row2
            // The third text row: the last three cells repeat one caption but are built as
            // separate XElements.
            XElement row2 = htmlGenerator.CreateRow();
            XElement finansowane = htmlGenerator.CreateColumn("finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", options);
            XElement zawartaUmowa = htmlGenerator.CreateColumn("w związku z już zawartą umową na realizację programu, projektu lub zadania", options);
            XElement zawartaUmowa2 = htmlGenerator.CreateColumn("w związku z już zawartą umową na realizację programu, projektu lub zadania", options);
            XElement zawartaUmowa3 = htmlGenerator.CreateColumn("w związku z już zawartą umową na realizację programu, projektu lub zadania", options);

            row2.Add(finansowane);
            row2.Add(zawartaUmowa);
            row2.Add(zawartaUmowa2);
            row2.Add(zawartaUmowa3);



            #endregion

            #region lp row
            // Numbering row built by the shared helper from the symbol list with the same options.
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
