/*
 * Builds the header parts of one split forecast table through the injected IGeneratorCommonHelper.
 * One method emits the column-width row, with four description widths followed by one width per
 * value column. The other emits the caption row: the description cell, the optional execution and
 * plan columns, then one cell per year. Both read the same WpfForecastSplitTableModel, so the
 * number of value widths must match the number of value captions. That holds because
 * ValueColumnCount counts 3 for the execution and plan flag, 1 for the forecast execution flag,
 * and one per year, which is the same order and count this class emits.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Extensions;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.ContentGenerator
{
    public class WpfForecastHeaderGenerator
    {
        /// <summary>
        /// Every element is created through this helper, so the markup format is decided by the
        /// injected implementation and not here.
        /// </summary>
        readonly IGeneratorCommonHelper htmlGenerator;

        public WpfForecastHeaderGenerator(IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
        }

        /// <summary>
        /// Builds the width row. Cel1 to Cel4 split the 220-wide text column as 45, 20, 20 and 135,
        /// then one value width is added per value column. For example, 10 value columns each get
        /// (1122 - 220) / 10 = 90.2.
        /// </summary>
        public XElement CreateRowWordColumnDivid(WpfForecastSplitTableModel splitModel)
        {
            var root = htmlGenerator.CreateRowWordColumnDivid();
            var cols = splitModel.ColumnManager.GetWordTableDescriptionColumnWidth();

            // The four description widths must be added in this order, because the description
            // cells of the body rows are laid out left to right in the same order.
            root.Add(htmlGenerator.CreateWordColumnWidth(cols.Cel1));
            root.Add(htmlGenerator.CreateWordColumnWidth(cols.Cel2));
            root.Add(htmlGenerator.CreateWordColumnWidth(cols.Cel3));
            root.Add(htmlGenerator.CreateWordColumnWidth(cols.Cel4));

            var row2a = cols.ValueColumnWidt;

            // The loop runs from 1 through ValueColumnCount inclusive, so it adds exactly
            // ValueColumnCount width cells, and none when the count is 0.
            for (int i = 1; i < splitModel.ValueColumnCount + 1; i++)
            {
                root.Add(htmlGenerator.CreateWordColumnWidth(row2a));
            }

            return root;
        }

        /// <summary>
        /// Builds the caption row for one split table. Columns appear in a fixed order:
        /// description, three execution and plan columns, the forecast execution column, then years
        /// StartYear to EndYear inclusive.
        /// </summary>
        public XElement TableHeaderDescriptionColumns(WpfForecastSplitTableModel splitModel, IAttachment1IndexesService indexManager)
        {
            var tableHeaderFormat = TableColumnFormatOptions.GetColumnCenterBold(true);
            tableHeaderFormat.FontSize = 9;
            var level = 4;

            var widths = splitModel.ColumnManager;
           var singelColumnWidth = widths.GetSingleValueWidth;

            ///First row and columns headers
            var headerRow = htmlGenerator.CreateRow();
            // The description cell uses the text-column width from the column manager. The 0 and
            // level arguments go to CreateColumn as its positional options.
            var headerDescription1 = htmlGenerator.CreateColumn("Wyszczególnienie", tableHeaderFormat, 0, level, widths.Level1Description);

            headerRow.Add(headerDescription1);

            // The three extra captions are shown only when this split has the flag set.
            // WpfSplitTableService sets it on the first split only, so later pages start directly
            // with years.
            if (splitModel.ShowWPFExecutionN3_N2)
            {
                var h1 = new SumFildExecution03(splitModel.StartYear);
                var headerDescription2 = h1.GetRowDescription();

                var cell1 = htmlGenerator.CreateColumn(headerDescription2, tableHeaderFormat, width: singelColumnWidth);
                headerRow.Add(cell1);

                var h2 = new SumFildExecution02(splitModel.StartYear);
                var headerDescription3 = h2.GetRowDescription();

                var cell2 = htmlGenerator.CreateColumn(headerDescription3, tableHeaderFormat, width: singelColumnWidth);
                headerRow.Add(cell2);

                var h3 = new SumFildPlanQuarter1(splitModel.StartYear);
                var headerDescription4 = h3.GetRowDescription();

                var cell3 = htmlGenerator.CreateColumn(headerDescription4, tableHeaderFormat, width: singelColumnWidth);
                headerRow.Add(cell3);
            }

            // Same as above for the single forecast execution column, which also appears only on
            // the first split.
            if (splitModel.ShowForecastExecutionN1)
            {
                var h4 = new SumForecastExecution01(splitModel.StartYear);
                var headerDescription5 = h4.GetRowDescription();
                var cell4 = htmlGenerator.CreateColumn(headerDescription5, tableHeaderFormat, width: singelColumnWidth);
                headerRow.Add(cell4);
            }

            var yearStartYear = splitModel.StartYear;
            var yearEndYear = splitModel.EndYear;
            // Adds one caption per year inclusive of EndYear. For a split covering 2027 to 2035,
            // that is nine year cells.
            for (var i = yearStartYear; i < yearEndYear + 1; i++)
            {
                var head = htmlGenerator.CreateColumn($"{i}", tableHeaderFormat, width: singelColumnWidth);
                // The fourth year of each split gets a footnote marker. The offset counts from
                // this split's own StartYear, so for a split starting in 2021 the marker sits on
                // 2024.
                if (i == yearStartYear + 3)
                {
                    // The marker is drawn as a linked index or as a plain upper index, depending
                    // on IsFootnoteEnabled for this split.
                    var forecastFootnote = new SplitIndexDrawer(htmlGenerator, splitModel.IsFootnoteEnabled);
                    var i1 = indexManager.GetIndex(2);
                    var footnoteLinkRow1 = forecastFootnote.AddIndexOrSub(i1.Number, i1.Id);
                    head.Add(footnoteLinkRow1);
                }

                headerRow.Add(head);
            }

            return headerRow;
        }
    }
}
