/*
 * Collects which parts of the budget-amending resolution to create and the options of its income
 * and expense statements, then hands them back as one result object. The constructor gives both
 * option controls the full TaskKind list and links each statement checkbox to the enabled state of
 * its options panel. OK runs Accept, which sets DialogResult only when every checked statement has
 * valid options. The caller reads GetResult after the dialog closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GALRIZO.BestiaPlugin.Controls.Reports;
using GALRIZO.BestiaPlugin.Enums;

namespace GALRIZO.BestiaPlugin.Forms.Budged
{
    /// <summary>
    /// Drugi krok kreatora uchwały zmieniającej budżet: które części utworzyć (tekst ujednolicony,
    /// zestawienie dochodów, zestawienie wydatków) i opcje obu zestawień.
    /// </summary>
    public class UnifiedBudgetCreatorOptionsWizardForm : FmBaseForm
    {
        /// <summary>
        /// All three parts start checked, so both option panels start enabled to match their
        /// checkboxes.
        /// </summary>
        private readonly CheckBox chbBudgedText = new CheckBox { AutoSize = true, Text = "Tekst ujednolicony uchwały", Checked = true };
        private readonly CheckBox chbGainings = new CheckBox { AutoSize = true, Text = "Zestawienie zmian dochodów", Checked = true };
        private readonly CheckBox chbExpenses = new CheckBox { AutoSize = true, Text = "Zestawienie zmian wydatków", Checked = true };
        private readonly ReportIncomeConfigControl incomeOptions = new ReportIncomeConfigControl();
        private readonly ReportExpenseConfigControl expenseOptions = new ReportExpenseConfigControl();

        public UnifiedBudgetCreatorOptionsWizardForm(ActionCreateUnifiedBudgetFromScratchWizardFormResult wizardResult)
        {
            Text = GetProgramTitle("Opcje uchwały zmieniającej budżet (" + wizardResult.Type.GetDescription() + ")");
            Size = new System.Drawing.Size(580, 600);
            // Every TaskKind value is offered, and the same list instance goes to both controls.
            var kinds = Enum.GetValues(typeof(TaskKind)).Cast<TaskKind>().ToList();
            incomeOptions.Setup(kinds, BackColor);
            expenseOptions.Setup(kinds, BackColor);
            var list = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            list.Controls.AddRange(new Control[] { chbBudgedText, chbGainings, incomeOptions, chbExpenses, expenseOptions });
            // Unchecking a statement only disables its panel. GetResult still reads that panel's
            // configuration.
            chbGainings.CheckedChanged += (s, e) => incomeOptions.Enabled = chbGainings.Checked;
            chbExpenses.CheckedChanged += (s, e) => expenseOptions.Enabled = chbExpenses.Checked;
            Controls.Add(list);
            Controls.Add(DialogButtons.Create(this, Accept));
        }

        public UnifiedBudgetCreatorOptionsWizardFormResult GetResult()
        {
            // The explicit casts throw InvalidCastException if a control's configuration is of
            // another type, whether or not its part is checked.
            return new UnifiedBudgetCreatorOptionsWizardFormResult
            {
                BudgedTextChecked = chbBudgedText.Checked,
                GainingsChecked = chbGainings.Checked,
                ExpensesChecked = chbExpenses.Checked,
                GainingsOptions = (IGenerateRaportFormOptonsIncome)incomeOptions.GetConfiguration(),
                ExpensesOptions = (IGenerateReportFormOptionsExpense)expenseOptions.GetConfiguration()
            };
        }

        private void Accept()
        {
            // An unchecked statement skips validation. For example, with gainings unchecked and an
            // incomplete income panel, and expenses checked with a valid panel, OK is accepted.
            if ((chbGainings.Checked && !incomeOptions.IsValid()) || (chbExpenses.Checked && !expenseOptions.IsValid()))
            {
                // Returning without setting DialogResult keeps the dialog open so the user can
                // correct the choice.
                MessageBox.Show(this, "Wybierz rodzaje zadań zestawień.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Części uchwały zmieniającej budżet wybrane w drugim kroku kreatora, z opcjami zestawień.
    /// </summary>
    public class UnifiedBudgetCreatorOptionsWizardFormResult
    {
        public bool BudgedTextChecked { get; set; }

        public bool GainingsChecked { get; set; }

        public bool ExpensesChecked { get; set; }

        public IGenerateRaportFormOptonsIncome GainingsOptions { get; set; }

        public IGenerateReportFormOptionsExpense ExpensesOptions { get; set; }
    }
}
