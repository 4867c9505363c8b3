/*
 * Statement configuration: chapter summing, percentage display format, and merging in an untyped
 * options object.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls.RerportsOptions;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{
    public interface IStatementConfiguration : IChapterAndDivisionSumaryOptions
    {
        PercentageDisplayFormat GetPercentageFormating { get; set; }

        void MargeOptions(object reportOptions);
    }
}
