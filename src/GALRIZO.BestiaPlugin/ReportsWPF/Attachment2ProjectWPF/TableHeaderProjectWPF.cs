/*
 * Builds the header rows for one project table. An optional first row carries column widths when
 * the helper asks for them. The next row has the labels, with the realisation period cell over two
 * sub-columns, and the last row holds only the od and do cells that sit under that period cell.
 * Dynamic headings follow the same order and flags as the body rows, and every width comes from
 * the options' column calculator so headings and data cells match.
 */
using GALRIZO.BestiaPlugin.Utils;
using GALRIZO.BestiaPlugin.Service;
using System.Xml.Linq;
using System.Collections.Generic;
using System;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF.Header;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF
{

    public class TableHeaderProjectWPF
    {
        IGeneratorCommonHelper htmlGenerator;

        public TableHeaderProjectWPF(IGeneratorCommonHelper htmlGenerator1)
        {
            this.htmlGenerator = htmlGenerator1;           
        }

        public XElement[] GetTableHeader(SplitTableOptions options)
        {

            List<XElement> result = new List<XElement>();
            var wpfOptions = options.ColumnCalculator;

            // The width row is created even when unused, because the dynamic columns below append
            // to it unconditionally; it is returned only when ShouldAddWordColumnWidht is true.
            XElement headerWordColumWidhtRow = this.htmlGenerator.CreateRowWordColumnDivid();
            if (htmlGenerator.ShouldAddWordColumnWidht)
            {
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetColumnLpWidth));
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetNameColumnWidth()));
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetColumnBodyWidth));
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetColumnFromYearWidth));
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetColumnToYearWidth));
                // Added to the result now, but the list holds the same element, so widths appended
                // for dynamic columns below still end up in it.
                result.Add(headerWordColumWidhtRow);
            }

            TableColumnFormatOptions centerProp = TableColumnFormatOptions.GetColumnCenter(true);
            // Header font matches the body's size of 8.
            centerProp.FontSize = 8;

            // Every first-row label cell gets this padding except the period cell.
            int topPadding = 2;

            XElement tableRow = this.htmlGenerator.CreateRow();
            XElement lpColumn = htmlGenerator.CreateColumn("Lp.", centerProp,topPadding,0, wpfOptions.GetColumnLpWidth);

            XElement typeColumn = htmlGenerator.CreateColumn("Nazwa i cel", centerProp,topPadding,0, wpfOptions.GetNameColumnWidth());
            XElement unitColumn = htmlGenerator.CreateColumn("Jednostka odpowiedzialna lub koordynująca", centerProp,topPadding,0,wpfOptions.GetColumnBodyWidth);
            // Width of both year columns combined, so od and do in the next row fit beneath it.
            XElement timePerspectiveColumn = htmlGenerator.CreateColumn("Okres realizacji",centerProp,0, 2, wpfOptions.MargedYearsWidt);


            tableRow.Add(lpColumn);
            tableRow.Add(typeColumn);
            tableRow.Add(unitColumn);
            tableRow.Add(timePerspectiveColumn);

            // The heading order here (total, obligation at the beginning, years, obligation at the
            // end) must match the row generators, and each heading adds a width entry too.
            if (options.ShowTotalExpenditaries)
            {
                
                
                XElement expendColumn = htmlGenerator.CreateColumn("Łącznie nakłady finansowe", centerProp, topPadding, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(expendColumn);
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetWidthForSingleDynamicColumn()));
            }

            if (options.ShowObligationLimitAtBegining)
            {
                XElement obligationColumn = htmlGenerator.CreateColumn("Limit zobowiązań", centerProp, topPadding, 0, 0);
                tableRow.Add(obligationColumn);
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetWidthForSingleDynamicColumn()));
            }

            int end = options.EndYear + 1;
            for (int year = options.StartYear; year < end; year++)
            {
                // Year headings read Limit plus the year, e.g. Limit 2025.
                string limitName = String.Format("Limit {0}", year);
                XElement limitColumn = htmlGenerator.CreateColumn(limitName, centerProp, topPadding, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(limitColumn);
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetWidthForSingleDynamicColumn()));
            }


            if (options.ShowObligationLimitAtEnd)
            {
                XElement obligationColumn = htmlGenerator.CreateColumn("Limit zobowiązań", centerProp, topPadding, 0, wpfOptions.GetWidthForSingleDynamicColumn());
                tableRow.Add(obligationColumn);
                headerWordColumWidhtRow.Add(this.htmlGenerator.CreateWordColumnWidth(wpfOptions.GetWidthForSingleDynamicColumn()));
            }

            // Returned after the label row; the other label cells get no counterpart here.
            XElement tableRow1 = this.htmlGenerator.CreateRow();
            XElement yearFrom = htmlGenerator.CreateColumn("od", centerProp,0,0, wpfOptions.GetColumnFromYearWidth);
            XElement yearTo = htmlGenerator.CreateColumn("do", centerProp,0,0, wpfOptions.GetColumnToYearWidth);

            tableRow1.Add(yearFrom);
            tableRow1.Add(yearTo);

            result.Add(tableRow);
            result.Add(tableRow1);

            return result.ToArray();
        }
    }
}
