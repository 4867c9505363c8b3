/*
 * Builds the body rows of a column-layout report table in which each position symbol becomes one
 * column. In execution rows the first cell is the value selector's row description, and each
 * symbol's cell comes from that selector. In forecast rows the first cell is the year, and each
 * cell is that position's forecast for the year. Positions 9.7 and 9.7.1 are handled apart from
 * the others. Execution rows print "x" for them. Forecast rows drop them from the symbol loop and
 * append two check cells at the end, computed by GetValueFromPositionSymbol. Position lookups
 * match on Symbol and use the first match, so any later duplicates are ignored.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Generator
{
    /// <summary>
    /// Inherits htmlGenerator and GetAlignByValue from ColumnCommonTableBodyGenerator and overrides
    /// its two row templates.
    /// </summary>
    public class ColumnTable6BodyGenerator : ColumnCommonTableBodyGenerator
    {
        public ColumnTable6BodyGenerator(IGeneratorCommonHelper htmlGenerator) : base(htmlGenerator)
        {
        }

        /// <summary>
        /// Emits a leading description cell and then one cell per entry of positionsSymbol in list
        /// order, so the row has positionsSymbol.Count + 1 cells.
        /// </summary>
        protected override XElement AddRowExecutionTemplate(IWpfValueSelectorService sumField, List<PositionWPF> positionsReport, TableColumnFormatOptions formatCenter, TableColumnFormatOptions formatRight, int budgedYear, List<string> positionsSymbol)
        {
            XElement result = htmlGenerator.CreateRow();
            XElement element = htmlGenerator.CreateColumn(sumField.GetRowDescription(), formatCenter, 0, 0, 0);
            result.Add(element);

            foreach (var item in positionsSymbol)
            {
                // In execution rows the 9.7 and 9.7.1 columns hold a fixed "x"; their check text
                // is produced only in forecast rows.
                if (item == "9.7" || item == "9.7.1")
                {
                    XElement element2 = htmlGenerator.CreateColumn("x", formatCenter, 0, 0, 0);
                    result.Add(element2);
                }
                else
                {
                    // A symbol with no matching position yields an empty string, which
                    // ValueFormater formats like any other value; GetAlignByValue then picks
                    // formatCenter or formatRight from the formatted text.
                    string positionValue = GetPositionValue(sumField, positionsReport, item);
                    string colText = ValueFormater.GetValueText(item, positionValue, false);
                    XElement element2 = htmlGenerator.CreateColumn(colText, GetAlignByValue(formatCenter, formatRight, colText), 0, 0, 0);
                    result.Add(element2);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the selector's value for the first position whose Symbol equals item, or
        /// string.Empty when none matches; the selector decides which field of the position is
        /// read.
        /// </summary>
        private static string GetPositionValue(IWpfValueSelectorService sumField, List<PositionWPF> positionsReport, string item)
        {
            PositionWPF positionWPF = positionsReport.Where((PositionWPF s) => s.Symbol == item).FirstOrDefault();
            string value = string.Empty;
            if (positionWPF != null)
            {
                value = sumField.GetValue(positionWPF);
            }

            return value;
        }

        /// <summary>
        /// The loop skips 9.7 and 9.7.1 wherever they appear in positionsSymbol, and the two check
        /// cells are appended after all other value cells even when positionsSymbol lacks those
        /// symbols. The row therefore has one year cell, one cell per other symbol, and then two
        /// check cells.
        /// </summary>
        protected override XElement AddRowForecastTemplate(int year, List<PositionWPF> positionsReport, TableColumnFormatOptions formatCenter, TableColumnFormatOptions formatRight, int budgedYear, List<string> positionsSymbol)
        {
            XElement xElement = base.htmlGenerator.CreateRow();
            XElement element = base.htmlGenerator.CreateColumn(year.ToString(), formatCenter, 0, 0, 0.0);
            xElement.Add(element);
            foreach (string item in positionsSymbol)
            {
                if (!(item == "9.7") && !(item == "9.7.1"))
                {
                    PositionWPF positionWPF = positionsReport.Where((PositionWPF s) => s.Symbol == item).FirstOrDefault();
                    string forecastValue = string.Empty;
                    if (positionWPF != null)
                    {
                        // Uses the first forecast whose Rok equals the row year; a missing
                        // position and a missing year both leave the cell as the formatted empty
                        // string.
                        Forecast forecast = positionWPF.Forecasts.Where((Forecast f) => f.Rok == year).FirstOrDefault();
                        if (forecast != null)
                        {
                            forecastValue = forecast.Value;
                        }
                    }
                    string colText = ValueFormater.GetValueText(item, forecastValue, false);
                    XElement element2 = base.htmlGenerator.CreateColumn(colText, GetAlignByValue(formatCenter, formatRight, colText), 0, 0, 0.0);
                    xElement.Add(element2);
                }
            }
            // These values may be derived from other positions when 9.7 or 9.7.1 has no stored
            // forecast for the year.
            string value97 = GetValueFromPositionSymbol(year, positionsReport, "9.7");
            string value971 = GetValueFromPositionSymbol(year, positionsReport, "9.7.1");
            // A value read as zero or more prints "TAK" and a negative one prints "NIE"; for
            // example, a derived 9.7 of -80 gives "NIE".
            string check97 = (XmlHelper.ValueDecimal(value97) >= 0m) ? "TAK" : "NIE";
            XElement element3 = base.htmlGenerator.CreateColumn(check97, formatCenter, 0, 0, 0.0);
            xElement.Add(element3);
            string check971 = (XmlHelper.ValueDecimal(value971) >= 0m) ? "TAK" : "NIE";
            XElement element4 = base.htmlGenerator.CreateColumn(check971, formatCenter, 0, 0, 0.0);
            xElement.Add(element4);
            return xElement;
        }

        /// <summary>
        /// Resolves in a fixed order. First it uses the symbol's own forecast for the year.
        /// Otherwise, and only if the symbol's position exists, 9.7 falls back to 9.6 minus 9.4 and
        /// 9.7.1 to 9.6.1 minus 9.4, both for the same year. Otherwise it returns string.Empty. If
        /// the 9.7 position itself is absent, no fallback is tried.
        /// </summary>
        private static string GetValueFromPositionSymbol(int year, List<PositionWPF> positionsReport, string symbol)
        {
            PositionWPF positionWPF = positionsReport.Where((PositionWPF s) => s.Symbol == symbol).FirstOrDefault();
            if (positionWPF != null)
            {
                Forecast forecast = positionWPF.Forecasts.Where((Forecast f) => f.Rok == year).FirstOrDefault();
                if (forecast != null)
                {
                    return forecast.Value;
                }

                // The fallback needs both source positions and both of their forecasts for the
                // year; if any of the four is missing, control falls through to the empty result.
                if (symbol.Equals("9.7"))
                {
                    PositionWPF position96 = positionsReport.Where((PositionWPF s) => s.Symbol == "9.6").FirstOrDefault();
                    PositionWPF position94 = positionsReport.Where((PositionWPF s) => s.Symbol == "9.4").FirstOrDefault();
                    if (__Extensions.IsNotNull(position96) && __Extensions.IsNotNull(position94))
                    {
                        Forecast forecast96 = position96.Forecasts.Where((Forecast f) => f.Rok == year).FirstOrDefault();
                        Forecast forecast94 = position94.Forecasts.Where((Forecast f) => f.Rok == year).FirstOrDefault();
                        if (__Extensions.IsNotNull(forecast96) && __Extensions.IsNotNull(forecast94))
                        {
                            string value96 = forecast96.Value;
                            string value94 = forecast94.Value;
                            // For example, a 9.6 forecast read as 120 and a 9.4 forecast read as
                            // 200 give "-80", so the forecast row shows "NIE" for 9.7. The result
                            // is written with decimal.ToString, which follows the current culture.
                            return (XmlHelper.ValueDecimal(value96) - XmlHelper.ValueDecimal(value94)).ToString();
                        }
                    }
                }
                else if (symbol.Equals("9.7.1"))
                {
                    PositionWPF position961 = positionsReport.Where((PositionWPF s) => s.Symbol == "9.6.1").FirstOrDefault();
                    PositionWPF position94 = positionsReport.Where((PositionWPF s) => s.Symbol == "9.4").FirstOrDefault();
                    if (__Extensions.IsNotNull(position961) && __Extensions.IsNotNull(position94))
                    {
                        Forecast forecast961 = position961.Forecasts.Where((Forecast f) => f.Rok == year).FirstOrDefault();
                        Forecast forecast94 = position94.Forecasts.Where((Forecast f) => f.Rok == year).FirstOrDefault();
                        if (__Extensions.IsNotNull(forecast961) && __Extensions.IsNotNull(forecast94))
                        {
                            string value961 = forecast961.Value;
                            string value94 = forecast94.Value;
                            return (XmlHelper.ValueDecimal(value961) - XmlHelper.ValueDecimal(value94)).ToString();
                        }
                    }
                }
            }
            return string.Empty;
        }
    }

}
