/*
 * Read-write report settings: one ReportConfigTaskAsignedVersion choice plus two independent
 * boolean flags about groups whose value is zero.
 */
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    public interface IReportTaskAssignedConfigurationSettings
    {
        ReportConfigTaskAsignedVersion ReportVersion { get; set; }
        bool IncomeHideGroupWithZeroValue { get; set; }
        bool NotShowGroupsWithValueZero { get; set; }
    }
}
