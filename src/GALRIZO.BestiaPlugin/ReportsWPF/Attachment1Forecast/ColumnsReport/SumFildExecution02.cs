/*
 * Selects a position's Execution02 value and labels the row with the budget year minus two. For
 * example, budget year 2024 gives the label Wykonanie 2022.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public class SumFildExecution02 : IWpfValueSelectorService
    {


        public SumFildExecution02(int budgedYear)
        {
            budgedyear = budgedYear;
        }

        public string GetValue(PositionWPF position)
        {
            return position.Execution02.Value;
        }

        public string GetRowDescription()
        {
            var iloscLatDoTylu = 2;
            var year = budgedyear - iloscLatDoTylu;
            return String.Format("Wykonanie {0}", year);
        }

        public int budgedyear { get; set; }
    }
}
