/*
 * Holds a single checkbox on a fixed-size panel. Each GetConfiguration call copies the checkbox
 * state into a new ReportTaskAssignedConfigurationSettings, and the report version is always the
 * separate-tables variant. IsValid returns true, so any checkbox state is accepted.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// Panel opcji wydatków na zadania zlecone w kreatorze: ukrywanie grup o wartości 0.
    /// </summary>
    public class ReportCreatorTaskAssignedExpense : UserControl, IReportBudgedConfigurationControl
    {
        private readonly CheckBox chbNotShowGroupsWithValueZero = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 13), Text = "Nie pokazuj grup o wartości = 0" };

        public ReportCreatorTaskAssignedExpense()
        {
            Size = new System.Drawing.Size(259, 48);
            Controls.Add(chbNotShowGroupsWithValueZero);
        }

        public void Setup(List<BudgedPosition> positions)
        {
        }

        public object GetConfiguration()
        {
            // The report version is fixed here, while the sibling panel picks it from a radio
            // button. IncomeHideGroupWithZeroValue is not set, so it keeps the settings type's
            // default.
            return new ReportTaskAssignedConfigurationSettings
            {
                NotShowGroupsWithValueZero = chbNotShowGroupsWithValueZero.Checked,
                ReportVersion = ReportConfigTaskAsignedVersion.Variant_ReportIncame_ReportExpense
            };
        }

        public bool IsValid()
        {
            return true;
        }
    }
}
