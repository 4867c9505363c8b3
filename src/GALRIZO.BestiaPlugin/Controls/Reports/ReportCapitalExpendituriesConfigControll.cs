/*
 * Offers a single check box for showing the paragraph column in a capital expenditure report.
 * Setup enables the box only when ServiceReportDataHelper finds the column usable for the given
 * positions. GetConfiguration returns a GenerateReportFormOptionsExpense that sets just that
 * choice and leaves its other options as constructed.
 */
using GALRIZO.BestiaPlugin.Forms;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    public partial class ReportCapitalExpendituriesConfigControll : UserControl, IReportBudgedConfigurationControl
    {
        public ReportCapitalExpendituriesConfigControll()
        {
            InitializeComponent();
        }

        public void Setup(List<BudgedPosition> positions)
        {
            var wantToShowParagraph = true;
            chbShowParagrafColumn.Enabled =ServiceReportDataHelper.This.IsParagraphColumnShouldBeVisible(positions, wantToShowParagraph);
        }

        public object GetConfiguration()
        {
            IGenerateReportFormOptionsExpense reportOptions = new GenerateReportFormOptionsExpense();
            reportOptions.ShowParagraphColumn = chbShowParagrafColumn.Checked;
            return reportOptions;
        }

        public bool IsValid()
        {
            return true; // no way to return false
        }
    }
}
