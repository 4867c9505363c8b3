/*
 * Builds the body rows of a table whose columns are report positions: each row has a centered
 * label cell, then one cell per symbol in positionsSymbol, in that order. GetReport can first add
 * execution rows driven by IWpfValueSelectorService objects. It then adds one forecast row per
 * year, from the budget year to the document's last forecast year. Both row builders share
 * htmlGenerator to create elements, ValueFormater to turn raw values into text, and
 * GetAlignByValue to pick each cell's alignment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class ColumnCommonTableBodyGenerator : IColumnCommonTableBodyGenerator
    {
        protected WPFPositionValueFormaterVer2 ValueFormater;

        public ColumnCommonTableBodyGenerator(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
            ValueFormater = new WPFPositionValueFormaterVer2();
        }

        public IGeneratorCommonHelper htmlGenerator { get; set; }



        public XElement[] GetReport(WpfReportOptions options, PlaningDocumentModel document, List<string> positionsSymbol)
        {
            List<XElement> result = new List<XElement>();
            var reportSource = new WpfReportSource();


            // The row builders look up each symbol in this returned list; a symbol with no match
            // yields an empty value for the formatter.
            var postionsReport = reportSource.GetPositions(document.WPF.Positions, positionsSymbol);

            // Every cell gets one of these two format instances, both at font size 8.
            var formatCenter = TableColumnFormatOptions.GetColumnCenter();
            formatCenter.FontSize = 8;

            var formatRight = TableColumnFormatOptions.GetColumnAlignRight();
            formatRight.FontSize = 8;
            var year = document.Header.BudgedYear;


            // These three rows are built and appended together, so they come in this fixed order
            // before the optional n-1 row and the yearly rows.
            if (options.WpfForecast.ShowWPFExecutionN3_N2)
            {
                var sumFielContext = new SumFildExecution03(year);
                var row = AddRowExecutionTemplate(sumFielContext, postionsReport, formatCenter, formatRight, year, positionsSymbol);

                var sumFielContext2 = new SumFildExecution02(year);
                var row2 = AddRowExecutionTemplate(sumFielContext2, postionsReport, formatCenter, formatRight, year, positionsSymbol);

                var sumFielContext3 = new SumFildPlanQuarter1(year);
                var row3 = AddRowExecutionTemplate(sumFielContext3, postionsReport, formatCenter, formatRight, year, positionsSymbol);

                result.Add(row);
                result.Add(row2);
                result.Add(row3);

            }

            if (options.WpfForecast.ShowForecastExecutionN1)
            {
                var sumFielContext1 = new SumForecastExecution01(year);
                var row1 = AddRowExecutionTemplate(sumFielContext1, postionsReport, formatCenter, formatRight, year, positionsSymbol);
                result.Add(row1);
            }



            var ostaniRokProjektu = document.Header.OstRokPrognozyDluguWPF;

            // The last year is inclusive: budget year 2024 and last year 2027 give rows for 2024
            // through 2027. If the last year is before the budget year, no forecast rows are
            // added.
            for (var x = year; x < ostaniRokProjektu + 1; x++)
            {
                var row = AddRowForecastTemplate(x, postionsReport, formatCenter, formatRight, year, positionsSymbol);
                // Only the row three years after the budget year (2027 above) gets a footnote
                // marker, appended to its first cell, which holds the year label.
                if (x == (year + 3))
                {


                    XElement index;
                    // First() throws if positionsSymbol is empty. The first symbol, converted with
                    // ToInt, picks the marker: 1 gives numeric index 3, anything else an upper
                    // index with the text 3).
                    if (positionsSymbol.First().ToInt() == 1)
                    {
                        index = htmlGenerator.CreateIndex(3);
                    }
                    else
                    {
                        index = htmlGenerator.CreateUpperIndex("3)");


                    }


                    row.Elements().First().Add(index);


                }


                result.Add(row);
            }

            return result.ToArray();
        }

        /// <summary>
        /// The label comes from GetRowDescription, and each cell comes from the selector's GetValue
        /// on the matching position, so one template serves every selector-driven row.
        /// </summary>
        protected virtual XElement AddRowExecutionTemplate(IWpfValueSelectorService sumField,
            List<PositionWPF> positionsReport,
            TableColumnFormatOptions formatCenter,
            TableColumnFormatOptions formatRight,
            int budgedYear,
            List<string> positionsSymbol)
        {
            var result = htmlGenerator.CreateRow();
            var cell = htmlGenerator.CreateColumn(sumField.GetRowDescription(),
                          formatCenter);
            result.Add(cell);

            foreach (var item in positionsSymbol)
            {
                var value = GetPositionValue(sumField, positionsReport, item);

                var valueText = ValueFormater.GetValueText(item, value);

                var cell3 = htmlGenerator.CreateColumn(valueText, GetAlignByValue(formatCenter, formatRight, valueText));
                result.Add(cell3);
            }


            return result;
        }

        /// <summary>
        /// Exact, case-sensitive match: x, TAK and NIE are centered; any other text, including an
        /// empty string, is right-aligned.
        /// </summary>
        protected TableColumnFormatOptions GetAlignByValue(TableColumnFormatOptions formatCenter, TableColumnFormatOptions formatRight, string valToDisplay)
        {
            if (valToDisplay.Equals("x") || valToDisplay.Equals("TAK") || valToDisplay.Equals("NIE"))
            {
                return formatCenter;
            }

            return formatRight;

        }


        public string GetPositionValue(IWpfValueSelectorService sumField, List<PositionWPF> positionsReport, string item)
        {



            // The first position with the symbol wins. With no match, the selector is never called
            // and the empty string is returned.
            var pos = positionsReport.Where(s => s.Symbol == item).FirstOrDefault();
            string val = string.Empty;
            if (pos != null)
            {
                val = sumField.GetValue(pos);
            }

            return val;
        }

        /// <summary>
        /// For each symbol, the value is the first forecast whose Rok equals the year. If the
        /// position exists but has no such forecast, 9.7 and 9.7.1 fall back to a computed
        /// difference; otherwise the value stays empty.
        /// </summary>
        protected virtual XElement AddRowForecastTemplate(int year,
                 List<PositionWPF> positionsReport,
            TableColumnFormatOptions formatCenter,
            TableColumnFormatOptions formatRight,
            int budgedYear, List<string> positionsSymbol)
        {
            var result = htmlGenerator.CreateRow();
            var cellYear = htmlGenerator.CreateColumn(year.ToString(), formatCenter);
            result.Add(cellYear);

            foreach (var item in positionsSymbol)
            {
                var pos = positionsReport.Where(s => s.Symbol == item).FirstOrDefault();
                string val = string.Empty;

                if (pos != null)
                {

                    var forecast = pos.Forecasts.Where(f => f.Rok == year).FirstOrDefault();

                    if (forecast != null)
                    {
                        val = forecast.Value;
                    }
                    else if (item.Equals("9.7"))
                    {
                        // For 9.7, the year's 9.6 forecast minus its 9.4 forecast, computed only
                        // when both positions and both forecasts exist.
                        var pos1 = positionsReport.Where(s => s.Symbol == "9.6").FirstOrDefault();
                        var pos2 = positionsReport.Where(s => s.Symbol == "9.4").FirstOrDefault();
                        if (pos1 != null && pos2 != null)
                        {
                            var forecast1 = pos1.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                            var forecast2 = pos2.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                            if (forecast1 != null && forecast2 != null)
                            {
                                string bdl = forecast1.Value;
                                string bo = forecast2.Value;
                                // Both texts go through ValueDecimal before subtracting: values
                                // converting to 120 and 45 give the text 75.
                                val = (bdl.ValueDecimal() - bo.ValueDecimal()).ToString();

                            }

                        }
                    }
                    else if (item.Equals("9.7.1"))
                    {
                        // Same fallback for 9.7.1, using 9.6.1 in place of 9.6.
                        var pos1 = positionsReport.Where(s => s.Symbol == "9.6.1").FirstOrDefault();
                        var pos2 = positionsReport.Where(s => s.Symbol == "9.4").FirstOrDefault();
                        if (pos1 != null && pos2 != null)
                        {
                            var forecast1 = pos1.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                            var forecast2 = pos2.Forecasts.Where(f => f.Rok == year).FirstOrDefault();
                            if (forecast1 != null && forecast2 != null)
                            {
                                string bdl = forecast1.Value;
                                string bo = forecast2.Value;
                                val = (bdl.ValueDecimal() - bo.ValueDecimal()).ToString();

                            }

                        }
                    }
                }



                // Stored, computed and empty values are all formatted per symbol, and alignment
                // follows the formatted text.
                var valueText = ValueFormater.GetValueText(item, val);

                var cell3 = htmlGenerator.CreateColumn(valueText,
                 GetAlignByValue(formatCenter, formatRight, valueText));
                result.Add(cell3);
            }


            return result;

        }







    }
}
