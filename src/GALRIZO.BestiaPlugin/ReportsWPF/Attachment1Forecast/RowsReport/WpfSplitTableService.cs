/*
 * Divides the forecast year range into consecutive table slices so that each page holds at most
 * NumberOfYearsLimitInOneTable value columns. The number of slices comes from CeilingDivider when
 * DivideTableToOptimizeTextWrap is set; otherwise there is one slice. On the first slice, the
 * extra execution columns reduce the room left for years, and the last slice is stretched or cut
 * to end at MaxYear. The first slice always gets linked footnotes, and with Magic every slice
 * does.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public class WpfSplitTableService : IWpfSplitTableService
    {
        WpfForecastOptions options;

        public List<WpfForecastSplitTableModel> CalculateSplitOptions(WpfForecastOptions options, ClientApplication contentGenerator = ClientApplication.Legislator)
        {
            var splitTables = new List<WpfForecastSplitTableModel>();
            // The options are kept in a field, but the calculation below reads only the parameter.
            this.options = options;

            var calculate1 = options.GetAdditionalColumnCountForOptions();

            //how many columns are required for costumer some data
            var totalColumCount = options.GetAdditionalColumnCountForOptions() + options.YearsToShow;
            //Split table , to optimize them and divide wich to smaller to  avoid
            // height of text row to 0.5cm bug

            //per page calcutations -default case
            var tablebodySplitCountByIndex = 1;

            // Without the option, a single table covers the whole range.
            if (options.DivideTableToOptimizeTextWrap)
            {
                var divday = new CeilingDivider();
                tablebodySplitCountByIndex = divday.CalucateHowManyTablesShouldBeGenerated(options.NumberOfYearsLimitInOneTable, totalColumCount);
            }


            //per page calcutations -special case
            const int FIRST_HISTORIC_YEAR_WITHCH_SKIP_IN_FIRST_PAGE = 3;
            const int ADDITIONAL_COL_PLUS_ONE_FOR_FORECAST_EXECUTION = 1;

            // This is the column budget per page, which is shared between year columns and the
            // extra execution columns.
            var yearsSize = options.NumberOfYearsLimitInOneTable;

            var currentYear = options.StartYear;
            var skipped = 0;

            // Worked example: a limit of 10, StartYear 2021, MaxYear 2035, both flags set and 2
            // slices. Slice 1 reserves 3 + 1 columns and covers 2021 to 2026, which is 6 years
            // plus 4 extra columns, or 10. Slice 2 starts in 2027, its computed end of 2036 is
            // replaced by 2035.
            for (var pageIndex = 1; pageIndex <= tablebodySplitCountByIndex; pageIndex++)
            {
                var split = new WpfForecastSplitTableModel();

                split.StartYear = currentYear;

                // Only the first slice shows the execution columns, so it alone gets fewer years.
                if (pageIndex == 1)
                {
                    if (options.ShowWPFExecutionN3_N2)
                    {
                        skipped += FIRST_HISTORIC_YEAR_WITHCH_SKIP_IN_FIRST_PAGE;
                        split.ShowWPFExecutionN3_N2 = true;
                    }
                    if (options.ShowForecastExecutionN1)
                    {
                        skipped += ADDITIONAL_COL_PLUS_ONE_FOR_FORECAST_EXECUTION;
                        split.ShowForecastExecutionN1 = true;
                    }
                    // EndYear is StartYear - 1 + limit - skipped. With a limit of 10 and 4
                    // skipped, that is StartYear + 5.
                    split.EndYear = split.StartYear - 1 + yearsSize - skipped;

                }
                else
                {
                    split.EndYear = currentYear - 1 + yearsSize;
                }

               

                // The next slice's start is taken before any MaxYear override, so slices stay
                // contiguous.
                currentYear = split.EndYear + 1;

                // The last slice always ends at MaxYear, whether that is before or after the
                // computed end. With one slice, this covers the whole range.
                if (pageIndex == tablebodySplitCountByIndex)
                {
                    split.EndYear = options.MaxYear;
                }

                splitTables.Add(split);
            }


            // The first slice is the one under the legend, so its markers are always linked;
            // FirstOrDefault also guards against an empty list.
            var firstTableSplit = splitTables.FirstOrDefault();

            if (firstTableSplit != null)
            {
                //first contetnt . contains legend, force the generation of foototes under thable content
                firstTableSplit.IsFootnoteEnabled = true;
            }

            // For Magic, every slice gets linked markers. This matches the service that prints the
            // footnote paragraph under every Magic table.
            if (contentGenerator == ClientApplication.Magic)
            {
                //all conetnt tables should have ebabled footnotes 

                foreach (var item in splitTables)
                {
                    item.IsFootnoteEnabled = true;
                }
            }

            return splitTables;
        }

    }
}
