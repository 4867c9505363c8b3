/*
 * Provides a report settings panel with two check boxes: one hides groups whose plan is zero, the
 * other shows the paragraph column. Setup decides whether the paragraph box can be used, either
 * from the budget positions through ServiceReportDataHelper or from a caller's flag.
 * GetConfiguration then reads both boxes into a GenerateReportFormOptionsExpense object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    public interface IReportAlcoholConfiguratoinSetting : IReportBudgedConfigurationReportSettings
    {
        bool NotShowGroupWithZeroValue { set; get; }

    }

    public class ReportAlcoholConfiguratoinSetting : IReportAlcoholConfiguratoinSetting
    {
        /// <summary>Wylacza grupy z wartoscia 0 </summary>
        public bool NotShowGroupWithZeroValue { set; get; }
        /// <summary>Pokazuje kolumne na definicjami grup paragrafow</summary>
        public bool ShowParagraphColumn { set; get; }
    }

    public partial class ReportAlcoholConfiguratonControl : UserControl, IReportBudgedConfigurationControl
    {
        public ReportAlcoholConfiguratonControl()
        {
            InitializeComponent();
        }

        public void Setup(List<BudgedPosition> positions)
        {
            var wantToShowParagraph = true;
            // Passing true asks the helper only whether the column can appear for these positions.
            // Disabling the box leaves Checked unchanged, so the designer default of true still
            // reaches GetConfiguration unless the user cleared the box before it was disabled.
            chbShowParagrafColumn.Enabled = ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, wantToShowParagraph);
        }
        public void Setup(bool wantToShowParagraph)
        {
            chbShowParagrafColumn.Enabled = wantToShowParagraph;
        }
        public object GetConfiguration()
        {
            return new GenerateReportFormOptionsExpense { NotShowGroupsWithValueZero = chbNotShowGroupWithValueZero.Checked, ShowParagraphColumn = chbShowParagrafColumn.Checked };
        }

        public bool IsValid()
        {
            return true; // no way to return false on any way
        }
    }
}
