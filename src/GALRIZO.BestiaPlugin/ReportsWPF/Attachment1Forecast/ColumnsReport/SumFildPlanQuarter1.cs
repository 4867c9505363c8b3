/*
 * Supplies the quarterly plan row of the column table. GetValue reads each position's
 * Plan3Quartel01 value, and GetRowDescription labels the row with the year before the budget year
 * passed to the constructor.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    /// <summary>
    ///plan 
    /// </summary>
    public class SumFildPlanQuarter1 : IWpfValueSelectorService
    {


        public SumFildPlanQuarter1(int budgedYear)
        {
            budgedyear = budgedYear;
        }

        public string GetValue(PositionWPF position)
        {
            // The value is returned as raw text; the table generator formats it and picks its
            // alignment.
            return position.Plan3Quartel01.Value;
        }

        public string GetRowDescription()
        {
            // With budget year 2024 the label reads "Plan 3 kw. 2023".
            var iloscLatDoTylu = 1;
            var year = budgedyear - iloscLatDoTylu;
            return String.Format("Plan 3 kw. {0}", year);
        }

        public int budgedyear { get; set; }
    }
}
