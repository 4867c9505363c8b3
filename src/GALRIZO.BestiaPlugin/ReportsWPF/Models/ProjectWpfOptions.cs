/*
 * Holds options for the WPF forecast and WPF project report attachments. Both share a base with
 * the year range, page size and table-splitting settings. The constructors set the defaults:
 * splitting on, eight years per table for the project, ten for the forecast, and A3 pages for
 * both. An extension lists the same inclusive year range that YearsToShow counts.
 */
using System.Collections.Generic;
using System.Drawing.Printing;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Models
{
    #region Base class
    public class BaseAttachmentOptions
    {
        public BaseAttachmentOptions()
        {
            // Every attachment type splits wide tables unless an option turns it off.
            DivideTableToOptimizeTextWrap = true;
        }

        /// <summary>
        /// Decides whether table should be divided on a few parts to look nicely
        /// </summary>
        public bool DivideTableToOptimizeTextWrap { get; set; }
        /// <summary>
        /// Decides whether table should be divided on a few parts 
        /// base on years columns count. Each table part will contain only this number of columns
        /// </summary>
        public int NumberOfYearsLimitInOneTable { get; set; }
        public bool ShowInRaport { get; set; }
        public int MaxYear { get; set; }
        public int StartYear { get; set; }
        public LegislatorPageSize PageSize { get; set; }
        /// <summary>
        /// Counts the years from StartYear to MaxYear inclusive, so 2021..2025 gives 5. When
        /// MaxYear is below StartYear the loop never runs and the result is 0.
        /// </summary>
        public int YearsToShow
        {
            get
            {
                    int temp = 0;
                    for (int i = StartYear; i < MaxYear + 1; i++)
                    {
                        temp++;
                    }
                    return temp;
            }
        }

    }
    #endregion
    #region Wpf projekt
    public class ProjectWpfOptions : BaseAttachmentOptions
    {

        public ProjectWpfOptions()
        {
            ObligationLimitColumnIsLast = true;
            // A project table part holds at most eight year columns by default.
            NumberOfYearsLimitInOneTable = 8;
            PageSize = LegislatorPageSize.A3;
        }

        /// <summary>
        /// Only A3 maps to PaperKind.A3; every other LegislatorPageSize value falls back to A4.
        /// </summary>
        public PaperKind GetPaperKind
        {
            get
            {
                if (PageSize == LegislatorPageSize.A3)
                {
                    return PaperKind.A3;
                }
                return PaperKind.A4;
            }

        }

        #region Options
        /// <summary>
        /// Determines if not necessary limits should be hiden from raport.
        /// </summary>
        public bool HideItemsWitZeroValueLimits { get; set; }

        public bool ObligationLimitColumnIsLast { get; set; }
        #endregion

    }
    #endregion
    #region Wpf forecast
    public class WpfForecastOptions : BaseAttachmentOptions
    {
        #region Options
        public bool ShowForecastExecutionN1 { get; set; }
        public bool ShowWPFExecutionN3_N2   { get; set; }



        #endregion

        public bool ShowReportInRows { get; set; }

        public WpfForecastOptions()
        {
            // Forecast table parts allow ten year columns, two more than the project default.
            NumberOfYearsLimitInOneTable = 10;
            PageSize = LegislatorPageSize.A3;
        }
    }
    #endregion
    #region Common
    public static class ProjectWpfOptionsExtension
    {
        /// <summary>
        /// Returns the inclusive year range, so StartYear 2021 and MaxYear 2023 give [2021, 2022,
        /// 2023]. Its Count always equals YearsToShow, and the list is empty when MaxYear is below
        /// StartYear.
        /// </summary>
        public static List<int> GetYearListForCombo(this BaseAttachmentOptions options)
        {
            List<int> result = new List<int>();
            for (int i = options.StartYear; i < options.MaxYear+1; i++)
            {
                result.Add(i);
            }
            return result;
        }
    }
    #endregion


}
