/*
 * Lists every BudgedReportSingleMode value by its description and returns the chosen one once OK
 * passes the license check. The file also holds two helpers that the other dialogs use.
 * ReportChoice wraps an enum value for display in a list. DialogButtons builds the OK/Cancel bar
 * whose OK button calls the given accept action.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Wybór jednego raportu uchwały budżetowej. OK przechodzi tylko przy ważnej licencji dodatku.
    /// </summary>
    public class FmReportBudgedSelectorDialog : FmBaseForm
    {
        private readonly ILicenseValidatorService licenseValidator;
        private readonly ListBox lstReports = new ListBox { Dock = DockStyle.Fill };

        public FmReportBudgedSelectorDialog(ILicenseValidatorService licenseValidator)
        {
            this.licenseValidator = licenseValidator;
            Text = GetProgramTitle("Wybierz raport uchwały budżetowej");
            foreach (BudgedReportSingleMode mode in Enum.GetValues(typeof(BudgedReportSingleMode)))
            {
                lstReports.Items.Add(new ReportChoice<BudgedReportSingleMode>(mode));
            }
            // Preselecting the first entry keeps SelectedItem non-null, so SelectedReport can be
            // read without a click. It needs at least one enum value.
            lstReports.SelectedIndex = 0;
            // A double-click goes through the same license check as OK.
            lstReports.DoubleClick += (s, e) => Accept();
            Controls.Add(lstReports);
            Controls.Add(DialogButtons.Create(this, Accept));
        }

        /// <summary>
        /// The cast holds because only ReportChoice items are added to the list.
        /// </summary>
        public BudgedReportSingleMode SelectedReport => ((ReportChoice<BudgedReportSingleMode>)lstReports.SelectedItem).Value;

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

    /// <summary>
    /// Pozycja listy wyboru: wartość wyliczenia pokazana swoim opisem.
    /// </summary>
    internal class ReportChoice<T> where T : struct, Enum
    {
        public ReportChoice(T value)
        {
            Value = value;
        }

        public T Value { get; }

        /// <summary>
        /// The description is trimmed of surrounding whitespace for display and sorting-free
        /// listing order follows the enum.
        /// </summary>
        public override string ToString() => Value.GetDescription().Trim();
    }

    /// <summary>
    /// Pasek przycisków OK / Anuluj u dołu okna dialogowego; OK woła podaną akcję, która sama
    /// zamyka okno, gdy dane są poprawne.
    /// </summary>
    internal static class DialogButtons
    {
        /// <summary>
        /// OK has no DialogResult of its own, so the form closes only when accept sets one. Cancel
        /// closes the form through its DialogResult.
        /// </summary>
        public static Panel Create(Form form, Action accept, bool withCancel = true)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            // The Name lets callers find the button by key in the panel's Controls.
            var cancel = new Button { Text = "Anuluj", Name = "btnCancel", DialogResult = DialogResult.Cancel, Visible = withCancel };
            var ok = new Button { Text = "OK", Name = "btnOk" };
            ok.Click += (s, e) => accept();
            // With right-to-left flow the first control added, Cancel, sits at the far right and
            // OK to its left.
            panel.Controls.Add(cancel);
            panel.Controls.Add(ok);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return panel;
        }
    }
}
