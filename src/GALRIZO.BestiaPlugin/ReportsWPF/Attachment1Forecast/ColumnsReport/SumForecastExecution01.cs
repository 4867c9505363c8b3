/*
 * Selects a position's ExpectedImplementation01 value and labels the row with the budget year
 * minus one, so 2024 gives Wykonanie 2023. GetReport adds this row only when
 * ShowForecastExecutionN1 is set.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    /// <summary>
    ///Forecast n-1
    /// </summary>
    public class SumForecastExecution01 : IWpfValueSelectorService
    {


        public SumForecastExecution01(int budgedYear)
        {
            budgedyear = budgedYear;
        }

        public string GetValue(PositionWPF position)
        {
            return position.ExpectedImplementation01.Value;
        }

        public string GetRowDescription()
        {
            var iloscLatDoTylu = 1;
            var year = budgedyear - iloscLatDoTylu;
            return String.Format("Wykonanie {0}", year);
        }

        public int budgedyear { get; set; }
    }
}
