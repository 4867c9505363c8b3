/*
 * Describes one page-sized slice of the forecast table: its year range, which extra execution
 * columns it shows, and whether its footnote markers are linked. It owns a
 * ColWidthCalculatorForecastWpf that reads these properties back when sizing columns.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable
{
    public class WpfForecastSplitTableModel
    {
        public ColWidthCalculatorForecastWpf ColumnManager { get; set; }

        /// <summary>
        /// The calculator receives this instance itself, so it always sees the current property
        /// values rather than a copy taken at construction.
        /// </summary>
        public WpfForecastSplitTableModel()
        {
            //what are dimension of the descriptionrs column for sides levels
            //and what are dimensions of the value colyumn
            ColumnManager = new ColWidthCalculatorForecastWpf(this);
        }

        public WpfForecastSplitTableModel(WpfReportOptions userOptions):this()
        {

            // This copies the whole user year range into one model. EndYear takes MaxYear, and
            // IsFootnoteEnabled stays false.
            StartYear = userOptions.WpfForecast.StartYear;
            EndYear = userOptions.WpfForecast.MaxYear;
            ShowForecastExecutionN1 = userOptions.WpfForecast.ShowForecastExecutionN1;
            ShowWPFExecutionN3_N2 = userOptions.WpfForecast.ShowWPFExecutionN3_N2;
           
        }

        public int StartYear { get; set; }

        public int EndYear { get; set; }

        public bool ShowForecastExecutionN1 { get; set; }

        public bool ShowWPFExecutionN3_N2 { get; set; }

        /// <summary>
        /// ilosc kolumn w par page 
        /// </summary>
        public int ValueColumnCount
        {
            // Counts the years in StartYear to EndYear inclusive, plus 1 for forecast execution
            // and 3 for the execution and plan columns. For example, 2021 to 2024 with both flags
            // gives 4 + 1 + 3 = 8. When EndYear is before StartYear, the years contribute 0.
            get
            {
                int n = 0;
                for (int i = StartYear; i < EndYear + 1; i++)
                {
                    n++;
                }

                if (ShowForecastExecutionN1)
                {
                    n += 1;
                }

                if (ShowWPFExecutionN3_N2)
                {
                    n += 3;
                }


                return n;

            }
        }

        /// <summary>
        /// The header generator passes this flag to SplitIndexDrawer, so it decides whether markers
        /// in this slice are linked indexes or plain upper indexes.
        /// </summary>
        public bool IsFootnoteEnabled { get; set; }
    }
}
