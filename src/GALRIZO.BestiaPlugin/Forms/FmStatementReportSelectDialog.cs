/*
 * Lists every StatementReportSingleMode value by its description and returns the chosen one
 * through SelectedReport once OK passes the license check. It uses the ReportChoice and
 * DialogButtons helpers defined beside the budget report selector.
 */
using System;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Wybór jednego raportu sprawozdania z wykonania budżetu. OK przechodzi tylko przy ważnej
    /// licencji dodatku.
    /// </summary>
    public class FmStatementReportSelectDialog : FmBaseForm
    {
        private readonly ILicenseValidatorService licenseValidator;
        private readonly ListBox lstReports = new ListBox { Dock = DockStyle.Fill };

        public FmStatementReportSelectDialog(ILicenseValidatorService licenseValidator)
        {
            this.licenseValidator = licenseValidator;
            Text = GetProgramTitle("Wybierz raport sprawozdania");
            foreach (StatementReportSingleMode mode in Enum.GetValues(typeof(StatementReportSingleMode)))
            {
                lstReports.Items.Add(new ReportChoice<StatementReportSingleMode>(mode));
            }
            // The first entry is preselected, so SelectedReport can be read without a click. This
            // needs at least one enum value.
            lstReports.SelectedIndex = 0;
            // A double-click closes the dialog only under the same license check as OK.
            lstReports.DoubleClick += (s, e) => Accept();
            Controls.Add(lstReports);
            Controls.Add(DialogButtons.Create(this, Accept));
        }

        /// <summary>
        /// The cast holds because only ReportChoice items are added to the list.
        /// </summary>
        public StatementReportSingleMode SelectedReport => ((ReportChoice<StatementReportSingleMode>)lstReports.SelectedItem).Value;

        private void Accept()
        {
            if (!licenseValidator.IsRegister())
            {
                MessageBox.Show(this, Consts.LICENSE_IS_NOT_VALID, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
