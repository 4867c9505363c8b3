/*
 * Stacks a prompt label, a text field and a check box through AddRow without labels. Each is
 * exposed as a property, so a caller sets them before showing the dialog and reads them back after
 * OK.
 */
using DevExpress.XtraEditors;

namespace Legislator.Forms
{
    /// <summary>
    /// A prompt with a text field and a check box (MessageBoxControllerSingleton.InputBox with a check box).
    /// </summary>
    public class InputCheckboxDialogForm : DialogFormBase
    {
        private readonly LabelControl prompt = new LabelControl { AutoSize = true };
        private readonly TextEdit value = new TextEdit();
        private readonly CheckEdit check = new CheckEdit();

        public InputCheckboxDialogForm()
        {
            AddRow(null, prompt);
            AddRow(null, value);
            AddRow(null, check);
        }

        public string PromptText { get => prompt.Text; set => prompt.Text = value; }

        /// <summary>
        /// In the setter the parameter value hides the field, so this.value is needed to reach the
        /// TextEdit; the getter's value is the field.
        /// </summary>
        public string Value { get => value.Text; set => this.value.Text = value; }

        public string CheckBoxText { get => check.Text; set => check.Text = value; }

        public bool Checked { get => check.Checked; set => check.Checked = value; }
    }
}
