/*
 * Produces the cells for one page of a transposed forecast table, where columns are forecast
 * positions and rows are periods. The abstract base builds three things: the column list (an Lp
 * column plus one per position symbol), a label column of period names, and one value cell per
 * position and period, formatted by symbol as percentages, yes/no flags, placeholders or numbers.
 * Subclasses fix which PageHeader they serve and return a hand-built multi-row heading. The column
 * and value methods both store the document in Document, and the formatting objects are created on
 * first use and reused by later calls on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020.ColumnsReport
{
    /// <summary>
    /// Subclasses must supply PageHeader, which selects the symbols, the widths and the
    /// footnote-or-upper-x choice, and must supply GetHeaderCells.
    /// </summary>
    public abstract class PageHeaderCellsGenerator
    {
        /// <summary>
        /// These are created lazily by the two GetDefault...Formating methods and then shared, so
        /// every cell this instance builds references the same object; mutating one cell's Format
        /// changes all of them.
        /// </summary>
        private TableColumnFormatOptions defaultHeaderFormatting = null;
        private TableColumnFormatOptions defaultValuesFormatting = null;
        public abstract PageHeader PageHeader { get; }
        /// <summary>
        /// Set by GetColumns and GetValueCells. It stays null until one of them runs, so subclasses
        /// can rely on it only after that.
        /// </summary>
        protected PlaningDocumentModel Document { get; private set; }
        public abstract IEnumerable<PageHeaderCell> GetHeaderCells();
        /// <summary>
        /// Widths are read by position: index 0 is the Lp column and index k is the k-th symbol. A
        /// non-empty width list therefore needs one more entry than there are symbols, or indexing
        /// throws ArgumentOutOfRangeException. An empty list gives every column width 50. Example:
        /// symbols [1, 1.1] and widths [20, 40, 40] give Lp 20, 1 40 and 1.1 40.
        /// </summary>
        public virtual IEnumerable<PageColumn> GetColumns(PlaningDocumentModel document, WpfReportOptions options)
        {
            Document = document;
            List<PageColumn> columns = new List<PageColumn>();
            // Reads the symbols straight from PageHeader rather than through GetSymbols, so an
            // override of GetSymbols changes the value cells but not this column list.
            List<string> symbols = PageHeader.GetPageHeaderSymbols();
            List<double> columnWitds = PageHeader.GetPageWidth();
            int index = 0;
            double colWidth = columnWitds.Count > 0 ? columnWitds[index] : 50;
            columns.Add(new PageColumn() { Symbol = "Lp", Width = colWidth });
            index++;
            foreach (string symbol in symbols)
            {
                colWidth = columnWitds.Count > 0 ? columnWitds[index] : 50;
                columns.Add(new PageColumn() { Symbol = symbol, Width = colWidth });
                index++;
            }
            return columns;
        }

        protected TableColumnFormatOptions GetDefaultValuesFormating()
        {
            if (defaultValuesFormatting.IsNull())
            {
                defaultValuesFormatting = new TableColumnFormatOptions()
                {
                    CellTextAligment = CellTextAligment.Right,
                    CellTextValueColumns = CellTextAligment.Right,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0
                };
            }
            return defaultValuesFormatting;
        }

        protected TableColumnFormatOptions GetDefaultHeaderFormating()
        {
            if (defaultHeaderFormatting.IsNull())
            {
                defaultHeaderFormatting = new TableColumnFormatOptions()
                {
                    CellTextAligment = CellTextAligment.Center,
                    CellTextValueColumns = CellTextAligment.Center,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0
                };
            }
            return defaultHeaderFormatting;

        }

        /// <summary>
        /// Each returned symbol becomes one value column in GetValueCells, in list order, whether
        /// or not a matching position exists.
        /// </summary>
        protected virtual List<string> GetSymbols()
        {
            return PageHeader.GetPageHeaderSymbols();
        }

        /// <summary>
        /// Lays out cells with periods as rows and positions as columns. Column 0 holds the period
        /// labels, and each symbol takes the next column. Row numbers are built once for the labels
        /// and again for each symbol, using the same flags and year range, so labels and values
        /// line up. Example: with BudgedYear 2021, MaxYear 2024 and both options on, rows 0-2 are
        /// Wykonanie 2018, Wykonanie 2019 and Plan 3 kw. 2020; row 3 is Wykonanie 2020; rows 4-7
        /// are the years 2021-2024.
        /// </summary>
        public virtual IEnumerable<PageHeaderCell> GetValueCells(PlaningDocumentModel document, WpfReportOptions options)
        {
            Document = document;
            List<PageHeaderCell> cells = new List<PageHeaderCell>();
            List<string> symbols = GetSymbols();

            // Period labels in column 0 use the centred header format; all position cells use the
            // right-aligned values format.
            TableColumnFormatOptions formatting = GetDefaultHeaderFormating();
            TableColumnFormatOptions valuesFormatting = GetDefaultValuesFormating();


            // The year range is inclusive, from BudgedYear up to WpfForecast.MaxYear; if MaxYear
            // is below BudgedYear there are no year rows.
            int year = document.BudgedYear;
            int endYear = options.WpfForecast.MaxYear;
            int prevYear = document.BudgedYear - 1;

            int prev2Year = document.BudgedYear - 2;
            int prev3Year = document.BudgedYear - 3;

            int rowIndex = 0;
            int colIndex = 0;

            // With no symbols the label column is skipped too, and the method returns an empty
            // sequence.
            if (symbols.Count > 0)
            {
                if (options.WpfForecast.ShowWPFExecutionN3_N2)
                {
                    // Label rows 0-2 exist only under this option; the value loop below adds its
                    // three matching cells per position under the same option.
                    cells.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = 0, Format = formatting, Title = new PageHeaderCellTitle($"Wykonanie {prev3Year}") });
                    cells.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = 1, Format = formatting, Title = new PageHeaderCellTitle($"Wykonanie {prev2Year}") });
                    cells.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = 2, Format = formatting, Title = new PageHeaderCellTitle($"Plan 3 kw. {prevYear}") });
                    rowIndex = 3;
                }

                if (options.WpfForecast.ShowForecastExecutionN1)
                {
                    cells.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = formatting, Title = new PageHeaderCellTitle($"Wykonanie {prevYear}") });
                    rowIndex++;
                }
                for (int i = year; i <= endYear; i++)
                {
                    PageHeaderCellTitle title = new PageHeaderCellTitle(i.ToString());
                    // The fourth forecast year (budget year + 3, e.g. 2024 for 2021) is marked.
                    // Page 1 gets footnote 2 with its full text; other pages get an UpperX element
                    // with value 2. If MaxYear is below that year, no marker is placed.
                    if (i == year + 3)
                    {
                        if (PageHeader == PageHeader.Page1)
                        {
                            title.Add(new PageHeaderCellTitleElement() { Type = PageHeaderCellTitleElementType.Footnote, Value = "2", Description = "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, 1622 i 1649), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy, wynikający z art. 227 ustawy." });

                        }
                        else
                        {
                            title.Add(new PageHeaderCellTitleElement() { Type = PageHeaderCellTitleElementType.UpperX, Value = "2" });
                        }

                    }


                    cells.Add(new PageHeaderCell() { ColIndex = colIndex, RowIndex = rowIndex, Format = formatting, Title = title });
                    rowIndex++;
                }
                // Only reached when there are symbols, so value columns start at 1, after the
                // label column.
                colIndex++;
            }

            foreach(string symbol in symbols)
            {
                // Rows restart at 0 for each position so its cells sit beside the matching label
                // cells.
                rowIndex = 0;
                // Matched by exact symbol, and the first match wins. When no position matches, no
                // cells are added but colIndex still advances, so that column stays empty instead
                // of later symbols shifting left.
                PositionWPF position = document.WPF.Positions.Where(x => x.Symbol.Equals(symbol)).FirstOrDefault();
                if (position.IsNotNull())
                {
                    if (options.WpfForecast.ShowWPFExecutionN3_N2)
                    {
                        // Execution and Q3-plan cells for 8.4 and 8.4.1 are built as "x"
                        // placeholders; only forecast years that have a stored forecast go through
                        // GetValueCell and get TAK or NIE.
                        if (symbol == "8.4" || symbol == "8.4.1")
                        {
                            cells.Add(GetBoolExecutionValue(symbol, position.Execution03.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                            cells.Add(GetBoolExecutionValue(symbol, position.Execution02.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                            cells.Add(GetBoolExecutionValue(symbol, position.Plan3Quartel01.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                        }
                        else
                        {
                            cells.Add(GetValueCell(symbol, position.Execution03.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                            cells.Add(GetValueCell(symbol, position.Execution02.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                            cells.Add(GetValueCell(symbol, position.Plan3Quartel01.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                        }
                    }
                    if (options.WpfForecast.ShowForecastExecutionN1)
                    {
                        if (symbol == "8.4" || symbol == "8.4.1")
                        {
                            cells.Add(GetBoolExecutionValue(symbol, position.ExpectedImplementation01.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                        }
                        else
                        {
                            cells.Add(GetValueCell(symbol, position.ExpectedImplementation01.DecimalValue, colIndex, rowIndex, valuesFormatting)); rowIndex++;
                        }
                    }

                    for (int i = year; i <= endYear; i++)
                    {
                        // Looks up the forecast for year i by Rok; the first match is used.
                        Forecast forecast = position.Forecasts.Where(x => x.Rok == i).FirstOrDefault();
                        if (forecast.IsNotNull())
                        {
                            cells.Add(GetValueCell(symbol, forecast.DecimalValue, colIndex, rowIndex, valuesFormatting));
                        }
                        else
                        {
                            // A missing forecast after the budget year shows "x" for the listed
                            // symbols. Because continue skips the shared rowIndex++ below, the row
                            // is advanced here first. In the budget year itself these symbols fall
                            // through to the zero cases.
                            if(i > year)
                            {
                                if (symbol == "5.1.1.3" ||
                                    symbol == "5.1.1.3.1" ||
                                    symbol == "5.1.1.3.2" ||
                                    symbol == "5.1.1.3.3" ||
                                    symbol == "8.2_v2020" ||
                                    symbol == "8.3" ||
                                    symbol == "8.3.1" ||
                                    symbol == "10.9")
                                {

                                    cells.Add(new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = valuesFormatting, Title = new PageHeaderCellTitle("x") });
                                    rowIndex++;
                                    continue;
                                }
                            }
                            // For missing forecasts, 8.1 and 8.2 show zero formatted as a percent
                            // in the current culture, whereas GetValueCell turns a stored zero for
                            // these symbols into "x". Every other symbol shows zero through
                            // XmlHelper.ValueToDoublePrecision.
                            if (symbol == "8.1" ||
                                symbol == "8.2")
                            {
                                String value = decimal.Zero.ToString("P");
                                cells.Add(new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = valuesFormatting, Title = new PageHeaderCellTitle(value) });
                            }
                            else
                            {
                                cells.Add(new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = valuesFormatting, Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(0)) });
                            }
                        }
                        rowIndex++;
                    }
                }
                colIndex++;
            }
            // Sorting by row, then column, turns the column-by-column build order into row-major
            // order, with each row's label cell first.
            return cells.OrderBy(x => x.RowIndex).ThenBy(x => x.ColIndex);
        }

        /// <summary>
        /// Builds a placeholder "x" cell carrying the symbol, position and format.
        /// </summary>
        private PageHeaderCell GetBoolExecutionValue(string symbol, decimal value, int colIndex, int rowIndex, TableColumnFormatOptions format)
        {
            return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle("x") };
        }

        /// <summary>
        /// Chooses the cell text by symbol. Percentage symbols show "x" for zero; otherwise the
        /// value is formatted with "P", which multiplies by 100 and applies the current culture's
        /// percent pattern and decimals (0.125 becomes 12.50 % in the invariant culture). 8.4 and
        /// 8.4.1 show TAK for any positive value and NIE for zero or negative. Everything else goes
        /// through XmlHelper.ValueToDoublePrecision.
        /// </summary>
        private PageHeaderCell GetValueCell(string symbol, decimal value, int colIndex, int rowIndex, TableColumnFormatOptions format)
        {
            if (symbol == "8.1"
                || symbol == "8.2"
                || symbol == "8.2_v2020"
                || symbol == "8.3"
                || symbol == "8.3.1")
            {
                if (value == decimal.Zero)
                {
                    String emptyValue = "x";
                    return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle(emptyValue) };
                }
                else
                {
                    String percentValue = value.ToString("P");
                    return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle(percentValue) };
                }
            }
            if (symbol == "8.4"
                || symbol == "8.4.1")
            {
                String boolValue = value > decimal.Zero ? "TAK" : "NIE";
                return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle(boolValue) };
            }
            return new PageHeaderCell() { Symbol = symbol, ColIndex = colIndex, RowIndex = rowIndex, Format = format, Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(value)) };
        }
    }

    /// <summary>
    /// Page 1 of the report: fixes PageHeader to Page1 and supplies its five-row heading, while the
    /// columns and value cells come from the base class.
    /// </summary>
    class PageHeaderCellsGenerator_Page01 : PageHeaderCellsGenerator
    {
        /// <summary>
        /// Page1 also selects the full footnote 2 text on the fourth forecast year in
        /// GetValueCells, where other pages get the UpperX element.
        /// </summary>
        public override PageHeader PageHeader => PageHeader.Page1;

        /// <summary>
        /// The heading grid covers rows 0-4 and columns 0-11. A cell with RowSpan n and
        /// RowSpanType.Start is followed by a Span placeholder in the same column in each of the
        /// next n-1 rows. Columns covered by ColSpan get no placeholder: in row 0, column 2 spans
        /// 10 columns and no cells follow it. Columns 6 and 7 carry "3" and "4" with the same text
        /// as index entries 3 and 4, and row 4 numbers the columns 1 to 1.2.2 beside Lp.
        /// </summary>
        public override IEnumerable<PageHeaderCell> GetHeaderCells()
        {
            TableColumnFormatOptions formatting = GetDefaultHeaderFormating();

            return new List<PageHeaderCell>()
            {
                new PageHeaderCell() { Format = formatting, ColIndex = 0, RowIndex = 0, RowSpan = 4, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("Wyszczególnienie") },
                new PageHeaderCell() { Format = formatting, ColIndex = 1, RowIndex = 0, RowSpan = 4, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("Dochody ogółem", true) },
                new PageHeaderCell() { Format = formatting, ColIndex = 2, RowIndex = 0, ColSpan = 10, Title = new PageHeaderCellTitle("z tego:") },

                new PageHeaderCell() { Format = formatting, ColIndex = 0, RowIndex = 1, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 1, RowIndex = 1, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 2, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("Dochody bieżące", true) },
                new PageHeaderCell() { Format = formatting, ColIndex = 3, RowIndex = 1, ColSpan = 6, Title = new PageHeaderCellTitle("z tego:") },
                new PageHeaderCell() { Format = formatting, ColIndex = 9, RowIndex = 1, RowSpan = 3, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("Dochody majątkowe", true) },
                new PageHeaderCell() { Format = formatting, ColIndex = 10, RowIndex = 1, ColSpan = 2, Title = new PageHeaderCellTitle("w tym:") },

                new PageHeaderCell() { Format = formatting, ColIndex = 0, RowIndex = 2, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 1, RowIndex = 2, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 2, RowIndex = 2, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 3, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("dochody z tytułu udziału we wpływach z podatku dochodowego od osób fizycznych") },
                new PageHeaderCell() { Format = formatting, ColIndex = 4, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("dochody z tytułu udziału we wpływach z podatku dochodowego od osób prawnych") },
                new PageHeaderCell() { Format = formatting, ColIndex = 5, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("z subwencji ogólnej") },
                new PageHeaderCell() { Format = formatting, ColIndex = 6, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("z tytułu dotacji i środków przeznaczonych na cele bieżące", true, true, "3", "W pozycji wykazuje się dochody o charakterze celowym, które jednostka otrzymuje od podmiotów zewnętrznych. W szczególności pozycja obejmuje dotacje celowe z budżetu państwa na zadania bieżące oraz dotacje i środki na finansowanie wydatków bieżących na realizację zadań finansowanych z udziałem środków, o których mowa w art. 5 ust. 1 pkt 2 i 3 ustawy. W pozycji nie wykazuje się natomiast dochodów związanych ze szczególnymi zasadami wykonywania budżetu jednostki wynikającymi z odrębnych ustaw, o których mowa w art. 237 ust. 1 ustawy.") },
                new PageHeaderCell() { Format = formatting, ColIndex = 7, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("pozostałe dochody bieżące", false, true, "4", "W pozycji wykazuje się pozostałe dochody bieżące w szczególności kwoty podatków i opłat lokalnych.") },
                new PageHeaderCell() { Format = formatting, ColIndex = 8, RowIndex = 2, Title = new PageHeaderCellTitle("w tym:") },
                new PageHeaderCell() { Format = formatting, ColIndex = 9, RowIndex = 2, RowSpanType = TableRowSpanType.Span  },
                new PageHeaderCell() { Format = formatting, ColIndex = 10, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("ze sprzedaży majątku") },
                new PageHeaderCell() { Format = formatting, ColIndex = 11, RowIndex = 2, RowSpan = 2, RowSpanType = TableRowSpanType.Start, Title = new PageHeaderCellTitle("z tytułu dotacji oraz środków przeznaczonych na inwestycje") },

                new PageHeaderCell() { Format = formatting, ColIndex = 0, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 1, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 2, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 3, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 4, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 5, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 6, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 7, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 8, RowIndex = 3, Title = new PageHeaderCellTitle("z podatku od nieruchomości") },
                new PageHeaderCell() { Format = formatting, ColIndex = 9, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 10, RowIndex = 3, RowSpanType = TableRowSpanType.Span },
                new PageHeaderCell() { Format = formatting, ColIndex = 11, RowIndex = 3, RowSpanType = TableRowSpanType.Span },

                new PageHeaderCell() { Format = formatting, ColIndex = 0, RowIndex = 4, Title = new PageHeaderCellTitle("Lp.") },
                new PageHeaderCell() { Format = formatting, ColIndex = 1, RowIndex = 4, Title = new PageHeaderCellTitle("1") },
                new PageHeaderCell() { Format = formatting, ColIndex = 2, RowIndex = 4, Title = new PageHeaderCellTitle("1.1") },
                new PageHeaderCell() { Format = formatting, ColIndex = 3, RowIndex = 4, Title = new PageHeaderCellTitle("1.1.1") },
                new PageHeaderCell() { Format = formatting, ColIndex = 4, RowIndex = 4, Title = new PageHeaderCellTitle("1.1.2") },
                new PageHeaderCell() { Format = formatting, ColIndex = 5, RowIndex = 4, Title = new PageHeaderCellTitle("1.1.3") },
                new PageHeaderCell() { Format = formatting, ColIndex = 6, RowIndex = 4, Title = new PageHeaderCellTitle("1.1.4") },
                new PageHeaderCell() { Format = formatting, ColIndex = 7, RowIndex = 4, Title = new PageHeaderCellTitle("1.1.5") },
                new PageHeaderCell() { Format = formatting, ColIndex = 8, RowIndex = 4, Title = new PageHeaderCellTitle("1.1.5.1") },
                new PageHeaderCell() { Format = formatting, ColIndex = 9, RowIndex = 4, Title = new PageHeaderCellTitle("1.2") },
                new PageHeaderCell() { Format = formatting, ColIndex = 10, RowIndex = 4, Title = new PageHeaderCellTitle("1.2.1") },
                new PageHeaderCell() { Format = formatting, ColIndex = 11, RowIndex = 4, Title = new PageHeaderCellTitle("1.2.2") },
            };

        }

        public PageHeaderCellsGenerator_Page01()
        {
        }
    }
}
