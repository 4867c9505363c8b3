/*
 * Hosts the options panel of a single report. For a budget-resolution report the caller supplies
 * the panel, and for a statement report it comes from the statement options factory. Both
 * constructors end in AddControls, which docks the panel and adds the OK/Cancel bar. Accept
 * validates the panel through whichever of the two configuration interfaces it implements. The
 * getters read its settings once the dialog has closed.
 */
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsStatemants.Controls;

namespace GALRIZO.BestiaPlugin.Forms
{
    /// <summary>
    /// Opcje jednego raportu: panel opcji raportu uchwały albo, dla sprawozdania, panel z fabryki
    /// opcji sprawozdania. OK przechodzi, gdy panel uzna swoje ustawienia za poprawne.
    /// </summary>
    public class FmReportConfgurationDialog : FmBaseForm
    {
        private readonly UserControl optionsControl;
        private readonly Button btnCancel;

        public FmReportConfgurationDialog(BudgedReportSingleMode reportType, UserControl optionsControl)
        {
            // The title uses the trimmed, lower-cased description of the report type.
            Text = GetProgramTitle("Opcje raportu " + reportType.GetDescription().Trim().ToLower());
            this.optionsControl = optionsControl;
            // The Cancel button is kept so that HideCancelBotton can hide it later.
            btnCancel = AddControls();
        }

        public FmReportConfgurationDialog(StatementReportSingleMode reportType)
        {
            var factory = new FmReportConfgurationDialogStatementConfigurationFactory();
            Text = GetProgramTitle(factory.GetHeaderTitleForReportType(reportType));
            // The factory receives a fresh StOptionsCollection with default values as the starting
            // options.
            optionsControl = factory.GetOptionControlForReportType(reportType, new StOptionsCollection());
            btnCancel = AddControls();
        }

        /// <summary>
        /// Ustawienia panelu raportu uchwały; null, gdy raport nie ma panelu opcji.
        /// </summary>
        public object GetControlConfiguration() => (optionsControl as IReportBudgedConfigControl)?.GetConfiguration();

        /// <summary>
        /// Opcje sprawozdania z panelu; domyślne, gdy panel ich nie daje.
        /// </summary>
        public StOptionsCollection GetStatementOptionsCollection
        {
            get
            {
                var control = optionsControl as IReportStatementConfigurationControll;
                if (control == null)
                {
                    return new StOptionsCollection();
                }
                // GetConfiguration runs before GetOptionsCollection and its return value is
                // discarded. This order is kept.
                control.GetConfiguration();
                return control.GetOptionsCollection();
            }
        }

        public void HideCancelBotton()
        {
            btnCancel.Visible = false;
        }

        private Button AddControls()
        {
            // A null panel leaves the dialog with only the button bar.
            if (optionsControl != null)
            {
                optionsControl.Dock = DockStyle.Fill;
                Controls.Add(optionsControl);
            }
            var buttons = DialogButtons.Create(this, Accept);
            Controls.Add(buttons);
            // The button is found by the Name that DialogButtons.Create gives it, and the cast
            // relies on that name.
            return (Button)buttons.Controls["btnCancel"];
        }

        private void Accept()
        {
            var budgedControl = optionsControl as IReportBudgedConfigControl;
            var statementControl = optionsControl as IReportStatementConfigurationControll;
            // A panel implementing neither interface always passes. A panel implementing both must
            // pass both checks.
            if ((budgedControl != null && !budgedControl.IsValid()) || (statementControl != null && !statementControl.IsValid()))
            {
                MessageBox.Show(this, "Ustawienia raportu są niekompletne.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
