/*
 * Options for the alcohol statement, serving the alcohol, general statement and chapter/division
 * summary option interfaces; MargeOptions does nothing, so values change only through the
 * properties.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.AlcoholStatement
{
    public class AlcoholStatementReportOptions : IAlcoholStatementReportOptions, IStatementConfiguration, IChapterAndDivisionSumaryOptions
    {
        public bool ConcatenateDivisionAndChapter { get; set; }
        public PercentageDisplayFormat  GetPercentageFormating {get; set; }
        public bool IsLandscape{ get; set; }

        public bool SumChapter { get; set; }
        public void MargeOptions(object reportOptions)
        {
        }
    }
}
