/*
 * Base for per-page table generators in the column-layout forecast report. A subclass chooses the
 * page and its header cells. This base builds the column definitions and a grid of value cells.
 * Column 0 holds row labels, one for each historical period and each forecast year. Each later
 * column holds one position symbol, whose values are read from the document's WPF positions. Both
 * public builders store the document in Document, so subclasses can read it only after one of them
 * has run. The two default formats are created lazily and shared by every cell the instance
 * produces.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.Report2020Covid.ColumnsReport
{
    public abstract class PageHeaderCellsGenerator
    {
        /// <summary>
        /// Cached on first request. Every cell of this instance references the same object, so
        /// changing one cell's Format changes all of them.
        /// </summary>
        private TableColumnFormatOptions defaultHeaderFormatting;
        private TableColumnFormatOptions defaultValuesFormatting;

        /// <summary>
        /// The page this generator serves. It selects the symbols and widths, and it picks the
        /// footnote variant used for the fourth forecast year.
        /// </summary>
        public abstract PageHeader PageHeader { get; }

        public abstract IEnumerable<PageHeaderCell> GetHeaderCells();

        /// <summary>
        /// Set by GetColumns and GetValueCells, and null before either of them is called.
        /// </summary>
        protected PlaningDocumentModel Document { get; private set; }

        /// <summary>
        /// The first column is "Lp" with width[0]. Symbol i then takes width[i + 1]. Example:
        /// symbols {"1", "1.1"} with widths {30, 60, 60} give Lp=30, "1"=60 and "1.1"=60. When the
        /// width list is empty, every column is 50.
        /// </summary>
        public virtual IEnumerable<PageColumn> GetColumns(
            PlaningDocumentModel document,
            WpfReportOptions options)
        {
            this.Document = document;

            List<PageColumn> list = new List<PageColumn>();
            var symbols = this.PageHeader.GetPageHeaderSymbols();
            var width = this.PageHeader.GetPageWidth();

            int widthIndex = 0;
            double currentWidth = width.Count > 0 ? width[widthIndex] : 50;
            list.Add(new PageColumn {Symbol = "Lp", Width = currentWidth});
            widthIndex++;

            foreach (var symbol in symbols)
            {
                currentWidth = width.Count > 0 ? width[widthIndex] : 50;
                list.Add(new PageColumn {Symbol = symbol, Width = currentWidth});
                widthIndex++;
            }

            return list;
        }

        /// <summary>
        /// Right-aligned, size-7 format for value cells, built once per instance.
        /// </summary>
        protected TableColumnFormatOptions GetDefaultValuesFormating()
        {
            if (defaultValuesFormatting.IsNull())
                this.defaultValuesFormatting = new TableColumnFormatOptions
                {
                    CellTextAligment = CellTextAligment.Right,
                    CellTextValueColumns = CellTextAligment.Right,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0
                };

            return defaultValuesFormatting;
        }

        /// <summary>
        /// Centred, size-7 format for the row-label cells, built once per instance.
        /// </summary>
        protected TableColumnFormatOptions GetDefaultHeaderFormating()
        {
            if (defaultHeaderFormatting.IsNull())
                this.defaultHeaderFormatting = new TableColumnFormatOptions
                {
                    CellTextAligment = CellTextAligment.Center,
                    CellTextValueColumns = CellTextAligment.Center,
                    FontSize = 7,
                    IsBold = false,
                    IndentLevel = 0
                };

            return defaultHeaderFormatting;
        }

        /// <summary>
        /// Only GetValueCells uses this override point. GetColumns reads the page symbols directly,
        /// so an override changes the value columns but not the column definitions.
        /// </summary>
        protected virtual List<string> GetSymbols() => this.PageHeader.GetPageHeaderSymbols();

        /// <summary>
        /// Builds cells with row and column coordinates. Rows are, in order, the three historical
        /// rows (when ShowWPFExecutionN3_N2 is set), the N-1 expected row (when
        /// ShowForecastExecutionN1 is set), and then one row per year from BudgedYear through
        /// MaxYear. Example: budget 2021, max 2024 and both flags set give labels Wykonanie 2018,
        /// Wykonanie 2019, Plan 3 kw. 2020, Wykonanie 2020, then 2021 to 2024 in rows 0 to 7.
        /// </summary>
        public virtual IEnumerable<PageHeaderCell> GetValueCells(
            PlaningDocumentModel document,
            WpfReportOptions options)
        {
            this.Document = document;
            List<PageHeaderCell> list = new List<PageHeaderCell>();
            var symbols = GetSymbols();
            var header = GetDefaultHeaderFormating();
            var column = GetDefaultValuesFormating();

            var budgetYear = document.BudgedYear;
            var maxYear = options.WpfForecast.MaxYear;

            var year001 = budgetYear - 1;
            var year002 = budgetYear - 2;
            var year003 = budgetYear - 3;

            var rowIndex = 0;
            var columnIndex = 0;

            // The label column is emitted only when there are symbols. Advancing columnIndex here
            // makes the symbol columns start at 1.
            if (symbols.Count > 0)
            {
                if (options.WpfForecast.ShowWPFExecutionN3_N2)
                {
                    list.Add(new PageHeaderCell
                    {
                        ColIndex = columnIndex,
                        RowIndex = 0,
                        Format = header,
                        Title = new PageHeaderCellTitle("Wykonanie " + year003.ToString(), false)
                    });
                    list.Add(new PageHeaderCell
                    {
                        ColIndex = columnIndex,
                        RowIndex = 1,
                        Format = header,
                        Title = new PageHeaderCellTitle("Wykonanie " + year002.ToString(), false)
                    });
                    list.Add(new PageHeaderCell
                    {
                        ColIndex = columnIndex,
                        RowIndex = 2,
                        Format = header,
                        Title = new PageHeaderCellTitle("Plan 3 kw. " + year001.ToString(), false)
                    });

                    rowIndex = 3;
                }

                if (options.WpfForecast.ShowForecastExecutionN1)
                {
                    list.Add(new PageHeaderCell()
                    {
                        ColIndex = columnIndex,
                        RowIndex = rowIndex,
                        Format = header,
                        Title = new PageHeaderCellTitle("Wykonanie " + year001.ToString(), false)
                    });
                    rowIndex++;
                }

                for (int forecastYear = budgetYear; forecastYear <= maxYear; forecastYear++)
                {
                    var cellTitle = new PageHeaderCellTitle(forecastYear.ToString(), false);
                    // Only the fourth forecast year (2024 for budget 2021) is marked. On Page1 it
                    // gets footnote "2" with its description, and on other pages it gets an
                    // upper-x element with value "2".
                    if (forecastYear == (budgetYear + 3))
                    {
                        if (this.PageHeader == PageHeader.Page1)
                        {
                            cellTitle.Add(new PageHeaderCellTitleElement
                            {
                                Type = PageHeaderCellTitleElementType.Footnote,
                                Value = "2",
                                Description = "Zgodnie z art. 227 ustawy z dnia 27 sierpnia 2009 r. o finansach publicznych (Dz. U. z 2019 r. poz. 869, z późn. zm.), zwanej dalej „ustawą”, wieloletnia prognoza finansowa obejmuje okres roku budżetowego oraz co najmniej trzech kolejnych lat. W sytuacji dłuższego okresu prognozowania finansowego wzór stosuje się dla lat wykraczających poza minimalny (4-letni) okres prognozy wynikający z art. 227 ustawy."
                            });
                        }
                        else
                        {
                            cellTitle.Add(new PageHeaderCellTitleElement
                            {
                                Type = PageHeaderCellTitleElementType.UpperX,
                                Value = "2",
                            });
                        }
                    }

                    list.Add(new PageHeaderCell
                    {
                        ColIndex = columnIndex, RowIndex = rowIndex, Format = header, Title = cellTitle
                    });
                    rowIndex++;
                }

                columnIndex++;
            }

            // rowIndex restarts for each symbol so its values line up with the label rows. A
            // symbol with no matching position emits no cells, but its column index is still used
            // up.
            foreach (var symbol in symbols)
            {
                rowIndex = 0;
                var position = document.WPF.Positions.Where(x => x.Symbol.Equals(symbol)).FirstOrDefault();
                if (position.IsNotNull())
                {


                    if (options.WpfForecast.ShowWPFExecutionN3_N2)
                    {
                        // For 8.2, a historical execution value equal to the "8.2_v2020"
                        // position's value is emitted as 0, which GetValueCell renders as "x" for
                        // this symbol. A value that differs is shown as a percentage. The Q3 plan
                        // value is always shown.
                        if (symbol == "8.2")
                        {
                            var oldValues = document.WPF.Positions.Where(x => x.Symbol.Equals("8.2_v2020"))
                                .FirstOrDefault();
                            if (oldValues.Execution03.DecimalValue != position.Execution03.DecimalValue)
                            {
                                list.Add(GetValueCell(symbol, position.Execution03.DecimalValue, columnIndex,
                                    rowIndex, column));
                                rowIndex++;
                            }
                            else
                            {
                                list.Add(GetValueCell(symbol, 0, columnIndex, rowIndex, column));
                                rowIndex++;
                            }

                            if (oldValues.Execution02.DecimalValue != position.Execution02.DecimalValue)
                            {
                                list.Add(GetValueCell(symbol, position.Execution02.DecimalValue, columnIndex,
                                    rowIndex, column));
                                rowIndex++;
                            }
                            else
                            {
                                list.Add(GetValueCell(symbol, 0, columnIndex, rowIndex, column));
                                rowIndex++;
                            }

                            list.Add(GetValueCell(symbol, position.Plan3Quartel01.DecimalValue, columnIndex,
                                rowIndex, column));
                            rowIndex++;
                        }
                        else if (symbol == "8.4" || symbol == "8.4.1" ||
                                 symbol == "5.1.1.3" || symbol == "5.1.1.3.1" || symbol == "5.1.1.3.2" ||
                                 symbol == "5.1.1.3.3")
                        {
                            list.Add(GetBoolExecutionValue(symbol, position.Execution03.DecimalValue, columnIndex,
                                rowIndex, column, true));
                            rowIndex++;
                            list.Add(GetBoolExecutionValue(symbol, position.Execution02.DecimalValue, columnIndex,
                                rowIndex, column, true));
                            rowIndex++;
                            list.Add(GetBoolExecutionValue(symbol, position.Plan3Quartel01.DecimalValue,
                                columnIndex, rowIndex, column, true));
                            rowIndex++;
                        }
                        else if (symbol == "10.7.2.1" || symbol == "10.7.2.1.1")
                        {
                            list.Add(GetBoolExecutionValue(symbol, position.Execution03.DecimalValue, columnIndex,
                                rowIndex, column, true));
                            rowIndex++;
                            list.Add(GetBoolExecutionValue(symbol, position.Execution02.DecimalValue, columnIndex,
                                rowIndex, column, true));
                            rowIndex++;
                            list.Add(GetBoolExecutionValue(symbol, position.Plan3Quartel01.DecimalValue,
                                columnIndex, rowIndex, column, true));
                            rowIndex++;
                        }
                        else
                        {
                            list.Add(GetValueCell(symbol, position.Execution03.DecimalValue, columnIndex, rowIndex,
                                column));
                            rowIndex++;
                            list.Add(GetValueCell(symbol, position.Execution02.DecimalValue, columnIndex, rowIndex,
                                column));
                            rowIndex++;
                            list.Add(GetValueCell(symbol, position.Plan3Quartel01.DecimalValue, columnIndex,
                                rowIndex, column));
                            rowIndex++;
                        }
                    }

                    // For the listed symbols, showValueIfExists is left false, so the N-1 cell is
                    // always "x" whatever the value.
                    if (options.WpfForecast.ShowForecastExecutionN1)
                    {
                        if (symbol == "8.4" || symbol == "8.4.1" || symbol == "5.1.1.3" ||
                            symbol == "5.1.1.3.1" || symbol == "5.1.1.3.2" || symbol == "5.1.1.3.3")
                        {
                            list.Add(GetBoolExecutionValue(symbol, position.ExpectedImplementation01.DecimalValue,
                                columnIndex, rowIndex, column));
                            rowIndex++;
                        }
                        else
                        {
                            list.Add(GetValueCell(symbol, position.ExpectedImplementation01.DecimalValue,
                                columnIndex, rowIndex, column));
                            rowIndex++;
                        }
                    }


                    // Forecasts are matched to years by Rok, and the first match wins. A missing
                    // forecast still fills its row, so the grid keeps no gaps.
                    for (int year = budgetYear; year <= maxYear; year++)
                    {
                        var forecast = position.Forecasts.Where(x => x.Rok == year).FirstOrDefault();
                        if (forecast.IsNotNull())
                        {
                            list.Add(GetValueCell(symbol, forecast.DecimalValue, columnIndex, rowIndex, column));
                        }
                        else
                        {
                            if (year > budgetYear)
                            {
                                // For these symbols, a missing year after the budget year shows
                                // "x". They advance rowIndex themselves and skip the shared
                                // increment through continue. For the budget year itself they fall
                                // through to the zero defaults below.
                                if (symbol == "5.1.1.3" || symbol == "5.1.1.3.1" || symbol == "5.1.1.3.2" ||
                                    symbol == "5.1.1.3.3" ||
                                    symbol == "8.2_v2020" || symbol == "8.3" || symbol == "8.3.1" ||
                                    symbol == "10.9")
                                {
                                    list.Add(new PageHeaderCell
                                    {
                                        Symbol = symbol,
                                        ColIndex = columnIndex,
                                        RowIndex = rowIndex,
                                        Format = column,
                                        Title = new PageHeaderCellTitle("x", false)
                                    });

                                    rowIndex++;

                                    continue;
                                }
                            }

                            if (symbol == "8.1" || symbol == "8.2")
                            {
                                // The "P" format uses the current culture, so the zero percentage
                                // text depends on the thread culture.
                                string title = 0M.ToString("P");

                                list.Add(new PageHeaderCell
                                {
                                    Symbol = symbol,
                                    ColIndex = columnIndex,
                                    RowIndex = rowIndex,
                                    Format = column,
                                    Title = new PageHeaderCellTitle(title, false)
                                });
                            }
                            else
                            {
                                list.Add(new PageHeaderCell
                                {
                                    Symbol = symbol,
                                    ColIndex = columnIndex,
                                    RowIndex = rowIndex,
                                    Format = column,
                                    Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(0),
                                        false)
                                });
                            }
                        }

                        rowIndex++;
                    }
                }

                columnIndex++;
            }

            // Sorting by row and then by column gives row-major order. Label and value cells of
            // the same row end up adjacent for rendering.
            return list.OrderBy(x => x.RowIndex).ThenBy(x => x.ColIndex);
        }

        /// <summary>
        /// Returns "x" unless showValueIfExists is set and the value is positive. Example: 1500
        /// with the flag shows the formatted 1500, and 1500 without the flag shows "x".
        /// </summary>
        private PageHeaderCell GetBoolExecutionValue(string symbol, decimal value, int colIndex,
            int rowIndex, TableColumnFormatOptions format, bool showValueIfExists = false)
        {
            var title = showValueIfExists && value > 0M ? XmlHelper.ValueToDoublePrecision(value) : "x";

            return new PageHeaderCell
            {
                Symbol = symbol,
                ColIndex = colIndex,
                RowIndex = rowIndex,
                Format = format,
                Title = new PageHeaderCellTitle(title, false)
            };
        }

        /// <summary>
        /// Picks the text for one cell by symbol. Ratio symbols are shown as percentages, where "P"
        /// multiplies by 100, so 0.1234 gives about 12.34 % depending on culture. A zero ratio
        /// becomes "x" for every ratio symbol except 8.1, which shows 0 %. Symbols 8.4 and 8.4.1
        /// are shown as yes or no, and everything else is formatted as a number.
        /// </summary>
        private PageHeaderCell GetValueCell(string symbol, decimal value, int colIndex, int rowIndex,
            TableColumnFormatOptions format)
        {
            if (symbol == "8.1" || symbol == "8.2" || symbol == "8.2_v2020" || symbol == "8.3" || symbol == "8.3.1" ||
                symbol == "10.9")
            {
                if (value == 0M && symbol != "8.1")
                {
                    return new PageHeaderCell
                    {
                        Symbol = symbol,
                        ColIndex = colIndex,
                        RowIndex = rowIndex,
                        Format = format,
                        Title = new PageHeaderCellTitle("x", false)
                    };
                }

                string title = value.ToString("P");

                return new PageHeaderCell
                {
                    Symbol = symbol,
                    ColIndex = colIndex,
                    RowIndex = rowIndex,
                    Format = format,
                    Title = new PageHeaderCellTitle(title, false)
                };
            }
            else if (symbol == "8.4" || symbol == "8.4.1")
            {
                // Any positive value gives TAK, and zero or negative gives NIE. Within
                // GetValueCells this branch is reached for these symbols only through
                // forecast-year values, because their historical and N-1 cells go through
                // GetBoolExecutionValue.
                string title = value > 0 ? "TAK" : "NIE";

                return new PageHeaderCell
                {
                    Symbol = symbol,
                    ColIndex = colIndex,
                    RowIndex = rowIndex,
                    Format = format,
                    Title = new PageHeaderCellTitle(title, false)
                };
            }

            return new PageHeaderCell
            {
                Symbol = symbol,
                ColIndex = colIndex,
                RowIndex = rowIndex,
                Format = format,
                Title = new PageHeaderCellTitle(XmlHelper.ValueToDoublePrecision(value), false)
            };
        }
    }
}
