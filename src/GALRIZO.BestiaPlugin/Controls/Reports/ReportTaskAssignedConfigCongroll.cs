/*
 * Shows two radio buttons that pick the report layout and two checkboxes that hide zero-value
 * groups, one for income and one for expenses. GetConfiguration reads all four controls when it is
 * called and builds a new ReportTaskAssignedConfigurationSettings, so the result follows the
 * current UI state. IsValid returns true because every combination is accepted.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    /// <summary>
    /// Panel opcji raportu zadań zleconych: osobno dochody i wydatki albo wariant II (jedna tabela),
    /// oraz ukrywanie grup o wartości 0 w dochodach i w wydatkach.
    /// </summary>
    public class ReportTaskAssignedConfigCongroll : UserControl, IReportBudgedConfigurationControl
    {
        /// <summary>
        /// Checked by default so one option of the pair is selected from the start. Both buttons
        /// sit in the same parent, so WinForms makes them mutually exclusive.
        /// </summary>
        private readonly RadioButton rbIncomeAndExpense = new RadioButton { AutoSize = true, Location = new System.Drawing.Point(13, 10), Text = "Dochody i wydatki w osobnych tabelach", Checked = true };
        private readonly RadioButton rbVariant2 = new RadioButton { AutoSize = true, Location = new System.Drawing.Point(13, 34), Text = "Wariant II (jedna tabela)" };
        private readonly CheckBox chbIncomeHideGroupWithZeroValue = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 62), Text = "Dochody: nie pokazuj grup o wartości = 0" };
        private readonly CheckBox chbNotShowGroupsWithValueZero = new CheckBox { AutoSize = true, Location = new System.Drawing.Point(13, 86), Text = "Wydatki: nie pokazuj grup o wartości = 0" };

        public ReportTaskAssignedConfigCongroll()
        {
            Size = new System.Drawing.Size(320, 112);
            Controls.AddRange(new Control[] { rbIncomeAndExpense, rbVariant2, chbIncomeHideGroupWithZeroValue, chbNotShowGroupsWithValueZero });
        }

        public void Setup(List<BudgedPosition> positions)
        {
        }

        public object GetConfiguration()
        {
            // Only rbVariant2 is tested, and anything else gives the separate-tables version. For
            // example, the initial state gives Variant_ReportIncame_ReportExpense with both flags
            // false.
            return new ReportTaskAssignedConfigurationSettings
            {
                ReportVersion = rbVariant2.Checked ? ReportConfigTaskAsignedVersion.Variant2 : ReportConfigTaskAsignedVersion.Variant_ReportIncame_ReportExpense,
                IncomeHideGroupWithZeroValue = chbIncomeHideGroupWithZeroValue.Checked,
                NotShowGroupsWithValueZero = chbNotShowGroupsWithValueZero.Checked
            };
        }

        public bool IsValid()
        {
            return true;
        }
    }
}
