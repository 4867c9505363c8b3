/*
 * Supplies the n-3 execution row of the column table. GetValue reads each position's Execution03
 * value, and GetRowDescription labels the row with the budget year passed to the constructor minus
 * three.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    /// <summary>
    ///wykony n-3
    /// </summary>
    public class SumFildExecution03 : IWpfValueSelectorService
    {


        public SumFildExecution03(int budgedYear)
        {
            // budgedyear stays publicly settable, so a later change alters the label but not the
            // values.
            budgedyear = budgedYear;
        }

        public string GetValue(PositionWPF position)
        {
            return position.Execution03.Value;
        }

        public string GetRowDescription()
        {
            // With budget year 2024 the label reads "Wykonanie 2021".
            var iloscLatDoTylu = 3;
            var year = budgedyear - iloscLatDoTylu;
            return String.Format("Wykonanie {0}", year);
        }

        public int budgedyear { get; set; }
    }
}
