/*
 * Declares a budget report-part creator that adds a settable report configuration control to the
 * shared part settings.
 */
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Model.Config;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;

namespace GALRIZO.BestiaPlugin.Model.BudgedCreator
{
    public interface ICreatorReportBudged : ICreatorReportPartBaseBudged
    {
        IReportBudgedConfigurationControl ReportConfigControl { get; set; }
    }
}
