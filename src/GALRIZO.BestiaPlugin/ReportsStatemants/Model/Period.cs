/*
 * Plain holder of a reporting period: a year, a period number and a period type text.
 */
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    public class Period
    {
        public int Year { get; set; }

        public int PeriodValue { get; set; }

        public string PeriodType { get; set; }
    }
}
