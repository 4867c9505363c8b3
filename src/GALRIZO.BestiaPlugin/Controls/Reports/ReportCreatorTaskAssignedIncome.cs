/*
 * Supplies the settings panel for the task-assigned income report, with one check box that hides
 * zero rows under chapters. GetConfiguration wraps the box state in a
 * ReportTaskAssignedConfigurationSettings object tagged with a fixed report variant.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    public class ReportTaskAssignedConfigurationSettings : IReportTaskAssignedConfigurationSettings
    {
        /// <summary>Wylacza grupy z wartoscia 0 </summary>
        public bool IncomeHideGroupWithZeroValue { get; set; }
        public bool NotShowGroupsWithValueZero { get; set; }
        public ReportConfigTaskAsignedVersion ReportVersion { get; set; }
    }

    public partial class ReportCreatorTaskAssignedIncome : UserControl, IReportBudgedConfigurationControl
    {
        public ReportCreatorTaskAssignedIncome()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Left empty because no option on this panel depends on the positions, so calling it
        /// before or after GetConfiguration changes nothing.
        /// </summary>
        public void Setup(List<BudgedPosition> positions)
        {
        }

        public object GetConfiguration()
        {
            return new ReportTaskAssignedConfigurationSettings
            {
                IncomeHideGroupWithZeroValue = chbNotChapterSummaryWithValueZero.Checked,
                ReportVersion = ReportConfigTaskAsignedVersion.Variant_ReportIncame_ReportExpense
            };
        }
        public bool IsValid()
        {
            return true; // no way to return false on any way
        }
    }
}
