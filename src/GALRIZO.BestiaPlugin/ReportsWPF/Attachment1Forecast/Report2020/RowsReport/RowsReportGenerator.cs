/*
 * Produces the rows-layout multi-year forecast report as a list of XML elements, built through
 * whichever IGeneratorCommonHelper is passed in. GetRowsReport drives the process: it stores the
 * generator and document in fields and asks GetColumns for the description and data columns. For
 * each table it then asks GetCells for a header row from CreateHeader plus one row per printable
 * position, whose texts come from GetTitle and GetValueCell. The two private GetXml overloads turn
 * column widths and row-sorted cells into markup. Because the generator, the document and four
 * cached format objects live in instance fields, GetRowsReport must run before the helpers that
 * read them, and each GetCells call rebuilds three of the formats.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.RowsReport
{
    /// <summary>
    /// Builds the multi-year forecast table as document markup. It emits the optional title, one
    /// table or a series of tables split by year columns, the statutory notes below them, and the
    /// footnote texts that the numbered indexes in titles and headers point to.
    /// </summary>
    public class RowsReportGenerator
    {
        /// <summary>
        /// Cached by GetNormalHeaderFormating and cleared at the start of each GetCells call; the
        /// symbols and titles of dotted positions share this one instance.
        /// </summary>
        private TableColumnFormatOptions normalHeaderFormatting;
        /// <summary>
        /// Cached by GetBoldHeaderFormating and cleared in GetCells; used for the header row and
        /// for top-level position rows that span the five description columns.
        /// </summary>
        private TableColumnFormatOptions boldHeaderFormatting;
        /// <summary>
        /// Cached by GetValuesFormating and cleared in GetCells; every value cell of a table shares
        /// it, including the "x" and placeholder cells.
        /// </summary>
        private TableColumnFormatOptions valuesFormatting;
        /// <summary>
        /// Cached by GetColSpanedFormatting but, unlike the other three, not cleared in GetCells,
        /// so one instance lasts across every table and every call on this object, and it does not
        /// receive the FontSize increase applied to the others.
        /// </summary>
        private TableColumnFormatOptions colSpanedFormatting;
        /// <summary>
        /// Set only in GetRowsReport; both GetXml overloads read it, so they work only after
        /// GetRowsReport has assigned it.
        /// </summary>
        private IGeneratorCommonHelper Generator;
        /// <summary>
        /// Assigned in GetRowsReport, GetColumns and GetCells; GetTitle reads it to fetch the
        /// section 12 text, so GetTitle sees whichever document was stored last.
        /// </summary>
        private PlaningDocumentModel Document;
        private const int TAB_COLS = 3;

        /// <summary>
        /// Returns the report parts in print order: the optional title, one or more tables
        /// separated by page breaks, the note paragraphs, and finally one index-content root.
        /// Nothing is written out here; the caller places the returned elements. With addTitle left
        /// at its default of false, the index 1 text is still registered, but no emitted element
        /// points to it.
        /// </summary>
        public IEnumerable<XElement> GetRowsReport(IGeneratorCommonHelper generator, PlaningDocumentModel document, WpfReportOptions options,bool addTitle=false)
        {
            // Both fields must be set before GetColumns, GetCells and the GetXml overloads run,
            // because those methods read the fields rather than parameters.
            this.Generator = generator;
            this.Document = document;
            
            // This is an is-check, so a subclass of XmlGeneratorCommonHelper also counts; the same
            // test inside GetXml decides how vertical merges are written.
            var isXmlGenerator = this.Generator is XmlGeneratorCommonHelper;

            // Elements are appended in the order they should appear in the document.
            var result = new List<XElement>();

            if (addTitle)
            {
                var titleFormat = TableColumnFormatOptions.GetColumnCenterBold(true);
                // The title paragraph holds the report name followed by footnote index 1, whose
                // text is added to the index root near the end of this method.
                var title = generator.CreateParagraph(string.Empty, titleFormat);
                title.Add(generator.CreateFragment("Wieloletnia Prognoza Finansowa", titleFormat));
                title.Add(generator.CreateIndex(1));
                result.Add(title);
            }
            var dataColumnsCount = 0;
            // dataColumnsCount excludes the five description columns. Example: budget year 2021,
            // MaxYear 2030 and both execution options on give 3 + 1 + 10 = 14 data columns and 19
            // columns in total.
            var columns = GetColumns(document, options, out dataColumnsCount);

            // The table is split only when the option is on and the data columns outnumber the
            // per-table limit. Otherwise a single table is built.
            if (options.WpfForecast.DivideTableToOptimizeTextWrap && options.WpfForecast.NumberOfYearsLimitInOneTable < dataColumnsCount)
            {
                // This is the number of tables needed to hold all data columns; GetTablesCount
                // rounds up.
                var tablesCount = GetTablesCount(dataColumnsCount, options.WpfForecast.NumberOfYearsLimitInOneTable);
                // startIndex is a data-column Index, so 0 is the first data column, and the
                // description columns, which carry Index -1, are never counted.
                var startIndex = 0;
                // Each pass builds one table for one slice of data columns and then moves
                // startIndex to the next slice.
                for(var t=0;t<tablesCount;t++)
                {
                    // For example, with 11 data columns and a limit of 4, the tables cover indexes
                    // 0–3, 4–7, and then 8–10 after the clamp.
                    var endIndex = startIndex + (options.WpfForecast.NumberOfYearsLimitInOneTable-1);
                    // Only the last table can be short. With 14 data columns and a limit of 5, the
                    // third pass computes endIndex 14 and clamps it to 13.
                    if(endIndex>(dataColumnsCount-1))
                    {
                        endIndex = (dataColumnsCount - 1);
                    }

                    // Start and End are matched by Index. The endIndex clamp above keeps End on an
                    // existing column.
                    var range = new PageColumnRange()
                    {
                        Start = columns.Where(x => x.Index == startIndex).FirstOrDefault(),
                        End = columns.Where(x => x.Index == endIndex).FirstOrDefault()
                    };

                    // This list feeds only the width row. The cells themselves are filtered in
                    // GetCells by the years in range, not by Index.
                    List<PageColumn> pageColumns = new List<PageColumn>();
                    // Columns with Index -1 are the five description columns. They are repeated in
                    // every split table so that each page shows the position names.
                    pageColumns.AddRange(columns.Where(x => x.Index == -1 || (x.Index >= startIndex && x.Index <= endIndex)));

                    // GetCells selects columns by the Year of range.Start and range.End, so Index
                    // and Year must rise together, as they do in GetColumns, which adds markers 0
                    // to 3 before the real years.
                    var cells = GetCells(document, options,range);

                    // Each slice gets its own table element; the width row and the cell rows are
                    // added to it below.
                    var xmlTable = generator.CreateWordTable();

                    // Column width definitions are emitted only for the XML generator.
                    if (isXmlGenerator)
                    {
                        // The width row lists the five description columns and then this slice's
                        // data columns, in the order of the columns list.
                        var xelem = generator.CreateRowWordColumnDivid();
                        xelem.Add(GetXml(pageColumns));
                        xmlTable.Add(xelem);
                    }


                    // The rows come from the cells sorted by GetCells. The header row is repeated
                    // in every table because GetCells always builds it.
                    xmlTable.Add(GetXml(cells));
                    result.Add(xmlTable);
                    // A page break goes between tables but not after the last one.
                    if(t<tablesCount-1)
                      result.Add(generator.CreatePageDivide());
                    // Example with 14 data columns and a limit of 5: startIndex goes 0, 5 and 10,
                    // giving slices 0–4, 5–9 and 10–13.
                    startIndex = startIndex + options.WpfForecast.NumberOfYearsLimitInOneTable;

                }
            }
            else
            {
                // With no range, GetCells includes every enabled column, so the header and rows
                // cover the whole forecast period in one table.
                var cells = GetCells(document, options);
                // create xml table
                var xmlTable = generator.CreateWordTable();


                // As in the split branch, only the XML generator gets the width row; here it lists
                // every column from GetColumns.
                if (isXmlGenerator)
                {
                    var xelem = generator.CreateRowWordColumnDivid();
                    xelem.Add(GetXml(columns));
                    xmlTable.Add(xelem);
                }

                // The sorted header and position cells become the rows of the single table.
                xmlTable.Add(GetXml(cells));
                result.Add(xmlTable);
            }


           // This "*" note is always printed, even when section 12 is hidden.
           result.Add(generator.CreateParagraph("* Informacje zawarte w tej części wieloletniej prognozy finansowej, w tym o spełnieniu relacji określonej w art. 243 ustawy, zostaną automatycznie wygenerowane przez aplikację wskazaną przez Ministra Finansów, o której mowa w § 4 ust. 1, na podstawie danych historycznych oraz prognozowanych przez jednostkę samorządu terytorialnego. Automatyczne wyliczenia danych na podstawie wartości historycznych i prognozowanych przez jednostkę samorządu terytorialnego dotyczą w szczególności także pozycji 8.3–8.3.1 i pozycji z sekcji 12."));


            // The "**" note is printed only when the footnote text is not empty.
            var endNote2 = FootnoteContent.GetEndNote2(document);
            // GetEndNote2 also supplies the section 12 title in GetTitle, so within one call the
            // note and the title carry the same text.
            if (endNote2.IsNotNullOrEmpty())
            {
                result.Add(generator.CreateParagraph("** " + endNote2));
            }

            // This note explains the "x" cells that GetCells writes for years after the budget
            // year in positions that have no forecast.
            result.Add(generator.CreateParagraph("x - pozycje oznaczone symbolem „x” sporządza się na okres prognozy kwoty długu, zgodnie z art. 227 ust. 2 ustawy. Okres ten nie podlega wydłużeniu w sytuacji planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji. W przypadku planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji w okresie dłuższym niż okres, na który zaciągnięto oraz planuje się zaciągnąć zobowiązania dłużne, informację o wydatkach z tytułu niewymagalnych poręczeń i gwarancji, wykraczających poza wspomniany okres, należy zamieścić w objaśnieniach do wieloletniej prognozy finansowej."));

            // comments and indexes
            var indexes = generator.CreateIndexesContentRoot();
            // Index 1 belongs to the report title and index 2 to the fourth-year header. Indexes
            // 3–10 match the footnote numbers used in GetTitle.
            indexes.Add(generator.CreateIndexContent(1, "na-stronie", "Wzór może być stosowany także w układzie pionowym, w którym poszczególne pozycje są przedstawione w kolumnach, a lata w wierszach."));
            // Each index is added with the same "na-stronie" argument, which is passed unchanged
            // to the generator. The numbers here must stay in step with the Footnote values
            // written by CreateHeader and GetTitle.
            indexes.Add(generator.CreateIndexContent(2, "na-stronie", "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, 1622 i 1649), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy, wynikający z art. 227 ustawy."));
            indexes.Add(generator.CreateIndexContent(3, "na-stronie", "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy."));
            indexes.Add(generator.CreateIndexContent(4, "na-stronie", "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych."));
            indexes.Add(generator.CreateIndexContent(5, "na-stronie", "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej."));
            indexes.Add(generator.CreateIndexContent(6, "na-stronie", "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy."));
            indexes.Add(generator.CreateIndexContent(7, "na-stronie", "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego."));
            indexes.Add(generator.CreateIndexContent(8, "na-stronie", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia w szczególności o przychody określone w art. 217 ust. 2 pkt 5 ustawy."));
            // This is the same text as the footnote 9 description in GetTitle for section 11;
            // editing one leaves the other unchanged.
            indexes.Add(generator.CreateIndexContent(9, "na-stronie", "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe."));
            // This is the same text as the footnote 10 description attached to the section 12
            // title in GetTitle.
            indexes.Add(generator.CreateIndexContent(10, "na-stronie", "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy."));
            // The index root is the last element, after all tables and notes.
            result.Add(indexes);

            return result;
        }

        /// <summary>
        /// Builds the column list that sets widths and slices the table. Description columns carry
        /// Index -1. Data columns get consecutive indexes from 0 and a Year that is either a marker
        /// from 0 to 3 or a calendar year. Example: budget year 2021, MaxYear 2024 and only
        /// ShowForecastExecutionN1 on give Index 0 with Year 3, then Indexes 1 to 4 with Years 2021
        /// to 2024, and dataColumnsCount 5.
        /// </summary>
        private List<PageColumn> GetColumns(PlaningDocumentModel document, WpfReportOptions options, out int dataColumnsCount)
        {
            // This also stores the document in the shared field that GetTitle reads.
            this.Document = document;
            // The out value counts data columns only and rises by one with every column added
            // below.
            dataColumnsCount = 0;
            // Real years run from the budget year up to MaxYear, inclusive.
            var firstYear = document.BudgedYear;
            var lastYear = options.WpfForecast.MaxYear;

            // These are the five fixed-width description columns: the symbol, three spacer columns
            // for nesting, and the wide title. They match the ColSpan of 5 used for headers and
            // top-level rows.
            var columns = new List<PageColumn>()
            {
                new PageColumn(){ Width = 45, Index= -1 },
                new PageColumn(){ Width = 10, Index= -1 },
                new PageColumn(){ Width = 10, Index= -1 },
                new PageColumn(){ Width = 10, Index= -1 },
                new PageColumn(){ Width = 150, Index= -1 }
            };

            // Years 0–2 are markers for the N-3, N-2 and N-1 plan columns rather than calendar
            // years. The CreateHeader and GetCells methods rely on them being smaller than any
            // real year.
            if (options.WpfForecast.ShowWPFExecutionN3_N2)
            {
                // The three marker columns are added in the order 0, 1, 2, which is also the order
                // in which CreateHeader and GetCells write the N-3, N-2 and plan columns.
                columns.Add(new PageColumn() { Width = 45, Index = dataColumnsCount, Year = 0 });
                dataColumnsCount++;
                columns.Add(new PageColumn() { Width = 45, Index = dataColumnsCount, Year = 1 });
                dataColumnsCount++;
                columns.Add(new PageColumn() { Width = 45, Index = dataColumnsCount, Year = 2 });
                dataColumnsCount++;
            }

            // Year 3 is the marker for the expected execution of N-1.
            if (options.WpfForecast.ShowForecastExecutionN1)
            {
                // Its Index is 3 when the three columns above were added and 0 when they were not.
                columns.Add(new PageColumn() { Width = 45, Index = dataColumnsCount, Year = 3 });
                dataColumnsCount++;
            }

            // One column is added per forecast year from the budget year to MaxYear inclusive. If
            // MaxYear is below the budget year, no year columns are added.
            for (var year = firstYear; year <= lastYear; year++)
            {
                // Index keeps counting from where the marker columns stopped, so Index order
                // equals Year order.
                columns.Add(new PageColumn() { Width = 45, Index = dataColumnsCount, Year = year });
                dataColumnsCount++;
            }
            return columns;
        }

        /// <summary>
        /// Builds the cell list for one table. Row 0 is the header from CreateHeader, and each
        /// printable position adds one row with its symbol, any spacers, its title and its value
        /// cells. A null range includes every enabled column; a range limits the data columns to
        /// those between range.Start.Year and range.End.Year. ColIndex only orders cells within a
        /// row and counts cells rather than grid columns.
        /// </summary>
        private IEnumerable<PageHeaderCell> GetCells(PlaningDocumentModel document, WpfReportOptions options, PageColumnRange range = null)
        {
            // Stored because GetTitle reads Document for the section 12 title.
            Document = document;
            var result = new List<PageHeaderCell>();
            // Section 11 is shown only when printer settings exist and ShowEOP is set. Missing
            // settings mean the section is hidden.
            var showForecast = document.PrinterSettings.IsNotNull() ? document.PrinterSettings.Wpf.ShowEOP.BoolValue : false;
            // Section 12 is shown only when a legal basis for the recovery procedure is set,
            // meaning the value is nonzero.
            var showProcNaprawcza = document.Header.PodstawaPrawnaProcNaprawczejWPF!=0;

            // colIndex counts cells within a row and rowIndex counts rows within the table;
            // CreateHeader advances colIndex through its ref parameter.
            var colIndex = 0;
            var rowIndex = 0;

            // Clears the cached formats so the Get*Formating calls below build fresh objects.
            // GetCells runs once per split table, and without this reset the FontSize increment
            // further down would pile up on each call.
            this.boldHeaderFormatting = null;
            this.normalHeaderFormatting = null;
            this.valuesFormatting = null;

            // These locals share the fields' names but hold the very instances the getters have
            // just cached, so the FontSize change below also alters the cached objects.
            var boldHeaderFormatting = GetBoldHeaderFormating();
            var normalHeaderFormatting = GetNormalHeaderFormating();
            var valuesFormatting = GetValuesFormating();

            if(!options.WpfForecast.ShowWPFExecutionN3_N2)
            {
                boldHeaderFormatting.FontSize += 1;
                normalHeaderFormatting.FontSize += 1;
                valuesFormatting.FontSize += 1;
            }

            // These are the same year bounds as in GetColumns, so the header loop and the value
            // loop produce the same years.
            var budgetYear = document.BudgedYear;
            var lastYear = options.WpfForecast.MaxYear;
            // create header for this year
            CreateHeader(ref result, ref colIndex, ref rowIndex, boldHeaderFormatting, budgetYear, lastYear,options,range);
            // Position rows start at 1, because CreateHeader wrote row 0 without changing
            // rowIndex.
            rowIndex++;

            // generate cells for positions
            foreach (var position in document.WPF.Positions)
            {
                // Each row starts again at cell 0.
                colIndex = 0;
                var symbol = position.Symbol;

                // These variant symbols are never printed as their own rows.
                if(symbol=="8.1_vROD_2020" || symbol == "8.1_vROD_2026" || symbol== "8.2_v2026")
                {
                    // continue jumps past the rowIndex increment at the end of the loop, so
                    // skipped positions leave no gap in row numbering; the same holds for the two
                    // checks below.
                    continue;
                }

                if(!showForecast && (symbol== "11" || symbol== "11.1" || symbol== "11.1.1" || symbol== "11.2"))
                {
                    // Section 11 rows are dropped whenever showForecast is false, which also
                    // covers missing printer settings.
                    continue;
                }

                if (!showProcNaprawcza && (symbol == "12" || symbol == "12.1" || symbol == "12.2" || symbol == "12.3"))
                {
                    // Section 12 rows are dropped when the legal-basis value is 0.
                    continue;
                }

                // Top-level positions have no dot. They are a single bold cell spanning the five
                // description columns, followed directly by the value cells.
                if (!symbol.Contains("."))
                {
                    // The bold format and ColSpan 5 make this one cell cover all five description
                    // columns.
                    result.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, ColSpan = 5, Format = boldHeaderFormatting, Title = GetTitle(symbol) });
                    // The first value cell of a top-level row gets ColIndex 1, while in a dotted
                    // row it comes after the symbol, the spacers and the title.
                    colIndex++;

                }
                else
                {
                    // Both cells start with the current colIndex. The title's ColIndex is moved
                    // past the spacers later, and only when spacers are added.
                    var pstSymbol = new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = normalHeaderFormatting, Title = new PageHeaderCellTitle(symbol) };

                    // For a row without spacers, such as 1.1, the title keeps ColIndex 0 like the
                    // symbol. The symbol still comes first, because it is added to the list
                    // earlier and LINQ's OrderBy and ThenBy keep the original order of equal keys.
                    var title = new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = normalHeaderFormatting, Title = GetTitle(symbol) };

                    // Position 8.2 starts a two-row vertical merge of its symbol and title cells.
                    // The next row, 8.2_v2020, is marked as the continuation of that merge.
                    if (symbol == "8.2")
                    {
                        // RowSpan 2 makes the symbol cover its own row and the 8.2_v2020 row below
                        // it, so this relies on 8.2_v2020 being the next printed position.
                        pstSymbol = new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = normalHeaderFormatting,  RowSpan = 2,RowSpanType=TableRowSpanType.Start, Title = new PageHeaderCellTitle(symbol) };
                        title = new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = normalHeaderFormatting, RowSpan=2, RowSpanType=TableRowSpanType.Start, Title = GetTitle(symbol) };
                    }
                    else if(symbol== "8.2_v2020")
                    {
                        // The continuation cells carry no title. The merge shows the 8.2 title
                        // across both rows.
                        pstSymbol = new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = normalHeaderFormatting,  RowSpanType = TableRowSpanType.Span};
                        // Both continuation cells keep the row's cell count in line for the XML
                        // generator; other generators drop them in GetXml.
                        title = new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = normalHeaderFormatting, RowSpanType = TableRowSpanType.Span};
                    }

                    // The symbol cell is added before the title is finished, since the spacer
                    // count and the title span are decided below.
                    result.Add(pstSymbol);
                    colIndex++;
                    // The nesting depth comes from the number of dots minus one. "1.1" gives 0,
                    // "1.1.1" gives 1, and "10.7.2.1.1" gives 3.
                    var childsCount = symbol.Where(x => x == '.').Count()-1;
                    // The symbol cell, the spacer cells and the widened title together fill the
                    // five leading columns. For "1.1" the title grows by 4. For "1.1.1" there is
                    // one spacer and the title grows by 3. For "10.7.2.1.1" there are three
                    // spacers and the title is not widened.
                    var childsDif = 3-childsCount+1;
                    // Only depths 0 to 2 widen the title; at depth 3 the spacers alone fill the
                    // gap. The layout fits symbols with at most four dots, because a deeper symbol
                    // needs more than three spacers.
                    if (childsDif > 1)
                    {
                        title.ColSpan += childsDif;
                    }
                    // head
                    if (childsCount > 0)
                    {
                        for(var child = 0; child < childsCount; child++)
                        {
                            // Spacers share the single cached spacer format and get an empty
                            // title, so GetXml still writes an empty paragraph into them.
                            var spannedCell = new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format=GetColSpanedFormatting(),  Title = new PageHeaderCellTitle(string.Empty) };
                            if(symbol== "8.2_v2020")
                            {
                                spannedCell.RowSpanType = TableRowSpanType.Span;
                            }
                            result.Add(spannedCell);


                            colIndex++;
                        }
                        // This places the title directly after the last spacer.
                        title.ColIndex = colIndex;
                        // The title needs its left border removed so it merges with the spacer
                        // cells before it. The shared normal format is cloned first, because
                        // changing it directly would strip the left border from every cell that
                        // uses it.
                        title.Format = normalHeaderFormatting.Clone() as TableColumnFormatOptions;
                        title.Format.Borders.Left = false;
                    }


                    // The title is added last among the description cells, after the symbol and
                    // any spacers.
                    result.Add(title);
                    // Value cells follow at the next colIndex.
                    colIndex++;

                }

                if (options.WpfForecast.ShowWPFExecutionN3_N2)
                {
                    // Marker years 0 to 2 stand for the three execution and plan columns. These
                    // columns go into a table only when it starts at the first data column, so all
                    // three always appear together in the same table.
                    if (range.IsNull() || range.Start.Year==0)
                    {
                        // add body
                        if (symbol == "8.4" || symbol=="8.4.1")
                        {
                            // For 8.4 and 8.4.1 the execution and plan columns always show "x",
                            // regardless of the stored value.
                            result.Add(GetBoolExecutionValue(symbol, position.Execution03.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            result.Add(GetBoolExecutionValue(symbol, position.Execution02.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            result.Add(GetBoolExecutionValue(symbol, position.Plan3Quartel01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                        }
                        else
                        {
                            // The order Execution03, Execution02, Plan3Quartel01 must match the
                            // header order in CreateHeader: Wykonanie N-3, Wykonanie N-2, then
                            // Plan 3 kw. N-1.
                            result.Add(GetValueCell(symbol, position.Execution03.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            result.Add(GetValueCell(symbol, position.Execution02.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            result.Add(GetValueCell(symbol, position.Plan3Quartel01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                        }
                    }
                }

                if (options.WpfForecast.ShowForecastExecutionN1)
                {
                    // Marker year 3 is the expected-execution column. It is added when the table's
                    // range covers marker year 3.
                    if (range.IsNull() || (range.Start.Year <= 3 && range.End.Year >= 3))
                    {
                        if (symbol == "8.4" || symbol == "8.4.1")
                        {
                            result.Add(GetBoolExecutionValue(symbol, position.ExpectedImplementation01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            
                        }
                        else 
                        { 
                            // ExpectedImplementation01 fills the column that CreateHeader titles
                            // "Wykonanie" for the year before the budget year.
                            result.Add(GetValueCell(symbol, position.ExpectedImplementation01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                        }


                    }
                }
                

                // generate values
                for (var year = budgetYear; year <= lastYear; year++)
                {
                    // Marker years 0 to 3 are always below any real budget year. A table whose end
                    // column is a marker therefore gets no forecast years here, and a table that
                    // starts at a marker includes real years only up to its End.Year.
                    if (range.IsNotNull())
                    {
                        // Example with range years 0 to 3: End.Year 3 is below every real year, so
                        // no forecast cell is added. With range years 2021 to 2024, every year
                        // outside that span is skipped.
                        if (range.Start.Year > year || range.End.Year < year)
                        {
                            continue;
                        }
                    }

                    // The first forecast whose Rok equals the year is used; any later entry for
                    // the same year is ignored.
                    var forecast = position.Forecasts.Where(x => x.Rok == year).FirstOrDefault();
                    if (forecast.IsNotNull())
                    {
                        // Stored values go through GetValueCell, which formats them by symbol.
                        result.Add(GetValueCell(symbol, forecast.DecimalValue, colIndex, rowIndex, valuesFormatting));
                    }
                    else
                    {
                        // Some positions have no forecast for years after the budget year. These
                        // positions print "x", which the note below the table explains as applying
                        // only over the debt forecast period.
                        if (year > budgetYear &&
                            (
                            symbol == "5.1.1.3" ||
                            symbol == "5.1.1.3.1" ||
                            symbol == "5.1.1.3.2" ||
                            symbol == "5.1.1.3.3" ||
                            symbol == "8.2_v2020" ||
                            symbol == "8.3" ||
                            symbol == "8.3.1" ||
                            symbol == "10.9"
                            ))
                        {
                            // In the budget year itself these positions skip this branch and, with
                            // no forecast, print a formatted zero from the last branch below.
                            result.Add(new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = valuesFormatting, Title = new PageHeaderCellTitle("x") });
                        }
                        else if(symbol=="7" || symbol == "8" || symbol == "9" ||
                            symbol=="10" || symbol == "11" || symbol=="12" )
                        { 
                            // Top-level rows 7 to 12 with no forecast get a non-breaking space,
                            // which keeps the cell from being empty.
                            result.Add(new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = valuesFormatting, Title = new PageHeaderCellTitle('\u00a0'.ToString()) });
                        }
                        else if (symbol == "8.1" || symbol=="8.2")
                        {
                            // Ratio rows 8.1 and 8.2 with no forecast print zero as a percentage.
                            var val = 0M.ToString("P");
                            // The text follows the current culture's percent format. This zero
                            // percentage differs from GetValueCell, which prints "x" for a stored
                            // zero.
                            result.Add(new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = valuesFormatting, Title = new PageHeaderCellTitle(val) });
                        }
                        else
                        {
                            // Any other position without a forecast prints zero through the same
                            // helper that GetValueCell uses for ordinary values.
                            result.Add(new PageHeaderCell() { Symbol = symbol,ColIndex = colIndex, RowIndex = rowIndex, Format = valuesFormatting, Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(0M)) });
                        }
                    }
                    // colIndex moves only for years that produced a cell, because the range check
                    // skips this line with continue.
                    colIndex++;
                }

                // The next position goes on the next row; skipped positions never reach this line.
                rowIndex++;
            }

            // The cells are sorted by row and then column because GetXml starts a new row whenever
            // the row index grows. It assumes the cells arrive in this order.
            return result.OrderBy(x => x.RowIndex).ThenBy(x => x.ColIndex);
        }

        /// <summary>
        /// Always returns "x". The value passed in is ignored.
        /// </summary>
        private PageHeaderCell GetBoolExecutionValue(string symbol,decimal value,int colIndex,int rowIndex,TableColumnFormatOptions format)
        {
            return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle("x") };
        }

        /// <summary>
        /// Chooses the text for a stored value by symbol: ratio rows first, then the yes/no rows
        /// 8.4 and 8.4.1, and otherwise the number through XmlHelper.ValueToDoublePrecision. In the
        /// execution columns, 8.4 and 8.4.1 never reach this method, since GetCells sends them to
        /// GetBoolExecutionValue.
        /// </summary>
        private PageHeaderCell GetValueCell(string symbol,decimal value,int colIndex,int rowIndex,TableColumnFormatOptions format)
        {
            // Ratio positions print as percentages, with a zero value shown as "x". For example,
            // 0.1234 formatted with "P" prints as a percentage under the current culture.
            if (symbol == "8.1" || symbol == "8.2" || symbol=="8.2_v2020" || symbol == "8.3" || symbol == "8.3.1")
            {
                // A stored zero in a ratio row prints "x", while GetCells prints a zero percentage
                // when no forecast exists at all.
                if (value == 0)
                {
                    return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle("x") };
                }
                else
                {
                    // The "P" format multiplies by 100 and uses the current culture's percent
                    // pattern and its number of percent decimal digits.
                    var val = value.ToString("P");
                    return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle(val) };
                }
            }
            if(symbol=="8.4" || symbol== "8.4.1")
            {
                // Positions 8.4 and 8.4.1 print TAK for any positive value and NIE for zero or
                // negative values.
                var val = value > 0 ? "TAK" : "NIE";
                return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle(val) };
            }
            // Every other symbol, including the top-level rows, prints its value through the
            // shared numeric helper.
            return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(value)) };
        }

        /// <summary>
        /// Returns the title for a position symbol together with its indent level, which GetXml
        /// copies onto the cell format. Each call builds a new title object, so callers may add
        /// elements to it.
        /// </summary>
        private PageHeaderCellTitle GetTitle(string symbol)
        {
            // The indent equals the number of dots minus one. "1" gives -1, "1.1" gives 0, and
            // "1.1.1" gives 1.
            var indentLevel = symbol.Where(x => x == '.').Count() - 1;

            // The constructor arguments are the text, two flags, a footnote number with its text,
            // and the indent. In every case here, the second flag is true exactly when a footnote
            // number and text are given. Elements in a collection initializer, such as ", w tym:",
            // are added after whatever the constructor builds.
            switch (symbol)
            {
                // Where a title passes a footnote number, that number must match an index
                // registered in GetRowsReport, for example 3 for 1.1.4 and 10 for 12.
                case "1":
                    return new PageHeaderCellTitle("1. Dochody ogółem",true,false,null,null,indentLevel);
                case "1.1":
                    return new PageHeaderCellTitle("Dochody bieżące", true,false,null,null,indentLevel) { new PageHeaderCellTitleElement(", z tego:") };
                case "1.1.1":
                    return new PageHeaderCellTitle("dochody z tytułu udziału we wpływach z podatku dochodowego od osób fizycznych",false,false, null, null, indentLevel);
                case "1.1.2":
                    return new PageHeaderCellTitle("dochody z tytułu udziału we wpływach z podatku dochodowego od osób prawnych",false, false, null, null, indentLevel);
                case "1.1.3":
                    return new PageHeaderCellTitle("z subwencji ogólnej", false, false, null, null, indentLevel);
                case "1.1.4":
                    return new PageHeaderCellTitle("z tytułu dotacji i środków przeznaczonych na cele bieżące", true, true, "3", "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy.", indentLevel);
                case "1.1.5":
                    return new PageHeaderCellTitle("pozostałe dochody bieżące", false, true,"4","W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych.", indentLevel) {new PageHeaderCellTitleElement(", w tym:")};
                case "1.1.5.1":
                    return new PageHeaderCellTitle("z podatku od nieruchomości", false, false, null, null, indentLevel);
                case "1.2":
                    return new PageHeaderCellTitle("Dochody majątkowe", true, false, null, null, indentLevel) {new PageHeaderCellTitleElement(", w tym:") };
                case "1.2.1":
                    return new PageHeaderCellTitle("ze sprzedaży majątku", false, false, null, null, indentLevel);
                case "1.2.2":
                    return new PageHeaderCellTitle("z tytułu dotacji oraz środków przeznaczonych na inwestycje", false, false, null, null, indentLevel);
                case "2":
                    return new PageHeaderCellTitle("2. Wydatki ogółem", true,false,null,null,indentLevel);
                case "2.1":
                    return new PageHeaderCellTitle("Wydatki bieżące", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "2.1.1":
                    return new PageHeaderCellTitle("na wynagrodzenia i składki od nich naliczane", false, false, null, null, indentLevel);
                case "2.1.2":
                    return new PageHeaderCellTitle("z tytułu poręczeń i gwarancji",true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "2.1.2.1":
                    return new PageHeaderCellTitle("gwarancje i poręczenia podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy",true, false, null, null, indentLevel);
                case "2.1.3":
                    return new PageHeaderCellTitle("wydatki na obsługę długu", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "2.1.3.1":
                    return new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, w terminie nie dłuższym niż 90 dni po zakończeniu programu, projektu lub zadania i otrzymaniu refundacji z tych środków (bez odsetek i dyskonta od zobowiązań na wkład krajowy)",true, false, null, null, indentLevel);
                case "2.1.3.2":
                    return new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy, z tytułu zobowiązań zaciągniętych na wkład krajowy",true, false, null, null, indentLevel);
                case "2.2":
                    return new PageHeaderCellTitle("Wydatki majątkowe",true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "2.2.1":
                    return new PageHeaderCellTitle("Inwestycje i zakupy inwestycyjne, o których mowa w art. 236 ust. 4 pkt 1 ustawy", false, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "2.2.1.1":
                    return new PageHeaderCellTitle("wydatki o charakterze dotacyjnym na inwestycje i zakupy inwestycyjne", false, false, null, null, indentLevel);
                case "3":
                    return new PageHeaderCellTitle("3. Wynik budżetu",true,false,null,null,indentLevel);
                case "3.1":
                    return new PageHeaderCellTitle("Kwota prognozowanej nadwyżki budżetu przeznaczana na spłatę kredytów, pożyczek i wykup papierów wartościowych",false,true, "5", "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej.", indentLevel);
                case "4":
                    return new PageHeaderCellTitle("4. Przychody budżetu",true, false, null, null, indentLevel);
                case "4.1":
                    return new PageHeaderCellTitle("Kredyty, pożyczki, emisja papierów wartościowych", true, false, null, null, indentLevel) {new PageHeaderCellTitleElement(", w tym:") };
                case "4.1.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null, indentLevel);
                case "4.2":
                    return new PageHeaderCellTitle("Nadwyżka budżetowa z lat ubiegłych",true,true,"6","W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy.", indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "4.2.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null, indentLevel);
                case "4.3":
                    return new PageHeaderCellTitle("Wolne środki, o których mowa w art. 217 ust.2 pkt 6 ustawy", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "4.3.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null, indentLevel);
                case "4.4":
                    return new PageHeaderCellTitle("Spłaty udzielonych pożyczek w latach ubiegłych",true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "4.4.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null, indentLevel);
                case "4.5":
                    return new PageHeaderCellTitle("Inne przychody niezwiązane z zaciągnięciem długu",true,true,"7", "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego.",indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "4.5.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, false, null, null, indentLevel);
                case "5":
                    return new PageHeaderCellTitle("5. Rozchody budżetu", true, false, null, null, indentLevel);
                case "5.1":
                    return new PageHeaderCellTitle("Spłaty rat kapitałowych kredytów i pożyczek oraz wykup papierów wartościowych",true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "5.1.1":
                    return new PageHeaderCellTitle("łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań",true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "5.1.1.1":
                    return new PageHeaderCellTitle("kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3 ustawy",true,false,null,null,indentLevel);
                case "5.1.1.2":
                    return new PageHeaderCellTitle("kwota przypadających na dany rok kwot wyłączeń określonych w art. 243 ust. 3a ustawy", true,false, null, null, indentLevel);
                case "5.1.1.3":
                    return new PageHeaderCellTitle("kwota wyłączeń z tytułu wcześniejszej spłaty zobowiązań, określonych w art. 243 ust. 3b ustawy", false, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", z tego:")};
                case "5.1.1.3.1":
                    return new PageHeaderCellTitle("środkami nowego zobowiązania",false, false, null, null, indentLevel);
                case "5.1.1.3.2":
                    return new PageHeaderCellTitle("wolnymi środkami, o których mowa w art. 217 ust. 2 pkt 6 ustawy",false, false, null, null, indentLevel);
                case "5.1.1.3.3":
                    return new PageHeaderCellTitle("innymi środkami", false, false, null, null, indentLevel);
                case "5.2":
                    return new PageHeaderCellTitle("Inne rozchody niezwiązane ze spłatą długu", false, false, null, null, indentLevel);
                case "6":
                    return new PageHeaderCellTitle("6. Kwota długu", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "6.1":
                    return new PageHeaderCellTitle("Kwota długu, którego planowana spłata dokona się z wydatków", true, false, null, null, indentLevel);
                case "7":
                    return new PageHeaderCellTitle("7. Relacja zrównoważenia wydatków bieżących, o której mowa w art. 242 ustawy",false, false, null, null, indentLevel);
                case "7.1":
                    return new PageHeaderCellTitle("Różnica między dochodami bieżącymi a wydatkami bieżącymi", false, false, null, null, indentLevel);
                case "7.2":
                    return new PageHeaderCellTitle("Różnica między dochodami bieżącymi, skorygowanymi o środki", false, true, "8", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia w szczególności o przychody określone w art. 217 ust. 2 pkt 5 ustawy.", indentLevel) {new PageHeaderCellTitleElement(" a wydatkami bieżącymi")};
                case "8":
                    return new PageHeaderCellTitle("8. Wskaźnik spłaty zobowiązań", false, false, null, null, indentLevel);
                case "8.1":
                    return new PageHeaderCellTitle("Relacja określona po lewej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy (po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń przypadających na dany rok)",true, false, null, null, indentLevel);
                case "8.2":
                    return new PageHeaderCellTitle("Relacja określona po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy, ustalona dla danego roku (wskaźnik jednoroczny)",true, false, null, null, indentLevel);
                case "8.3":
                    return new PageHeaderCellTitle("Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o plan 3. kwartału roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)",true, false, null, null, indentLevel);
                case "8.3.1":
                    return new PageHeaderCellTitle("Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy (wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)",true, false, null, null, indentLevel);
                case "8.4":
                    return new PageHeaderCellTitle("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy",true, false, null, null, indentLevel);
                case "8.4.1":
                    return new PageHeaderCellTitle("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy",true, false, null, null, indentLevel);
                case "9":
                    return new PageHeaderCellTitle("9. Finansowanie programów, projektów lub zadań realizowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy",false, false, null, null, indentLevel);
                case "9.1":
                    return new PageHeaderCellTitle("Dochody bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy",false, false, null, null, indentLevel);
                case "9.1.1":
                    return new PageHeaderCellTitle("Dotacje i środki o charakterze bieżącym na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "9.1.1.1":
                    return new PageHeaderCellTitle("środki określone w art. 5 ust. 1 pkt 2 ustawy", false, false, null, null, indentLevel);
                case "9.2":
                    return new PageHeaderCellTitle("Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy",false, false, null, null, indentLevel);
                case "9.2.1":
                    return new PageHeaderCellTitle("Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy", false, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "9.2.1.1":
                    return new PageHeaderCellTitle("środki określone w art. 5 ust. 1 pkt 2 ustawy", false, false, null, null, indentLevel);
                case "9.3":
                    // Trim removes the literal's leading space, so the title starts with its first
                    // word; the 9.4 case does the same.
                    return new PageHeaderCellTitle($" Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy".Trim(),false, false, null, null, indentLevel);
                case "9.3.1":
                    return new PageHeaderCellTitle("Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "9.3.1.1":
                    return new PageHeaderCellTitle("finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", false, false, null, null, indentLevel);
                case "9.4":
                    return new PageHeaderCellTitle($" Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy".Trim(),false, false, null, null, indentLevel);
                case "9.4.1":
                    return new PageHeaderCellTitle("Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy", false, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "9.4.1.1":
                    return new PageHeaderCellTitle("finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", false, false, null, null, indentLevel);
                case "10":
                    return new PageHeaderCellTitle("10. Informacje uzupełniające o wybranych kategoriach finansowych",false, false, null, null, indentLevel);
                case "10.1":
                    return new PageHeaderCellTitle("Wydatki objęte limitem, o którym mowa w art. 226 ust. 3 pkt 4 ustawy",false, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", z tego:") };
                case "10.1.1":
                    return new PageHeaderCellTitle("bieżące", false, false, null, null, indentLevel);
                case "10.1.2":
                    return new PageHeaderCellTitle("majątkowe",false, false, null, null, indentLevel);
                case "10.2":
                    return new PageHeaderCellTitle("Wydatki bieżące na pokrycie ujemnego wyniku finansowego samodzielnego publicznego zakładu opieki zdrowotnej",false, false, null, null, indentLevel);
                case "10.3":
                    return new PageHeaderCellTitle("Wydatki na spłatę zobowiązań przejmowanych w związku z likwidacją lub przekształceniem samodzielnego publicznego zakładu opieki zdrowotnej",false, false, null, null, indentLevel);
                case "10.4":
                    return new PageHeaderCellTitle("Kwota zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego przypadających do spłaty w danym roku budżetowym, podlegająca doliczeniu zgodnie z art. 244 ustawy", true, false, null, null, indentLevel);
                case "10.5":
                    return new PageHeaderCellTitle("Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego zobowiązań po likwidowanych i przekształcanych samorządowych osobach prawnych", false, false, null, null, indentLevel);
                case "10.6":
                    return new PageHeaderCellTitle("Spłaty, o których mowa w poz. 5.1, wynikające wyłącznie z tytułu zobowiązań już zaciągniętych", true, false, null, null, indentLevel);
                case "10.7":
                    return new PageHeaderCellTitle("Wydatki zmniejszające dług", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "10.7.1":
                    return new PageHeaderCellTitle("spłata zobowiązań wymagalnych z lat poprzednich, innych niż w poz. 10.7.3", true, false, null, null, indentLevel);
                case "10.7.2":
                    return new PageHeaderCellTitle("spłata zobowiązań zaliczanych do tytułu dłużnego – kredyt i pożyczka", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "10.7.2.1":
                    return new PageHeaderCellTitle("zobowiązań zaciągniętych po dniu 1 stycznia 2019 r.", true, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "10.7.2.1.1":
                    return new PageHeaderCellTitle("dokonywana w formie wydatku bieżącego",true, false, null, null, indentLevel);
                case "10.7.3":
                    return new PageHeaderCellTitle("wypłaty z tytułu wymagalnych poręczeń i gwarancji", true, false, null, null, indentLevel);
                case "10.8":
                    return new PageHeaderCellTitle("Kwota wzrostu(+)/spadku(−) kwoty długu wynikająca z operacji niekasowych (m.in. umorzenia, różnice kursowe)",false, false, null, null, indentLevel);
                case "10.9":
                    return new PageHeaderCellTitle("Wcześniejsza spłata zobowiązań, wyłączona z limitu spłaty zobowiązań, dokonywana w formie wydatków budżetowych",false, false, null, null, indentLevel);
                case "11":
                    return new PageHeaderCellTitle("11. Informacje uzupełniające o wybranych rodzajach wydatków budżetowych",false,true, "9", "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe.", indentLevel);
                case "11.1":
                    return new PageHeaderCellTitle("Środki z przedsięwzięcia gromadzone na rachunku bankowym", false, false, null, null, indentLevel) { new PageHeaderCellTitleElement(", w tym:") };
                case "11.1.1":
                    return new PageHeaderCellTitle("środki na zaspokojenie roszczeń obligatariuszy",true, false, null, null, indentLevel);
                case "11.2":
                    return new PageHeaderCellTitle("Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom, nieuwzględniane w limicie spłaty zobowiązań",true,false,null,null,indentLevel);
                // The section 12 title reuses the same text as the "**" note printed under the
                // table.
                case "12":
                    // If GetEndNote2 returns null or empty, C# string concatenation gives just
                    // "12. ", still followed by footnote 10.
                    return new PageHeaderCellTitle("12. " + FootnoteContent.GetEndNote2(Document), false, false, null, null, indentLevel) { new PageHeaderCellTitleElement() { Type = PageHeaderCellTitleElementType.Footnote, Value = "10", Description = "Pozycje sekcji 12 wykazują wyłącznie jednostki objęte procedurą wynikającą z art. 240a lub art. 240b ustawy." } };
                case "12.1":
                    return new PageHeaderCellTitle("Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 7.2",false, false, null, null, indentLevel);
                case "12.2":
                    return new PageHeaderCellTitle("Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4",true, false, null, null, indentLevel);
                case "12.3":
                    return new PageHeaderCellTitle("Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4.1",true, false, null, null, indentLevel);
            }
            // Unknown symbols get a non-breaking space so their title cell is not empty.
            return new PageHeaderCellTitle('\u00a0'.ToString());
        }

        /// <summary>
        /// Writes the header row at the current rowIndex, which it leaves unchanged, and advances
        /// colIndex by one per cell. Its column conditions mirror those in GetCells, so a change to
        /// one must be made in the other, or the headers and values fall out of step.
        /// </summary>
        private void CreateHeader(ref List<PageHeaderCell> result, ref int colIndex, ref int rowIndex, TableColumnFormatOptions format, int budgetYear, int lastYear,WpfReportOptions options,PageColumnRange range=null)
        {
            // year0 to year2 are the three years before the budget year, used in the execution and
            // plan headers.
            int year2 = budgetYear - 1;
            // Example: budget year 2021 gives Wykonanie 2018, Wykonanie 2019 and Plan 3 kw. 2020,
            // and the expected-execution header Wykonanie 2020.
            int year1 = budgetYear - 2;
            int year0 = budgetYear - 3;

            // create headers
            result.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, ColSpan = 5, Format = format, Title = new PageHeaderCellTitle("Wyszczególnienie") });
            // The first header cell spans the five description columns, matching the top-level
            // rows in GetCells.
            colIndex++;

            if (options.WpfForecast.ShowWPFExecutionN3_N2)
            {
                // This is the same check as in GetCells, so the three headers appear exactly in
                // the tables that carry their values.
                if (range.IsNull() || range.Start.Year==0)
                {
                    result.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle($"Wykonanie {year0}") });
                    colIndex++;
                    result.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle($"Wykonanie {year1}") });
                    colIndex++;
                    result.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle($"Plan 3 kw. {year2}") });
                    colIndex++;
                }
            }

            if (options.WpfForecast.ShowForecastExecutionN1)
            {
                // This is the same marker-3 test as in GetCells for the expected-execution column.
                if (range.IsNull() || (range.Start.Year <= 3 && range.End.Year >= 3))
                {
                    result.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle($"Wykonanie {year2}") });
                    colIndex++;
                }
            }

            for (int year = budgetYear; year <= lastYear; year++)
            {
                if (range.IsNotNull())
                {
                    // This is the same year filter as in GetCells; with a range that ends at
                    // marker 3, no year headers are written.
                    if (range.Start.Year > year || range.End.Year < year)
                    {
                        continue;
                    }
                }

                var temp = new PageHeaderCellTitle(year.ToString());
                // Footnote 2 is attached to the fourth forecast year, which is where the statutory
                // four-year minimum ends. If that year falls outside the table or the range, no
                // header carries it.
                if (year == budgetYear + 3)
                {
                    // Example: budget year 2021 puts footnote 2 on the 2024 header. The Value "2"
                    // matches the index text registered in GetRowsReport.
                    temp.Add(new PageHeaderCellTitleElement() { Type = PageHeaderCellTitleElementType.Footnote, Value = "2", Description = "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, 1622 i 1649), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy, wynikający z art. 227 ustawy." });
                }
                result.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = temp});
                colIndex++;
            }
        }

        /// <summary>
        /// Turns the sorted cells into row elements. A cell's ColIndex is not read here; cells go
        /// into the current row in the order received, so the caller's sorting decides their
        /// position.
        /// </summary>
        private IEnumerable<XElement> GetXml(IEnumerable<PageHeaderCell> cells)
        {
            var isXmlGenerator = this.Generator is XmlGeneratorCommonHelper;

            var result = new List<XElement>();
            if (cells.IsNotNull())
            {
                // row starts at -1, so the first cell opens a row when its RowIndex is 0 or more;
                // a first cell with a negative RowIndex would leave currentRow null.
                int row = -1;
                XElement currentRow = null;
                foreach (var cell in cells)
                {
                    // A new row starts whenever the row index rises. This relies on the cells
                    // arriving sorted by row.
                    if (row < cell.RowIndex)
                    {
                        // Each rise of RowIndex opens exactly one row element, even when indexes
                        // jump, so a gap in row numbers produces no empty row.
                        currentRow = this.Generator.CreateRow();
                        result.Add(currentRow);
                        row = cell.RowIndex;
                    }

                    // Generators other than the XML one skip continuation cells, because the
                    // starting cell's RowSpan already covers them. The XML generator keeps the
                    // continuation cells and marks them with an attribute instead.
                    if(!isXmlGenerator && cell.RowSpanType==TableRowSpanType.Span)
                    {
                        // The skipped cell adds nothing to the row, so its position is covered
                        // only by the merge from the cell above.
                        continue;
                    }

                    // Cells with no title keep whatever indent the shared format held from the
                    // previous cell that set it.
                    if (cell.Format.IsNotNull() && cell.Title.IsNotNull())
                    {
                        // The format object is shared by many cells, so the indent is set on it
                        // immediately before each cell is built from it.
                        cell.Format.IndentLevel = cell.Title.IndentLevel;
                    }

                    // The XML generator gets a row span of 0 because it expresses vertical merges
                    // through the attribute added below.
                    var xcell = Generator.CreateColumn(string.Empty, cell.Format, isXmlGenerator?0:cell.RowSpan, cell.ColSpan);
                    // A title becomes one paragraph with one part per element, in element order;
                    // cells without a title get a column element with no paragraph.
                    if (cell.Title.IsNotNull())
                    {
                        var p = Generator.CreateParagraph(string.Empty, cell.Format);
                        foreach (var x in cell.Title)
                        {
                            if (x.Type == PageHeaderCellTitleElementType.Text)
                            {
                                // Text parts use the cell format unchanged, so any boldness comes
                                // from the format; the title's own flags are not read here.
                                p.Add(Generator.CreateFragment(x.Value, cell.Format));
                            }
                            else if (x.Type == PageHeaderCellTitleElementType.UpperX)
                            {
                                p.Add(Generator.CreateUpperIndex(x.Value, cell.Format));
                            }
                            else if (x.Type == PageHeaderCellTitleElementType.Footnote)
                            {
                                // The footnote Value is converted to an integer index, so "10"
                                // points to index 10 in the index root.
                                p.Add(Generator.CreateIndex(x.Value.ToInt()));
                            }
                        }
                        xcell.Add(p);
                    }

                    // Merge markers are added for both Start and Span cells; only Span cells are
                    // dropped, and only for generators other than the XML one.
                    if(cell.RowSpanType!=TableRowSpanType.None)
                    {
                        // The attribute name comes from the span type's description, such as start
                        // or continuation, with the value "tak".
                        xcell.Add(new XAttribute(cell.RowSpanType.GetDescription(), "tak"));
                    }
                    // currentRow is set here as long as the first cell had a non-negative
                    // RowIndex.
                    currentRow.Add(xcell);
                }

            }

            return result;
        }

        /// <summary>
        /// Produces one width element per column, in list order, with the Width value passed
        /// unchanged to the generator.
        /// </summary>
        private IEnumerable<XElement> GetXml(IEnumerable<PageColumn> columns)
        {
            var result = new List<XElement>();
            foreach(var col in columns)
            { 
                var elem = Generator.CreateWordColumnWidth(col.Width);
                result.Add(elem);
            }
          
            return result;
        }


        /// <summary>
        /// Each format is created once and then cached. Every cell that receives it shares the same
        /// instance, so changing one cell's format changes all of them.
        /// </summary>
        protected TableColumnFormatOptions GetValuesFormating()
        {
            // Right-aligned, so numbers line up in the value columns.
            if (valuesFormatting.IsNull())
            {
                valuesFormatting = new TableColumnFormatOptions()
                {
                    CellTextAligment = CellTextAligment.Right,
                    CellTextValueColumns = CellTextAligment.Right,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0,
                    Borders = new Borders(true),
                };
            }
            return valuesFormatting;
        }

        protected TableColumnFormatOptions GetNormalHeaderFormating()
        {
            // Left-aligned, not bold, with all borders. GetCells clones it before removing a
            // title's left border.
            if (normalHeaderFormatting.IsNull())
            {
                normalHeaderFormatting = new TableColumnFormatOptions()
                {
                    CellTextAligment = CellTextAligment.Left,
                    CellTextValueColumns = CellTextAligment.Left,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0,
                    Borders = new Borders(true),
                };
            }
            return normalHeaderFormatting;
        }

        protected TableColumnFormatOptions GetBoldHeaderFormating()
        {
            // Same as the normal format except that it is bold.
            if (boldHeaderFormatting.IsNull())
            {
                boldHeaderFormatting = new TableColumnFormatOptions()
                {
                    CellTextAligment = CellTextAligment.Left,
                    CellTextValueColumns = CellTextAligment.Left,
                    FontSize = 7,
                    IsBold = true,
                    IndentLevel = 0,
                    Borders = new Borders(true),
                };
            }
            return boldHeaderFormatting;
        }

        /// <summary>
        /// Format for the spacer cells between a symbol and its indented title. These cells have
        /// their own border pattern so the row looks merged.
        /// </summary>
        protected TableColumnFormatOptions GetColSpanedFormatting()
        {
            // Created once and kept for the life of this object, since GetCells never clears it.
            if(colSpanedFormatting.IsNull())
            {
                colSpanedFormatting= new TableColumnFormatOptions()
                {
                    CellTextAligment = CellTextAligment.Left,
                    CellTextValueColumns = CellTextAligment.Left,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0,
                    Borders = new Borders(false,true,false,true),
                    
                };
            }
            return colSpanedFormatting;
        }


        /// <summary>
        /// Rounds up so that leftover columns get their own table. For example, 11 columns with a
        /// limit of 4 give 3 tables.
        /// </summary>
        private int GetTablesCount(double dataColumnsCount, double numberOfYearsLimitInOneTable)
        {
            // The integer arguments are widened to double, so the division keeps its fraction
            // before Math.Ceiling. Example: 14 columns and a limit of 5 give 2.8, which rounds up
            // to 3. A limit of 0 makes the quotient infinite, and Convert.ToInt32 then throws an
            // OverflowException.
            return Convert.ToInt32(Math.Ceiling(dataColumnsCount / numberOfYearsLimitInOneTable));
        }
    }
}
