/*
 * Builds a multi-year financial forecast table as XML elements through a generator helper, then
 * appends fixed explanatory paragraphs and a block of numbered index notes. GetRowsReport drives
 * the work. GetColumns lays out five label columns plus one data column per execution placeholder
 * and forecast year, and when there are more data columns than the per-table limit they are cut
 * into index slices. For each slice, or for the whole table, GetCells builds a header row through
 * CreateHeader and one row per document position, and GetXml turns those sorted cells into row and
 * column elements. The generator and document are kept in fields, so GetXml and GetTitle depend on
 * GetRowsReport or GetCells having stored them first.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.RowsReport
{
    /// <summary>
    /// Keeps per-report state in fields: the generator and document stored by GetRowsReport, and
    /// four lazily built format objects shared by the cells of a table. GetXml reads Generator and
    /// GetTitle reads Document, so the private methods work only after GetRowsReport has run on
    /// this instance.
    /// </summary>
    public class RowsReportGenerator
    {

        /// <summary>
        /// Cached formats, built on first use by the matching Get…Formating methods. GetCells sets
        /// the first three back to null on every call. Each table therefore gets fresh instances,
        /// and the font-size increment GetCells applies is not added a second time when the next
        /// slice is built.
        /// </summary>
        TableColumnFormatOptions normalHeaderFormatting;
        TableColumnFormatOptions boldHeaderFormatting;
        TableColumnFormatOptions valuesFormatting;
        /// <summary>
        /// Format for the empty filler cells that indent deeper positions. Unlike the other three
        /// it is never reset, so one instance serves every table built by this object.
        /// </summary>
        TableColumnFormatOptions colSpanedFormatting;

        /// <summary>
        /// Both are set at the start of GetRowsReport. GetXml creates every element through
        /// Generator, and GetTitle reads Document for the text of position 12.
        /// </summary>
        IGeneratorCommonHelper Generator;
        PlaningDocumentModel Document;

        /// <summary>
        /// The label area is TAB_COLS + 2 = 5 columns wide, which matches the five fixed label
        /// columns from GetColumns. The indentation arithmetic in GetCells subtracts each
        /// position's depth from TAB_COLS.
        /// </summary>
        const int TAB_COLS = 3;

        /// <summary>
        /// Returns, in order: an optional title paragraph, one or more tables, the footer
        /// paragraphs and the index-note root. The generator type decides whether tables get a
        /// column-width row. The forecast options decide whether data columns are split across
        /// several tables separated by page breaks.
        /// </summary>
        public IEnumerable<XElement> GetRowsReport(IGeneratorCommonHelper generator, PlaningDocumentModel document, WpfReportOptions options, bool addTitle = false)
        {
            Generator = generator;
            Document = document;

            // Only the XML generator gets the column-width row. GetXml repeats the same test to
            // decide how row spans are written.
            bool IsXML = generator is XmlGeneratorCommonHelper;

            var rows = new List<XElement>();

            if (addTitle)
            {
                // Wieloletnia Prognoza Finansowa
                var formatCenterBold = TableColumnFormatOptions.GetColumnCenterBold();
                // The paragraph starts empty and receives the bold centred text as a fragment, so
                // the index marker can follow it inside the same paragraph.
                var title = generator.CreateParagraph(string.Empty, formatCenterBold);
                title.Add(generator.CreateFragment("Wieloletnia Prognoza Finansowa", formatCenterBold));
                // Index 1 refers to the first entry added to the index-note root at the end of
                // this method.
                title.Add(generator.CreateIndex(1));
                rows.Add(title);
            }
            int tableColumnsCount;
            // The result holds five label columns with Index -1 followed by the data columns
            // numbered from 0. tableColumnsCount counts only the data columns.
            var columns = GetColumns(document, options, out tableColumnsCount);

            // Splitting happens only when it is enabled and the data columns, execution
            // placeholders included, outnumber the per-table limit. When the limit is equal to or
            // above the count, the single-table branch runs.
            if (options.WpfForecast.DivideTableToOptimizeTextWrap && options.WpfForecast.NumberOfYearsLimitInOneTable < tableColumnsCount)
            {
                // For example, 14 data columns with a limit of 5 give Ceiling(14 / 5) = 3 tables.
                int tableCount = GetTablesCount(tableColumnsCount, options.WpfForecast.NumberOfYearsLimitInOneTable);

                var startIndex = 0;

                for (int i = 0; i < tableCount; i++)
                {
                    
                    // Each slice covers limit consecutive data indexes. With 14 columns and limit
                    // 5, the slices are 0–4, 5–9 and 10–13.
                    var endIndex = startIndex + (options.WpfForecast.NumberOfYearsLimitInOneTable - 1);

                    // Only the last slice can run past the final data index. Clamping it makes End
                    // the last existing column instead of a missing one.
                    if (endIndex > tableColumnsCount - 1)
                    {
                        endIndex = tableColumnsCount - 1;
                    }

                    // The range carries the first and last data column of the slice. GetCells and
                    // CreateHeader compare their Year values, and placeholders 0 to 3 are smaller
                    // than any calendar year.
                    var range = new PageColumnRange
                    {
                        Start = columns.Where(x => x.Index == startIndex).FirstOrDefault(),
                        End = columns.Where(x => x.Index == endIndex).FirstOrDefault()
                    };
                    // Every table repeats the five label columns (Index -1), followed only by the
                    // data columns of this slice, so the width row matches the cells built for the
                    // same range.
                    List<PageColumn> columnsList = new List<PageColumn>();
                    columnsList.AddRange(columns.Where(x => x.Index == -1 || (x.Index >= startIndex && x.Index <= endIndex)));

                    // Cells are rebuilt for each slice. The header and every position row are
                    // limited to the execution and year columns inside the range.
                    var cells = GetCells(document, options, range);
                    var xTable = generator.CreateWordTable();

                    // The width row is added to the table before the cell rows, so it comes first
                    // among the table's children.
                    if (IsXML)
                    {
                        var xColumnDivid = generator.CreateRowWordColumnDivid();
                        xColumnDivid.Add(GetXml(columnsList));
                        xTable.Add(xColumnDivid);
                    }
                    // Only the slice that starts at data index 0 is treated as primary. In GetXml,
                    // footnote markers there become numbered indexes, while later slices show them
                    // as plain superscripts.
                    xTable.Add(GetXml(cells, (startIndex == 0)? true : false));
                    rows.Add(xTable);

                    // A page break separates consecutive tables, but none is added after the last
                    // one.
                    if (i < tableCount - 1)
                    {
                        rows.Add(generator.CreatePageDivide());
                    }

                    // startIndex passes the last data index only after the final iteration,
                    // because tableCount is rounded up from the same limit, so no empty table is
                    // produced.
                    startIndex += options.WpfForecast.NumberOfYearsLimitInOneTable;
                }
            }
            else
            {
                // Without a range, every execution column and every year from the budget year to
                // MaxYear goes into one table.
                var cells = GetCells(document, options);
                var xTable = generator.CreateWordTable();

                if (IsXML)
                {
                    var xColumnDivid = generator.CreateRowWordColumnDivid();
                    // Here the width row covers all columns from GetColumns, labels and data
                    // together.
                    xColumnDivid.Add(GetXml(columns));
                    xTable.Add(xColumnDivid);
                }

                // primaryTable keeps its default of true, so footnotes in the single table are
                // numbered indexes.
                xTable.Add(GetXml(cells));

                rows.Add(xTable);
            }

            // The footer paragraphs follow the tables whether or not they were split.
            var row = generator.CreateParagraph(
                "* Informacje zawarte w tej części wieloletniej prognozy finansowej, w tym o spełnieniu relacji określonej w art. 243 ustawy zostaną automatycznie wygenerowane przez aplikację wskazaną przez Ministra Finansów, o której mowa w § 4 ust. 1 rozporządzenia, na podstawie danych historycznych oraz prognozowanych przez jednostkę samorządu terytorialnego.Automatyczne wyliczenia danych na podstawie wartości historycznych i prognozowanych przez jednostkę samorządu terytorialnego dotyczą w szczególności także pozycji 8.3–8.3.1 i pozycji z sekcji 12.");

            rows.Add(row);

            // The same end-note text also heads position 12 in GetTitle, so that row and this note
            // come from one source. When the text is null or empty, the double-asterisk paragraph
            // is left out.
            var content2 = FootnoteContent.GetEndNote2(document);
            if (content2.IsNotNullOrEmpty())
            {
                row = generator.CreateParagraph("** " + content2);
                rows.Add(row);
            }

            // This paragraph is added in every case, after the optional double-asterisk note.
            row = generator.CreateParagraph(
                "x - pozycje oznaczone symbolem „x” sporządza się na okres prognozy kwoty długu, zgodnie z art. 227 ust. 2 ustawy. Okres ten nie podlega wydłużeniu w sytuacji planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji.W przypadku planowania wydatków z tytułu niewymagalnych poręczeń i gwarancji w okresie dłuższym niż okres, na który zaciągnięto oraz planuje się zaciągnąć zobowiązania dłużne, informację o wydatkach z tytułu niewymagalnych poręczeń i gwarancji, wykraczających poza wspomniany okres, należy zamieścić w objaśnieniach do wieloletniej prognozy finansowej.");

            rows.Add(row);

            // Index notes 1 to 10 are registered here. The markers in titles refer to these
            // numbers: 1 on the report title, 2 on the fourth forecast year, and 3 to 10 on
            // positions. Each note text repeats the description passed with the matching title.
            var indexesContentRoot = generator.CreateIndexesContentRoot();
            indexesContentRoot.Add(generator.CreateIndexContent(1, "na-stronie", "Wzór może być stosowany także w układzie pionowym, w którym poszczególne pozycje są przedstawione w kolumnach, a lata w wierszach."));

            indexesContentRoot.Add(generator.CreateIndexContent(2, "na-stronie", "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, z późn. zm.), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy wynikający z art. 227 ustawy."));

            indexesContentRoot.Add(generator.CreateIndexContent(3, "na-stronie", "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy."));

            indexesContentRoot.Add(generator.CreateIndexContent(4, "na-stronie", "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych."));

            indexesContentRoot.Add(generator.CreateIndexContent(5, "na-stronie", "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej."));

            indexesContentRoot.Add(generator.CreateIndexContent(6, "na-stronie", "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące z nadwyżek poprzednich budżetów, łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy."));

            indexesContentRoot.Add(generator.CreateIndexContent(7, "na-stronie", "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego."));

            indexesContentRoot.Add(generator.CreateIndexContent(8, "na-stronie", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia o odpowiednie dla roku prognozy przychody wskazane w art. 217 ust. 2 ustawy. Skutki finansowe wyłączeń ograniczenia, o którym mowa w art. 242 ustawy, zawarte w innych ustawach należy ująć w objaśnieniach dołączanych do wieloletniej prognozy finansowej zgodnie z art. 226 ust. 2a ustawy."));

            indexesContentRoot.Add(generator.CreateIndexContent(9, "na-stronie", "W pozycji należy ująć kwoty wydatków bieżących, o które zostają pomniejszone wydatki bieżące budżetu przy wyliczaniu limitu spłaty zobowiązań określonego po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, na podstawie odrębnych ustaw, bez wydatków bieżących na obsługę długu.W szczególności należy ująć wydatki poniesione w celu realizacji zadań związanych z przeciwdziałaniem COVID-19."));

            indexesContentRoot.Add(generator.CreateIndexContent(10, "na-stronie", "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe."));

            // The index-note root is always the last element, after all tables and footer
            // paragraphs.
            rows.Add(indexesContentRoot);

            return rows;

        }

        /// <summary>
        /// pobiera listę kolumn drukowania raportu
        /// </summary>
        /// <param name="document"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        private List<PageColumn> GetColumns(PlaningDocumentModel document, WpfReportOptions options, out int dataColumnsCount)
        {
            // Also stores the document. Data columns are counted from zero, so each data column's
            // Index equals its position among the data columns, which the slicing in GetRowsReport
            // relies on.
            Document = document;

            dataColumnsCount = 0;

            var budgetYear = document.BudgedYear;

            var lastYear = options.WpfForecast.MaxYear;

            // The five fixed label columns match what GetCells puts on each row: the symbol cell,
            // up to three narrow filler cells, and the wide description. Their count equals
            // TAB_COLS + 2.
            var columns = new List<PageColumn>
            {
                new PageColumn { Width = 45, Index = -1 },
                new PageColumn { Width = 10, Index = -1 },
                new PageColumn { Width = 10, Index = -1 },
                new PageColumn { Width = 10, Index = -1 },
                new PageColumn { Width = 150, Index = -1 }
            };

            // The execution columns get placeholder years 0, 1 and 2 instead of calendar years, so
            // a range check can spot them as values below any real year.
            if (options.WpfForecast.ShowWPFExecutionN3_N2)
            {
                // Each Add uses the current count as Index and then increments it, keeping indexes
                // consecutive whichever flags are on.
                columns.Add(new PageColumn { Width = 45, Index = dataColumnsCount, Year = 0 });
                dataColumnsCount++;
                columns.Add(new PageColumn { Width = 45, Index = dataColumnsCount, Year = 1 });
                dataColumnsCount++;
                columns.Add(new PageColumn { Width = 45, Index = dataColumnsCount, Year = 2 });
                dataColumnsCount++;
            }
            if (options.WpfForecast.ShowForecastExecutionN1)
            {
                // Year 3 marks the N-1 execution column. It sits right after the placeholders 0–2
                // and is checked against the slice's Start and End years.
                columns.Add(new PageColumn { Width = 45, Index = dataColumnsCount, Year = 3 });
                dataColumnsCount++;
            }

            // Adds one column per year from the budget year through MaxYear inclusive. If MaxYear
            // is below the budget year, no year columns are added. Example: budget year 2021,
            // MaxYear 2030 and both flags on give placeholders at indexes 0–3 and years at 4–13,
            // so 14 data columns.
            for (int year = budgetYear; year <= lastYear; year++)
            {
                columns.Add(new PageColumn
                {
                    Width = 45,
                    Index = dataColumnsCount,
                    Year = year
                });
                dataColumnsCount++;
            }

            return columns;
        }

        /// <summary>
        /// Builds the header row and one row per position as a flat list of cells with row and
        /// column coordinates, then returns them sorted. When a range is given, only the execution
        /// and year columns inside it are emitted. The tests used are the same as in CreateHeader,
        /// so captions and values line up.
        /// </summary>
        private IEnumerable<PageHeaderCell> GetCells(PlaningDocumentModel document, WpfReportOptions options, PageColumnRange range = null)
        {
            Document = document;

            // Forces fresh format instances for this call. The cached ones from a previous slice
            // already carry the font-size increment below.
            this.boldHeaderFormatting = null;
            this.normalHeaderFormatting = null;
            this.valuesFormatting = null;

            var cells = new List<PageHeaderCell>();

            // Section 11 rows are shown only when printer settings exist and enable them. With no
            // printer settings, the section is hidden.
            var showEOP = document.PrinterSettings.IsNotNull() ? document.PrinterSettings.Wpf.ShowEOP.BoolValue : false;
            // Section 12 rows are shown only when the header's value is non-zero.
            var showPodstawaPrawnaProcNaprawczejWPF = document.Header.PodstawaPrawnaProcNaprawczejWPF != 0;

            var colIndex = 0;
            var rowIndex = 0;

            var boldFormatting = GetBoldHeaderFormating();
            var normalFormatting = GetNormalHeaderFormating();
            var valuesFormatting = GetValuesFormating();

            // When the three execution columns are hidden, header, label and value text each grow
            // by one point over the default size of 7, giving 8. The formats were just recreated,
            // so this happens once per table.
            if (options.WpfForecast.ShowWPFExecutionN3_N2 == false)
            {
                boldFormatting.FontSize += 1;
                normalFormatting.FontSize += 1;
                valuesFormatting.FontSize += 1;
            }

            var budgetYear = document.BudgedYear;

            var lastYear = options.WpfForecast.MaxYear;

            // CreateHeader fills row 0 and advances colIndex past the header cells. rowIndex is
            // only read there, so the first position row is 1.
            CreateHeader(ref cells, ref colIndex, ref rowIndex, boldFormatting, budgetYear, lastYear, options, range);

            rowIndex++;

            // Positions are emitted in the document's order. Each kept position takes one row and
            // restarts at column 0.
            foreach (var position in document.WPF.Positions)
            {
                colIndex = 0;

                var symbol = position.Symbol;
                // These symbols are never printed in this layout. Any symbol containing the text
                // art15zoc is skipped as well.
                if (symbol == "8.1_vROD_2020" || symbol == "8.1_vROD_2026" || symbol == "8.2_v2026" || symbol.Contains("art15zoc")) continue;
                if (!showEOP && (symbol == "11" || symbol == "11.1" || symbol == "11.1.1" || symbol == "11.2")) continue;
                if (!showPodstawaPrawnaProcNaprawczejWPF && (symbol == "12" || symbol == "12.1" || symbol == "12.2" || symbol == "12.3")) continue;
                // A symbol with no dot is a section. It gets one bold title spanning the whole
                // label area and no separate symbol cell, because GetTitle already puts the
                // section number in front of the text.
                if (!symbol.Contains(".")) // dzialy
                {
                    cells.Add(new PageHeaderCell()
                    {
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        ColSpan = TAB_COLS + 2,
                        Format = boldFormatting,
                        Title = GetTitle(symbol)
                    });
                    colIndex++;
                }
                else
                {
                    // A sub-position gets two cells: the symbol itself in the first label column,
                    // and the described title, which is moved and widened below according to
                    // depth.
                    var titleCell = new PageHeaderCell()
                    {
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = normalFormatting,
                        Title = new PageHeaderCellTitle(symbol)
                    };
                    var cellTitle = new PageHeaderCell()
                    {
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = normalFormatting,
                        Title = GetTitle(symbol)
                    };

                    // Position 8.2 starts a two-row merge in both label cells. The 8.2_v2020
                    // branch below marks its own label cells as continuation (Span) cells.
                    if(symbol == "8.2")
                    {
                        titleCell = new PageHeaderCell()
                        {
                            ColIndex = colIndex,
                            RowIndex = rowIndex,
                            Format = normalFormatting,
                            RowSpan = 2,
                            RowSpanType = TableRowSpanType.Start,
                            Title = new PageHeaderCellTitle(symbol)
                        };
                        cellTitle = new PageHeaderCell()
                        {
                            ColIndex = colIndex,
                            RowIndex = rowIndex,
                            Format = normalFormatting,
                            RowSpan = 2,
                            RowSpanType = TableRowSpanType.Start,
                            Title = GetTitle(symbol)
                        };
                    }
                    // Continuation cells carry no title. In XML output they are still written,
                    // with a span attribute. For other generators GetXml drops them, so the merged
                    // cell started by 8.2 covers that row.
                    if (symbol == "8.2_v2020")
                    {
                        titleCell = new PageHeaderCell()
                        {
                            ColIndex = colIndex,
                            RowIndex = rowIndex,
                            Format = normalFormatting,
                            RowSpanType = TableRowSpanType.Span
                        };
                        cellTitle = new PageHeaderCell()
                        {
                            ColIndex = colIndex,
                            RowIndex = rowIndex,
                            Format = normalFormatting,
                            RowSpanType = TableRowSpanType.Span
                        };
                    }
                    // The symbol cell is added before the fillers and the title, so sorting by
                    // column keeps it leftmost.
                    cells.Add(titleCell);
                    colIndex++;
                    var dotsCount = symbol.Where(x => x == '.').Count() - 1;
                    // The title widens by the columns not used for indentation. difference is 4
                    // for depth 0, 3 for depth 1 and 2 for depth 2. For depth 3 it is 1, and the
                    // span is left at its initial value.
                    var difference = TAB_COLS - dotsCount + 1;
                    if (difference > 1)
                    {
                        cellTitle.ColSpan += difference;
                    }

                    // One empty filler cell per depth level sits between the symbol and the title,
                    // so deeper positions start their description further right. Filler cells in
                    // the 8.2_v2020 row are also marked as continuation cells.
                    if (dotsCount > 0)
                    {
                        for (var i = 0; i < dotsCount; i++)
                        {
                            var fillTab = new PageHeaderCell()
                            {
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = GetColSpanedFormatting(),
                                Title = new PageHeaderCellTitle(string.Empty)
                            };
                            if(symbol == "8.2_v2020")
                            {
                                fillTab.RowSpanType = TableRowSpanType.Span;
                            }
                            cells.Add(fillTab);
                            colIndex++;
                        }
                        // The title goes after the fillers. Its format is cloned so that switching
                        // off its left border does not change the shared normal format used by
                        // every other label cell.
                        cellTitle.ColIndex = colIndex;
                        cellTitle.Format =normalFormatting.Clone() as TableColumnFormatOptions;
                        cellTitle.Format.Borders.Left = false;
                    }
                    cells.Add(cellTitle);
                    colIndex++;
                }

                // The three execution values are filled in the same order as the header captions:
                // Execution03, Execution02, then Plan3Quartel01.
                if (options.WpfForecast.ShowWPFExecutionN3_N2)
                {
                    // They appear only in an unsplit table or in the slice whose first column is
                    // placeholder 0. This matches the header test in CreateHeader.
                    if (range.IsNull() || range.Start.Year == 0)
                    {
                        if (symbol == "8.4" || symbol == "8.4.1") //informacje o spelnieniu relacji okreslonej w/w wzorze
                        {
                            // Positions 8.4 and 8.4.1 get an 'x' cell from GetBoolExecutionValue
                            // in each of the three execution columns.
                            cells.Add(GetBoolExecutionValue(symbol, position.Execution03.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            cells.Add(GetBoolExecutionValue(symbol, position.Execution02.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            cells.Add(GetBoolExecutionValue(symbol, position.Plan3Quartel01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                        }
                        else if (symbol == "7" || symbol == "8" || symbol == "9" || symbol == "10" || symbol == "11" || symbol == "12") //nagłowki drugiego poziomu
                        {
                            // Section rows get empty value cells, so the row still has one cell
                            // for each execution caption.
                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(string.Empty)
                            });
                            colIndex++;
                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(string.Empty)
                            });
                            colIndex++;
                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(string.Empty)
                            });
                            colIndex++;
                        }
                        else if (symbol == "5.1.1.3" || symbol == "5.1.1.3.1" || symbol == "5.1.1.3.2" || symbol == "5.1.1.3.3" || symbol == "8.2_v2020" || symbol == "8.3" || symbol == "8.3.1" || symbol == "10.9")
                        {
                            // For these positions a zero is shown as 'x'. Other values use
                            // XmlHelper's number format, not the percent format that GetValueCell
                            // applies to 8.2_v2020, 8.3 and 8.3.1.
                            var value01 = position.Execution03.DecimalValue == 0 ? "x" : XmlHelper.ValueToDoublePrecision(position.Execution03.DecimalValue);
                            var value02 = position.Execution02.DecimalValue == 0 ? "x" : XmlHelper.ValueToDoublePrecision(position.Execution02.DecimalValue);
                            var value03 = position.Plan3Quartel01.DecimalValue == 0 ? "x" : XmlHelper.ValueToDoublePrecision(position.Plan3Quartel01.DecimalValue);

                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(value01)
                            });
                            colIndex++;
                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(value02)
                            });
                            colIndex++;
                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(value03)
                            });
                            colIndex++;
                        }
                        else
                        {
                            // All other positions go through GetValueCell, which picks percent,
                            // TAK/NIE or number formatting by symbol.
                            cells.Add(GetValueCell(symbol, position.Execution03.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            cells.Add(GetValueCell(symbol, position.Execution02.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                            cells.Add(GetValueCell(symbol, position.Plan3Quartel01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                        }
                    }
                }

                if (options.WpfForecast.ShowForecastExecutionN1)
                {
                    // Placeholder year 3 marks the N-1 execution column. The test is true only
                    // when the slice spans year 3, so the N-1 value goes into exactly one table.
                    // This must match the header test
                    // in CreateHeader so values stay under their captions.
                    if (range.IsNull() || (range.Start.Year <= 3 && range.End.Year >= 3))
                    {
                        // The single N-1 execution column reads ExpectedImplementation01 and
                        // applies the same per-symbol rules as the three execution columns above.
                        if (symbol == "8.4" || symbol == "8.4.1") //informacje o spelnieniu relacji okreslonej w/w wzorze
                        {
                            cells.Add(GetBoolExecutionValue(symbol, position.ExpectedImplementation01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                        }
                        else if (symbol == "7" || symbol == "8" || symbol == "9" || symbol == "10" || symbol == "11" || symbol == "12") //nagłowki drugiego poziomu
                        {
                            // The section row gets one empty cell, matching the single N-1
                            // caption.
                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(string.Empty)
                            });
                            colIndex++;
                        }
                        else if (symbol == "5.1.1.3" || symbol == "5.1.1.3.1" || symbol == "5.1.1.3.2" || symbol == "5.1.1.3.3" || symbol == "8.2_v2020" || symbol == "8.3" || symbol == "8.3.1" || symbol == "10.9")
                        {
                            // A zero value again becomes 'x' for these positions. Anything else
                            // prints in the plain number format.
                            var value = position.ExpectedImplementation01.DecimalValue == 0 ? "x" : XmlHelper.ValueToDoublePrecision(position.ExpectedImplementation01.DecimalValue);

                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle(value)
                            });
                            colIndex++;
                        }
                        else
                        {
                            cells.Add(GetValueCell(symbol, position.ExpectedImplementation01.DecimalValue, colIndex, rowIndex, valuesFormatting));
                            colIndex++;
                        }
                    }
                }

                // Year cells pass the same range test as the year captions in CreateHeader. A
                // placeholder start year (0 to 3) is below every calendar year, so a slice that
                // begins with execution columns still includes years up to its end.
                for (int year = budgetYear; year <= lastYear; ++year)
                {
                    if (range.IsNotNull() && (range.Start.Year > year || range.End.Year < year))
                    {
                        continue;
                    }

                    // The first forecast with a matching Rok supplies the value. Without one, a
                    // substitute cell is still added, so every header caption has a cell below it.
                    var forecast = position.Forecasts.Where(x => x.Rok == year).FirstOrDefault();

                    if (forecast.IsNotNull())
                    {
                        cells.Add(GetValueCell(symbol, forecast.DecimalValue, colIndex, rowIndex, valuesFormatting));
                    }
                    else
                    {
                        // For these positions, a missing forecast shows 'x' after the budget year.
                        // In the budget year itself it falls through to the zero formatting below.
                        if (year > budgetYear && (symbol == "5.1.1.3" || symbol == "5.1.1.3.1" || symbol == "5.1.1.3.2" || symbol == "5.1.1.3.3"
                            || symbol == "8.2_v2020" || symbol == "8.3" || symbol == "8.3.1" || symbol == "10.9")) //5.1.1.3 szczegółowe pozycje, 8.2.v2020
                        {
                            cells.Add(new PageHeaderCell()
                            {
                                Symbol = symbol,
                                ColIndex = colIndex,
                                RowIndex = rowIndex,
                                Format = valuesFormatting,
                                Title = new PageHeaderCellTitle("x")
                            });
                        }
                        else
                        {
                            // Section rows get a single non-breaking space (character 160) instead
                            // of a number.
                            if (symbol == "7" || symbol == "8" || symbol == "9" || symbol == "10" || symbol == "11" || symbol == "12") // nagłówki drugiego poziomu
                            {
                                cells.Add(new PageHeaderCell()
                                {
                                    Symbol = symbol,
                                    ColIndex = colIndex,
                                    RowIndex = rowIndex,
                                    Format = valuesFormatting,
                                    Title = new PageHeaderCellTitle((char)160 + string.Empty)
                                });
                            }
                            else if (symbol == "8.1" || symbol == "8.2")
                            {
                                // A missing value for 8.1 or 8.2 appears as zero in decimal's
                                // percent format, which follows the current culture.
                                var value = new decimal(0).ToString("P");
                                cells.Add(new PageHeaderCell()
                                {
                                    Symbol = symbol,
                                    ColIndex = colIndex,
                                    RowIndex = rowIndex,
                                    Format = valuesFormatting,
                                    Title = new PageHeaderCellTitle(value)
                                });
                            }
                            else
                            {
                                // Any other missing forecast prints as zero in XmlHelper's number
                                // format.
                                cells.Add(new PageHeaderCell()
                                {
                                    Symbol = symbol,
                                    ColIndex = colIndex,
                                    RowIndex = rowIndex,
                                    Format = valuesFormatting,
                                    Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(new decimal(0)))
                                });
                            }
                        }
                    }
                    // colIndex advances only for years that passed the range test. ColIndex only
                    // orders cells within a row, because GetXml never reads it. Its values can
                    // therefore differ between rows for the same visual column: a section row's
                    // first value sits at 1, while a depth-0 row's sits at 2.
                    colIndex++;
                }

                // rowIndex grows once per kept position, so skipped symbols leave no gaps in row
                // numbers.
                rowIndex++;
            }

            // GetXml starts a new row whenever RowIndex grows, so this ordering is what groups
            // cells into rows and keeps them left to right.
            return cells
                .OrderBy(x => x.RowIndex)
                .ThenBy(x => x.ColIndex);

        }

        /// <summary>
        /// Builds an 'x' cell for the execution columns of positions 8.4 and 8.4.1, using the given
        /// symbol, coordinates and format.
        /// </summary>
        private PageHeaderCell GetBoolExecutionValue(string symbol, decimal value, int colIndex, int rowIndex, TableColumnFormatOptions format)
        {
            return new PageHeaderCell()
            {
                Symbol = symbol,
                ColIndex = colIndex,
                RowIndex = rowIndex,
                Format = format,
                Title = new PageHeaderCellTitle("x")
            };
        }

        /// <summary>
        /// Turns one value into a cell, with the text chosen by symbol. Ratio positions show as
        /// percentages, with zero shown as 'x'. Compliance positions 8.4 and 8.4.1 show TAK when
        /// the value is positive and NIE otherwise, including zero and negatives. Everything else
        /// uses XmlHelper's number formatting.
        /// </summary>
        private PageHeaderCell GetValueCell(string symbol, decimal value, int colIndex, int rowIndex, TableColumnFormatOptions format)
        {
            if (symbol == "8.1" || symbol == "8.2" || symbol == "8.2_v2020" || symbol == "8.3" || symbol == "8.3.1")
            {
                if (value == decimal.Zero)
                {
                    return new PageHeaderCell()
                    {
                        Symbol = symbol,
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = format,
                        Title = new PageHeaderCellTitle("x")
                    };
                }
                // The P format multiplies by 100, so a stored 0.1234 prints as 12.34 % in a
                // culture whose percent precision is 2.
                return new PageHeaderCell()
                {
                    Symbol = symbol,
                    ColIndex = colIndex,
                    RowIndex = rowIndex,
                    Format = format,
                    Title = new PageHeaderCellTitle(value.ToString("P"))
                };
            }
            //informacje o spelnieniu relacji okreslonej w/w wzorze
            else if (symbol == "8.4" || symbol == "8.4.1")
            {
                // Only a strictly positive value counts as met. Zero or any negative value gives
                // NIE.
                var sValue = value > 0 ? "TAK" : "NIE";
                return new PageHeaderCell()
                {
                    Symbol = symbol,
                    ColIndex = colIndex,
                    RowIndex = rowIndex,
                    Format = format,
                    Title = new PageHeaderCellTitle(sValue)
                };
            }
            else
            {
                return new PageHeaderCell()
                {
                    Symbol = symbol,
                    ColIndex = colIndex,
                    RowIndex = rowIndex,
                    Format = format,
                    Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(value))
                };
            }
        }

        /// <summary>
        /// pobiera tytuł dla pozycji symboli
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        private PageHeaderCellTitle GetTitle(string symbol)
        {
            var dotsCount = symbol.Where(x => x == '.').Count() - 1;

            // Maps each known symbol to its printed description. Trailing parts such as ', w tym:'
            // or ', z tego:' are added as further title elements. In the calls that pass a number
            // and a text, these match index notes 3 to 10 registered in GetRowsReport.
            switch (symbol)
            {
                case "1":
                    return new PageHeaderCellTitle("1. Dochody ogółem", true, indentLevel: dotsCount);

                case "1.1":
                    return new PageHeaderCellTitle("Dochody bieżące", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", z tego:")
                    };
                case "1.1.1":
                    return new PageHeaderCellTitle("dochody z tytułu udziału we wpływach z podatku dochodowego od osób fizycznych",
                        indentLevel: dotsCount);
                case "1.1.2":
                    return new PageHeaderCellTitle(
                        "dochody z tytułu udziału we wpływach z podatku dochodowego od osób prawnych", indentLevel: dotsCount);
                case "1.1.3":
                    return new PageHeaderCellTitle("z subwencji ogólnej", indentLevel: dotsCount);
                case "1.1.4":
                    // The number 3 and the text here are the same as index note 3 in
                    // GetRowsReport.
                    return new PageHeaderCellTitle("z tytułu dotacji i środków przeznaczonych na cele bieżące", true, true, "3",
                        "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy.", dotsCount);
                case "1.1.5":
                    return new PageHeaderCellTitle("pozostałe dochody bieżące", false, true, "4",
                        "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych.", dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "1.1.5.1":
                    return new PageHeaderCellTitle("z podatku od nieruchomości", indentLevel: dotsCount);

                case "1.2":
                    return new PageHeaderCellTitle("Dochody majątkowe", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "1.2.1":
                    return new PageHeaderCellTitle("ze sprzedaży majątku", true, indentLevel: dotsCount);
                case "1.2.2":
                    return new PageHeaderCellTitle("z tytułu dotacji oraz środków przeznaczonych na inwestycje",
                        indentLevel: dotsCount);

                case "2":
                    return new PageHeaderCellTitle("2. Wydatki ogółem", true, indentLevel: dotsCount);

                case "2.1":
                    return new PageHeaderCellTitle("Wydatki bieżące", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "2.1.1":
                    return new PageHeaderCellTitle("na wynagrodzenia i składki od nich naliczane", indentLevel: dotsCount);
                case "2.1.2":
                    return new PageHeaderCellTitle("z tytułu poręczeń i gwarancji", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "2.1.2.1":
                    return new PageHeaderCellTitle(
                        "gwarancje i poręczenia podlegające wyłączeniu z limitu spłaty zobowiązań, o którym mowa w art. 243 ustawy",
                        true, indentLevel: dotsCount);

                case "2.1.3":
                    return new PageHeaderCellTitle("wydatki na obsługę długu", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "2.1.3.1":
                    return new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, " +
                                                   "o którym mowa w art. 243 ustawy, w terminie nie dłuższym niż 90 dni " +
                                                   "po zakończeniu programu, projektu lub zadania i otrzymaniu refundacji " +
                                                   "z tych środków (bez odsetek i dyskonta od zobowiązań na wkład krajowy)",
                                                   true, indentLevel: dotsCount);
                case "2.1.3.2":
                    return new PageHeaderCellTitle("odsetki i dyskonto podlegające wyłączeniu z limitu spłaty zobowiązań, " +
                                                    "o którym mowa w art. 243 ustawy, z tytułu zobowiązań zaciągniętych " +
                                                    "na wkład krajowy", true, indentLevel: dotsCount);
                case "2.1.3.3":
                    return new PageHeaderCellTitle("pozostałe odsetki i dyskonto podlegające wyłączeniu z limitu " +
                                                   "spłaty zobowiązań, o którym mowa w art. 243 ustawy", true, indentLevel: dotsCount);

                case "2.2":
                    return new PageHeaderCellTitle("Wydatki majątkowe", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "2.2.1":
                    return new PageHeaderCellTitle("Inwestycje i zakupy inwestycyjne, o których mowa w art. 236 ust. 4 pkt 1 ustawy",
                        indentLevel: dotsCount)
                        {
                            new PageHeaderCellTitleElement(", w tym:")
                        };
                case "2.2.1.1":
                    return new PageHeaderCellTitle("wydatki o charakterze dotacyjnym na inwestycje i zakupy inwestycyjne",
                        indentLevel: dotsCount);

                case "3":
                    return new PageHeaderCellTitle("3. Wynik budżetu", true, indentLevel: dotsCount);
                case "3.1":
                    return new PageHeaderCellTitle("Kwota prognozowanej nadwyżki budżetu przeznaczana na spłatę kredytów, pożyczek i wykup papierów wartościowych", false, true, "5",
                        "Inne przeznaczenie nadwyżki budżetowej wymaga określenia w objaśnieniach do wieloletniej prognozy finansowej.", indentLevel: dotsCount);

                case "4":
                    return new PageHeaderCellTitle("4. Przychody budżetu", true, indentLevel: dotsCount);

                case "4.1":
                    return new PageHeaderCellTitle("Kredyty, pożyczki, emisja papierów wartościowych", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "4.1.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, indentLevel: dotsCount);

                case "4.2":
                    return new PageHeaderCellTitle("Nadwyżka budżetowa z lat ubiegłych", true, true, "6",
                        "W pozycji należy ująć środki pieniężne znajdujące się na rachunku budżetu pochodzące " +
                        "z nadwyżek poprzednich budżetów, łącznie z niewykorzystanymi środkami, o których mowa w art. 217 ust. 2 pkt 8 ustawy.", dotsCount)
                        {
                            new PageHeaderCellTitleElement(", w tym:")
                        };
                case "4.2.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, indentLevel: dotsCount);

                case "4.3":
                    return new PageHeaderCellTitle("Wolne środki, o których mowa w art. 217 ust.2 pkt 6 ustawy", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "4.3.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, indentLevel: dotsCount);

                case "4.4":
                    return new PageHeaderCellTitle("Spłaty udzielonych pożyczek w latach ubiegłych", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "4.4.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, indentLevel: dotsCount);

                case "4.5":
                    return new PageHeaderCellTitle("Inne przychody niezwiązane z zaciągnięciem długu", true, true, "7",
                        "W pozycji należy ująć w szczególności przychody pochodzące z prywatyzacji majątku jednostki samorządu terytorialnego.", dotsCount)
                        {
                            new PageHeaderCellTitleElement(", w tym:")
                        };
                case "4.5.1":
                    return new PageHeaderCellTitle("na pokrycie deficytu budżetu", true, indentLevel: dotsCount);

                case "5":
                    return new PageHeaderCellTitle("5. Rozchody budżetu", true, indentLevel: dotsCount);
                case "5.1":
                    return new PageHeaderCellTitle("Spłaty rat kapitałowych kredytów i pożyczek oraz wykup papierów wartościowych", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "5.1.1":
                    return new PageHeaderCellTitle("łączna kwota przypadających na dany rok kwot ustawowych wyłączeń z limitu spłaty zobowiązań", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", z tego:")
                    };
                case "5.1.1.1":
                    return new PageHeaderCellTitle("kwota przypadających na dany rok kwot wyłączeń określonych " +
                                                   "w art. 243 ust. 3 ustawy", true, indentLevel: dotsCount);
                case "5.1.1.2":
                    return new PageHeaderCellTitle("kwota przypadających na dany rok kwot wyłączeń określonych " +
                                                   "w art. 243 ust. 3a ustawy", true, indentLevel: dotsCount);
                case "5.1.1.3":
                    return new PageHeaderCellTitle("kwota wyłączeń z tytułu wcześniejszej spłaty zobowiązań, określonych " +
                                                   "w art. 243 ust. 3b ustawy", indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", z tego:")
                    };
                case "5.1.1.3.1":
                    return new PageHeaderCellTitle("środkami nowego zobowiązania", indentLevel: dotsCount);
                case "5.1.1.3.2":
                    return new PageHeaderCellTitle("wolnymi środkami, o których mowa w art. 217 ust. 2 pkt 6 ustawy",
                        indentLevel: dotsCount);
                case "5.1.1.3.3":
                    return new PageHeaderCellTitle("innymi środkami", indentLevel: dotsCount);
                case "5.1.1.4":
                    return new PageHeaderCellTitle("kwota przypadających na dany rok kwot pozostałych ustawowych wyłączeń " +
                                                   "z limitu spłaty zobowiązań", true, indentLevel: dotsCount);

                case "5.2":
                    return new PageHeaderCellTitle("Inne rozchody niezwiązane ze spłatą długu", true, indentLevel: dotsCount);
                case "6":
                    return new PageHeaderCellTitle("6. Kwota długu", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "6.1":
                    return new PageHeaderCellTitle("Kwota długu, którego planowana spłata dokona się z wydatków",
                        true, indentLevel: dotsCount);

                case "7":
                    return new PageHeaderCellTitle("7. Relacja zrównoważenia wydatków bieżących, o której mowa w art. 242 ustawy", indentLevel: dotsCount);
                case "7.1":
                    return new PageHeaderCellTitle("Różnica między dochodami bieżącymi a wydatkami bieżącymi", true, indentLevel: dotsCount);
                case "7.2":
                    PageHeaderCellTitle title = new PageHeaderCellTitle("Różnica między dochodami bieżącymi, skorygowanymi o środki",
                        false, true, "8", "Skorygowanie o środki dotyczy określonego w art. 242 ustawy powiększenia o odpowiednie dla roku prognozy przychody wskazane w art. 217 ust. 2 ustawy. " +
                        "Skutki finansowe wyłączeń ograniczenia, o którym mowa w art. 242 ustawy, zawarte w innych ustawach należy ująć w objaśnieniach dołączanych do wieloletniej prognozy " +
                        "finansowej zgodnie z art. 226 ust. 2a ustawy.", 0)
                        {
                            new PageHeaderCellTitleElement(" a wydatkami bieżącymi")
                        };
                    // Besides its description and number, 7.2 gets an upper 'x' element through
                    // AddUpperX, which GetXml renders with CreateUpperIndex. Its indent level is
                    // passed as 0, which equals dotsCount for this symbol.
                    title.AddUpperX();
                    return title;

                case "8":
                    return new PageHeaderCellTitle("8. Wskaźnik spłaty zobowiązań", indentLevel: dotsCount);
                case "8.1":
                    return new PageHeaderCellTitle("Relacja określona po lewej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy " +
                                                   "(po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego oraz " +
                                                   "po uwzględnieniu ustawowych wyłączeń przypadających na dany rok)", true, indentLevel: dotsCount);
                case "8.2":
                    return new PageHeaderCellTitle("Relacja określona po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ust. 1 ustawy, ustalona dla danego roku " +
                                                   "(wskaźnik jednoroczny)", true, indentLevel: dotsCount);
                case "8.3":
                    return new PageHeaderCellTitle("Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, " +
                                                   "po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o plan 3. kwartału roku poprzedzającego pierwszy rok prognozy " +
                                                   "(wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)", true, indentLevel: dotsCount);
                case "8.3.1":
                    return new PageHeaderCellTitle("Dopuszczalny limit spłaty zobowiązań określony po prawej stronie nierówności we wzorze, o którym mowa w art. 243 ustawy, " +
                                                   "po uwzględnieniu ustawowych wyłączeń, obliczony w oparciu o wykonanie roku poprzedzającego pierwszy rok prognozy " +
                                                   "(wskaźnik ustalony w oparciu o średnią arytmetyczną z poprzednich lat)", true, indentLevel: dotsCount);
                case "8.4":
                    return new PageHeaderCellTitle("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, " +
                                                   "po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego " +
                                                   "oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o plan 3 kwartałów roku poprzedzającego rok budżetowy", true, indentLevel: dotsCount);
                case "8.4.1":
                    return new PageHeaderCellTitle("Informacja o spełnieniu wskaźnika spłaty zobowiązań określonego w art. 243 ustawy, " +
                                                   "po uwzględnieniu zobowiązań związku współtworzonego przez jednostkę samorządu terytorialnego " +
                                                   "oraz po uwzględnieniu ustawowych wyłączeń, obliczonego w oparciu o wykonanie roku poprzedzającego rok budżetowy", true, indentLevel: dotsCount);

                case "9":
                    return new PageHeaderCellTitle("9. Finansowanie programów, projektów lub zadań realizowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", indentLevel: dotsCount);
                case "9.1":
                    return new PageHeaderCellTitle("Dochody bieżące na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", true, indentLevel: dotsCount);
                case "9.1.1":
                    return new PageHeaderCellTitle("Dotacje i środki o charakterze bieżącym na realizację programu, projektu lub zadania finansowanego z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "9.1.1.1":
                    return new PageHeaderCellTitle("środki określone w art. 5 ust. 1 pkt 2 ustawy", indentLevel: dotsCount);

                case "9.2":
                    return new PageHeaderCellTitle("Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy", indentLevel: dotsCount);
                case "9.2.1":
                    return new PageHeaderCellTitle("Dochody majątkowe na programy, projekty lub zadania finansowane z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 ustawy", indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "9.2.1.1":
                    return new PageHeaderCellTitle("środki określone w art. 5 ust. 1 pkt 2 ustawy", indentLevel: dotsCount);

                case "9.3":
                    return new PageHeaderCellTitle("Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, " +
                                                   "o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy".Trim(), true, indentLevel: dotsCount);
                case "9.3.1":
                    return new PageHeaderCellTitle("Wydatki bieżące na programy, projekty lub zadania finansowane z udziałem środków, " +
                                                   "o których mowa w art. 5 ust. 1 pkt 2 ustawy", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "9.3.1.1":
                    return new PageHeaderCellTitle("finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", indentLevel: dotsCount);

                case "9.4":
                    return new PageHeaderCellTitle("Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, " +
                                                   "o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy".Trim(), indentLevel: dotsCount);
                case "9.4.1":
                    return new PageHeaderCellTitle("Wydatki majątkowe na programy, projekty lub zadania finansowane z udziałem środków, " +
                                                   "o których mowa w art. 5 ust. 1 pkt 2 ustawy", indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "9.4.1.1":
                    return new PageHeaderCellTitle("finansowane środkami określonymi w art. 5 ust. 1 pkt 2 ustawy", indentLevel: dotsCount);
                case "10":
                    return new PageHeaderCellTitle("10. Informacje uzupełniające o wybranych kategoriach finansowych", indentLevel: dotsCount);
                case "10.1":
                    return new PageHeaderCellTitle("Wydatki objęte limitem, o którym mowa w art. 226 ust. 3 pkt 4 ustawy", indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", z tego:")
                    };
                case "10.1.1":
                    return new PageHeaderCellTitle("bieżące", indentLevel: dotsCount);
                case "10.1.2":
                    return new PageHeaderCellTitle("majątkowe", indentLevel: dotsCount);

                case "10.2":
                    return new PageHeaderCellTitle("Wydatki bieżące na pokrycie ujemnego wyniku finansowego samodzielnego publicznego zakładu opieki zdrowotnej", indentLevel: dotsCount);
                case "10.3":
                    return new PageHeaderCellTitle("Wydatki na spłatę zobowiązań przejmowanych w związku z likwidacją lub przekształceniem samodzielnego publicznego zakładu opieki zdrowotnej", indentLevel: dotsCount);

                case "10.4":
                    return new PageHeaderCellTitle("Kwota zobowiązań związku współtworzonego przez jednostkę samorządu " +
                                                   "terytorialnego przypadających do spłaty w danym roku budżetowym, podlegająca doliczeniu zgodnie z art. 244 ustawy",
                                                   true, indentLevel: dotsCount);
                case "10.5":
                    return new PageHeaderCellTitle("Kwota zobowiązań wynikających z przejęcia przez jednostkę samorządu terytorialnego " +
                                                   "zobowiązań po likwidowanych i przekształcanych samorządowych osobach prawnych", indentLevel: dotsCount);

                case "10.6":
                    return new PageHeaderCellTitle("Spłaty, o których mowa w poz. 5.1, wynikające wyłącznie z tytułu zobowiązań już zaciągniętych", true, indentLevel: dotsCount);
                case "10.7":
                    return new PageHeaderCellTitle("Wydatki zmniejszające dług", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "10.7.1":
                    return new PageHeaderCellTitle("spłata zobowiązań wymagalnych z lat poprzednich, innych niż w poz. 10.7.3", true, indentLevel: dotsCount);
                case "10.7.2":
                    return new PageHeaderCellTitle("spłata zobowiązań zaliczanych do tytułu dłużnego – kredyt i pożyczka", true, indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "10.7.2.1":
                    return new PageHeaderCellTitle("zobowiązań zaciągniętych po dniu 1 stycznia 2019 r.", true, indentLevel: dotsCount) { new PageHeaderCellTitleElement(", w tym:") };
                case "10.7.2.1.1":
                    return new PageHeaderCellTitle("dokonywana w formie wydatku bieżącego", true, indentLevel: dotsCount);

                case "10.7.3":
                    return new PageHeaderCellTitle("wypłaty z tytułu wymagalnych poręczeń i gwarancji", true, indentLevel: dotsCount);

                case "10.8":
                    return new PageHeaderCellTitle("Kwota wzrostu(+)/spadku(−) kwoty długu wynikająca z operacji niekasowych (m.in. umorzenia, różnice kursowe)", indentLevel: dotsCount);

                case "10.9":
                    return new PageHeaderCellTitle("Wcześniejsza spłata zobowiązań, wyłączona z limitu spłaty zobowiązań, dokonywana w formie wydatków budżetowych", indentLevel: dotsCount);

                case "10.10":
                    return new PageHeaderCellTitle("Wykup papierów wartościowych, spłaty rat kredytów i pożyczek wraz " +
                                                   "z należnymi odsetkami i dyskontem, odpowiednio emitowanych lub zaciągniętych do równowartości kwoty " +
                                                   "ubytku w wykonanych dochodach jednostki samorządu terytorialnego będącego skutkiem wystąpienia COVID-19", true, indentLevel: dotsCount);

                case "10.11":
                    return new PageHeaderCellTitle("Wydatki bieżące podlegające ustawowemu wyłączeniu z limitu spłaty zobowiązań", false, true, "9",
                        "W pozycji należy ująć kwoty wydatków bieżących, o które zostają pomniejszone wydatki bieżące budżetu przy wyliczaniu limitu spłaty zobowiązań określonego po prawej stronie nierówności we wzorze, " +
                        "o którym mowa w art. 243 ustawy, na podstawie odrębnych ustaw, bez wydatków bieżących na obsługę długu." +
                        "W szczególności należy ująć wydatki poniesione w celu realizacji zadań związanych z przeciwdziałaniem COVID-19.", indentLevel: dotsCount);

                case "11":
                    return new PageHeaderCellTitle("11. Informacje uzupełniające o wybranych rodzajach wydatków budżetowych", false, true, "10",
                        "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe.", indentLevel: dotsCount);

                case "11.1":
                    return new PageHeaderCellTitle("Środki z przedsięwzięcia gromadzone na rachunku bankowym", indentLevel: dotsCount)
                    {
                        new PageHeaderCellTitleElement(", w tym:")
                    };
                case "11.1.1":
                    return new PageHeaderCellTitle("środki na zaspokojenie roszczeń obligatariuszy", true, indentLevel: dotsCount);
                case "11.2":
                    return new PageHeaderCellTitle("Wydatki bieżące z tytułu świadczenia emitenta należnego obligatariuszom, nieuwzględniane w limicie spłaty zobowiązań", true, indentLevel: dotsCount);

                case "12":
                    // The section 12 title is the document's end note, read through the Document
                    // field. It carries footnote 10 as an explicit Footnote element rather than
                    // through constructor arguments.
                    return new PageHeaderCellTitle("12. "+ FootnoteContent.GetEndNote2(Document), false, false, null, null, dotsCount) //informacja o spelnieniu tylko jeżeli pojawia sie w dokumencie
                    {
                        new PageHeaderCellTitleElement(){
                            Type = PageHeaderCellTitleElementType.Footnote,
                            Value = "10",
                            Description = "Pozycje sekcji 11 wykazują wyłącznie jednostki emitujące obligacje przychodowe."
                        }
                    };
                case "12.1":
                    return new PageHeaderCellTitle("Stopień niezachowania relacji zrównoważenia wydatków bieżących, o której mowa w poz. 7.2", indentLevel: dotsCount);
                case "12.2":
                    return new PageHeaderCellTitle("Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4", true, indentLevel: dotsCount);
                case "12.3":
                    return new PageHeaderCellTitle("Stopień niezachowania wskaźnika spłaty zobowiązań, o którym mowa w poz. 8.4.1", true, indentLevel: dotsCount);
                // Unknown symbols get a non-breaking space as their title, so the cell still has a
                // paragraph.
                default:
                    return new PageHeaderCellTitle((char)160 + string.Empty);
            }
        }

        /// <summary>
        /// utworzenie nagłówka tabeli
        /// </summary>
        /// <param name="result"></param>
        /// <param name="colIndex"></param>
        /// <param name="rowIndex"></param>
        /// <param name="format"></param>
        /// <param name="budgetYear"></param>
        /// <param name="lastYear"></param>
        /// <param name="options"></param>
        /// <param name="range"></param>
        private void CreateHeader(ref List<PageHeaderCell> result, ref int colIndex, ref int rowIndex,
            TableColumnFormatOptions format, int budgetYear, int lastYear, WpfReportOptions options, PageColumnRange range = null)
        {
            // The execution captions use the three years before the budget year. For budget year
            // 2021, the captions show 2018, 2019 and 2020, and the N-1 execution column also shows
            // 2020.
            var budgetYear1 = budgetYear - 1;
            var budgetYear2 = budgetYear - 2;
            var budgetYear3 = budgetYear - 3;

            // The caption cell spans TAB_COLS + 2 = 5 columns, covering all label columns, so the
            // data captions follow it.
            result.Add(new PageHeaderCell()
            {
                ColIndex = colIndex,
                RowIndex = rowIndex,
                ColSpan = TAB_COLS + 2,
                Format = format,
                Title = new PageHeaderCellTitle("Wyszczególnienie")
            });

            colIndex++;

            if (options.WpfForecast.ShowWPFExecutionN3_N2)
            {
                // In a split table, the three execution captions appear only in the slice whose
                // first column is placeholder 0. The value rows in GetCells use the same test.
                if (range.IsNull() || range.Start.Year == 0)
                {
                    result.Add(new PageHeaderCell()
                    {
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = format,
                        Title = new PageHeaderCellTitle("Wykonanie " + budgetYear3)
                    });
                    colIndex++;

                    result.Add(new PageHeaderCell()
                    {
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = format,
                        Title = new PageHeaderCellTitle("Wykonanie " + budgetYear2)
                    });
                    colIndex++;

                    result.Add(new PageHeaderCell()
                    {
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = format,
                        Title = new PageHeaderCellTitle("Plan 3 kw. " + budgetYear1)
                    });
                    colIndex++;
                }
            }

            if (options.WpfForecast.ShowForecastExecutionN1)
            {
                // Uses the same test on placeholder year 3 as the value rows in GetCells.
                // The two conditions must change together, or header and value columns shift
                // apart.
                if (range.IsNull() || (range.Start.Year <= 3 && range.End.Year >= 3))
                {
                    // One caption for the N-1 execution column, placed after the three execution
                    // captions when those are shown.
                    result.Add(new PageHeaderCell()
                    {
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = format,
                        Title = new PageHeaderCellTitle("Wykonanie " + budgetYear1)
                    });
                    colIndex++;
                }
            }

            // Year captions pass the same range test as the year cells in GetCells, so each
            // caption sits above its values.
            for (var year = budgetYear; year <= lastYear; ++year)
            {
                if (range.IsNotNull() && (range.Start.Year > year || range.End.Year < year))
                {
                    continue;
                }
                var title = new PageHeaderCellTitle(year.ToString());

                // The fourth forecast year (budget year + 3, e.g. 2024 for 2021) carries footnote
                // 2. Its text is index note 2 in GetRowsReport.
                if (year == budgetYear + 3)
                {
                    title.Add(new PageHeaderCellTitleElement
                    {
                        Type = PageHeaderCellTitleElementType.Footnote,
                        Value = "2",
                        Description =
                    "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych " +
                    "(Dz. U. z 2019 r. poz. 869, z późn. zm.), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje " +
                    "okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania " +
                    "finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy wynikający z art. 227 ustawy."
                    });
                }

                result.Add(new PageHeaderCell()
                {
                    ColIndex = colIndex,
                    RowIndex = rowIndex,
                    Format = format,
                    Title = title
                });

                colIndex++;
            }
        }

        /// <summary>
        /// wygeneruj komórki XElement
        /// </summary>
        /// <param name="cells"></param>
        /// <returns></returns>
        private IEnumerable<XElement> GetXml(IEnumerable<PageHeaderCell> cells, bool primaryTable = true)
        {
            // Converts sorted cells into row elements. A new row element starts whenever a cell's
            // RowIndex exceeds the last one, which is why GetCells returns cells ordered by row
            // and then column. A null sequence yields an empty list.
            bool IsXML = Generator is XmlGeneratorCommonHelper;
            var rows = new List<XElement>();
            if (cells.IsNotNull())
            {

                // Starting at -1 makes the first cell, whose RowIndex is 0 or more, always open a
                // row, so row is set before any column is added to it.
                var rowIndex = -1;
                XElement row = null;

                foreach (var cell in cells)
                {
                    if (rowIndex < cell.RowIndex)
                    {
                        row = Generator.CreateRow();
                        rows.Add(row);
                        rowIndex = cell.RowIndex;
                    }
                    // In XML output every cell is written, continuation cells included. Other
                    // generators skip continuation cells and instead receive the RowSpan on the
                    // starting cell.
                    if (IsXML || cell.RowSpanType != TableRowSpanType.Span)
                    {
                        if (cell.Format.IsNotNull() && cell.Title.IsNotNull())
                        {
                            // Format objects are shared by many cells, so the title's indent level
                            // is written into the format right before this cell's column and
                            // paragraph are created from it.
                            cell.Format.IndentLevel = cell.Title.IndentLevel;
                        }

                        // XML output passes a row span of 0 and marks spans with the attribute
                        // added below.
                        var column = Generator.CreateColumn(string.Empty, cell.Format, IsXML ? 0 : cell.RowSpan, cell.ColSpan);

                        if (cell.Title.IsNotNull())
                        {
                            // All title elements of a cell go into one paragraph as consecutive
                            // parts: plain text, an upper mark, or a footnote marker.
                            var paragraph = Generator.CreateParagraph(string.Empty, cell.Format);

                            foreach (var element in cell.Title)
                            {
                                if (element.Type == PageHeaderCellTitleElementType.Text)
                                {
                                    paragraph.Add(Generator.CreateFragment(element.Value, cell.Format));
                                }
                                else if (element.Type == PageHeaderCellTitleElementType.UpperX)
                                {
                                    paragraph.Add(Generator.CreateUpperIndex(element.Value, cell.Format));
                                }
                                else if (element.Type == PageHeaderCellTitleElementType.Footnote)
                                {
                                    // Footnotes become numbered index references only in the
                                    // primary table. Later slices show the same number as an upper
                                    // index in the cell's format.
                                    if(primaryTable)
                                        paragraph.Add(Generator.CreateIndex(element.Value.ToInt()));
                                    else
                                        paragraph.Add(Generator.CreateUpperIndex(element.Value, cell.Format));
                                }
                            }
                            column.Add(paragraph);
                        }
                        if (cell.RowSpanType != TableRowSpanType.None)
                        {
                            // Start and Span cells get an attribute named by the enum value's
                            // description, with the value 'tak'. Cells with None get no attribute.
                            // For non-XML output only Start cells reach this point.
                            column.Add(new XAttribute(cell.RowSpanType.GetDescription(), "tak"));
                        }

                        row.Add(column);
                    }
                }
            }

            return rows;
        }

        /// <summary>
        /// Builds the width row with one width element per column, in the order given: label
        /// columns first, then data columns, as GetColumns builds them.
        /// </summary>
        private IEnumerable<XElement> GetXml(IEnumerable<PageColumn> columns)
        {
            var nodes = new List<XElement>();
            foreach (var col in columns)
            {
                var node = Generator.CreateWordColumnWidth(col.Width);
                nodes.Add(node);
            }

            return nodes;
        }
        /// <summary>
        /// formatowanie wyrównania wartości w kolumnie
        /// </summary>
        /// <returns></returns>
        protected TableColumnFormatOptions GetValuesFormating()
        {
            // Right-aligned 7-point value format with all borders. It is created once and reused
            // until GetCells clears it.
            if (valuesFormatting.IsNull())
            {
                valuesFormatting = new TableColumnFormatOptions
                {
                    CellTextAligment = CellTextAligment.Right,
                    CellTextValueColumns = CellTextAligment.Right,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0,
                    Borders = new Borders(true)
                };
            }
            return valuesFormatting;
        }

        protected TableColumnFormatOptions GetNormalHeaderFormating()
        {
            // Left-aligned, non-bold label format. Cells whose left border must be hidden get a
            // clone of it, so this shared instance keeps all its borders.
            if (normalHeaderFormatting.IsNull())
            {
                normalHeaderFormatting = new TableColumnFormatOptions
                {
                    CellTextAligment = CellTextAligment.Left,
                    CellTextValueColumns = CellTextAligment.Left,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0,
                    Borders = new Borders(true)
                };
            }
            return normalHeaderFormatting;
        }

        protected TableColumnFormatOptions GetBoldHeaderFormating()
        {
            // Bold variant used for the header captions and section rows. It is reset by GetCells
            // like the other two cached formats.
            if (boldHeaderFormatting.IsNull())
            {
                boldHeaderFormatting = new TableColumnFormatOptions
                {
                    CellTextAligment = CellTextAligment.Left,
                    CellTextValueColumns = CellTextAligment.Left,
                    FontSize = 7,
                    IsBold = true,
                    IndentLevel = 0,
                    Borders = new Borders(true)
                };
            }
            return boldHeaderFormatting;
        }

        protected TableColumnFormatOptions GetColSpanedFormatting()
        {
            if (colSpanedFormatting.IsNull())
            {
                // Filler cells use Borders(false, true, false, true), a partial set, unlike the
                // all-sides Borders(true) of the other formats.
                colSpanedFormatting = new TableColumnFormatOptions
                {
                    CellTextAligment = CellTextAligment.Left,
                    CellTextValueColumns = CellTextAligment.Left,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0,
                    Borders = new Borders(false, true, false, true)
                };
            }
            return colSpanedFormatting;
        }

        /// <summary>
        /// uzyskaj ilosc tablic, na jaka podzielony raport jezeli kolumny lat sceisniete (endnote2)
        /// </summary>
        /// <param name="dataColumnsCount"></param>
        /// <param name="numberOfYearsLimitInOneTable"></param>
        /// <returns></returns>
        private int GetTablesCount(double dataColumnsCount, double numberOfYearsLimitInOneTable)
        {
            // Divides as doubles and rounds up: 14 columns with a limit of 5 give 2.8, so 3
            // tables, while exactly 15 with 5 gives 3. The caller reaches this only when the limit
            // is smaller than the column count.
            return Convert.ToInt32(Math.Ceiling(dataColumnsCount / numberOfYearsLimitInOneTable));
        }
    }
}
