/*
 * Holds statement report settings, with chapter summing switched on by default.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;
namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{
    public class StatementConfiguration : IStatementConfiguration , IChapterAndDivisionSumaryOptions
    {
        public bool SumChapter { get; set; } = true;

        public PercentageDisplayFormat GetPercentageFormating { get; set; }

        /// <summary>
        /// Copies SumChapter only when the argument implements IChapterAndDivisionSumaryOptions;
        /// null or any other object leaves the current value.
        /// </summary>
        public void MargeOptions(object reportOptions)
        {
            if (reportOptions is IChapterAndDivisionSumaryOptions options)
            {
                this.SumChapter = options.SumChapter;
            }
        }
    }
}
