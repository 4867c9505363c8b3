/*
 * Builds the column header of one forecast table as four XElement rows. The config class keeps the
 * position symbols for the columns. When asked for the header, it constructs a Table10Header with
 * the caller's generator and passes the symbols on. Table10Header creates every cell through the
 * shared IGeneratorCommonHelper with one centred 7-point options object and adds the cells to rows
 * from left to right. It finishes with a numbering row built from the symbols. The rows are
 * returned top to bottom, so the array order is the order in which the header rows are laid out.
 */
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    /// <summary>
    /// Links the symbol list to Table10Header, constructing a new header object on every
    /// GetTableHeader call.
    /// </summary>
    public class WpfReportColumnConfigTable10 : IWpfColumsReportHeaderConfiguration
    {
        /// <summary>
        /// Nine symbols, passed in this order to AddLpNumbers when the numbering row is built.
        /// </summary>
        private List<string> positionsSymbol = new List<string>() { "12.8", "12.8.1", "13.1", "13.2", "13.3", "13.4", "13.5", "13.6", "13.7" };

        /// <summary>
        /// The getter returns the live list, not a copy. Changes made through it, or a list
        /// assigned through the setter, are what every later GetTableHeader call on this instance
        /// passes on.
        /// </summary>
        public List<string> PositionsSymbol
        {
            get { return positionsSymbol; }
            set { positionsSymbol = value; }
        }

        public XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document)
        {
            return new Table10Header(htmlGenerator).GetTableHeader(positionsSymbol, document);
        }
    }

    /// <summary>
    /// Builds this table's header cells on top of TableHeader, whose constructor receives the
    /// htmlGenerator used by every call below.
    /// </summary>
    public class Table10Header : TableHeader
    {
        public Table10Header(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator) { }

        /// <summary>
        /// Returns row0, row1, row2 and the numbering row in that order; columnHeaderPositons is
        /// used only for the numbering row.
        /// </summary>
        public override XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document)
        {
            // One options instance is shared by every cell and by the numbering row. Its font size
            // is set here, before the first cell is created, so every call receives the 7-point
            // setting.
            TableColumnFormatOptions options = TableColumnFormatOptions.GetColumnCenter();
            options.FontSize = 7;

            #region row0
            // Top row: a leading cell created with 3 as its first numeric argument, matching the
            // three text rows built here, then a blank cell (0, 2) and a wide group title (0, 7).
            // These numbers must stay consistent with the rows below when cells are added or
            // removed.
            XElement row0 = htmlGenerator.CreateRow();
            XElement wyszczegolnienie = htmlGenerator.CreateColumn("Wyszczególnienie", options, 3);
            XElement space = htmlGenerator.CreateColumn(" ", options, 0, 2);
            XElement kwotyDotyczaceSp = htmlGenerator.CreateColumn("Kwoty dotyczące przejęcia i spłaty zobowiązań po samodzielnych publicznych zakładach opieki zdrowotnej oraz pokrycia ujemnego wyniku",
                options, 0, 7);
            row0.Add(wyszczegolnienie);
            row0.Add(space);
            row0.Add(kwotyDotyczaceSp);

            #endregion


            #region row1
            // The order of the Add calls below is the left-to-right order of this row's cells, so
            // a new column goes in at its matching position here.
            XElement row1 = htmlGenerator.CreateRow();
            XElement przychodyKredPozyEmisja = htmlGenerator.CreateColumn(" Przychody z tytułu kredytów, pożyczek, emisji papierów wartościowych powstające w związku z zawartą po dniu 1 stycznia 2013 r. umową na realizację programu, projektu lub zadania finansowanego w co najmniej 60% środkami, o których mowa w art. 5 ust. 1 pkt 2 ustawy",
                options, 2, 0);
            XElement wTym = htmlGenerator.CreateColumn("w tym:", options);
            XElement kwotaZobowiazan = htmlGenerator.CreateColumn("Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych samodzielnych zakładach opieki zdrowotnej",
                options, 2);
            XElement dochodyBudżetowe = htmlGenerator.CreateColumn("Dochody budżetowe z\u00A0tytułu dotacji celowej z\u00A0budżetu państwa, o\u00A0której mowa w\u00A0art.\u00A0196\u00A0ustawy z\u00A0dnia 15\u00A0kwietnia 2011\u00A0r. o\u00A0działalności leczniczej (Dz.U. z 2013 r. poz.\u00A0217, z\u00A0późn. zm.)",
            options, 2);
            XElement wysokoscZobowiazan = htmlGenerator.CreateColumn("Wysokość zobowiązań podlegających umorzeniu, o którym mowa w art. 190 ustawy o działalności leczniczej",
                options, 2);
            XElement wydatkiNaSplate = htmlGenerator.CreateColumn("Wydatki na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przekształconego na zasadach określonych w przepisach  o działalności leczniczej",
               options, 2);
            XElement wydatkiNaSplate2 = htmlGenerator.CreateColumn("Wydatki na spłatę przejętych zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej likwidowanego na zasadach określonych w przepisach  o działalności leczniczej",
               options, 2);
            XElement wydatkiNaSplate3 = htmlGenerator.CreateColumn("Wydatki na spłatę zobowiązań samodzielnego publicznego zakładu opieki zdrowotnej przejętych do końca 2011 r. na podstawie przepisów o zakładach opieki zdrowotnej", options, 2);
            XElement wydatki = htmlGenerator.CreateColumn("Wydatki bieżące na pokrycie ujemnego wyniku finansowego samodzielnego publicznego zakładu opieki zdrowotnej", options, 2);
            row1.Add(przychodyKredPozyEmisja);
            row1.Add(wTym);
            row1.Add(kwotaZobowiazan);
            row1.Add(dochodyBudżetowe);
            row1.Add(wysokoscZobowiazan);
            row1.Add(wydatkiNaSplate);
            row1.Add(wydatkiNaSplate2);
            row1.Add(wydatkiNaSplate3);
            row1.Add(wydatki);


            #endregion

            #region row2
            // The third text row holds a single cell.
            XElement row2 = htmlGenerator.CreateRow();
            XElement zawartaUmowa = htmlGenerator.CreateColumn("w związku z już zawartą umową na realizację programu, projektu lub zadania", options);

            row2.Add(zawartaUmowa);


            #endregion

            #region lp row
            // Numbering row built by the shared helper from the position symbols, using the same
            // 7-point options.
            XElement lpRow = HeaderGeneratorHelper.AddLpNumbers(htmlGenerator, options, columnHeaderPositons);
            #endregion

            // The list is converted to an array; its element order is the top-to-bottom order of
            // the header.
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
