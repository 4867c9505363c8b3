using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.Forms
{
    /// <summary>
    /// The layout the small dialogs of this assembly share: rows of fields from the top, OK and Cancel at the bottom.
    /// </summary>
    public class DialogFormBase : XtraForm
    {
        private int top = 12;

        public DialogFormBase()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 100);
            SimpleButton ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new Size(75, 23) };
            SimpleButton cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Size = new Size(75, 23) };
            ok.Location = new Point(ClientSize.Width - 168, ClientSize.Height - 35);
            cancel.Location = new Point(ClientSize.Width - 87, ClientSize.Height - 35);
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Puts a label with the text above the control and grows the form to hold both.
        /// </summary>
        protected T AddRow<T>(string labelText, T control) where T : Control
        {
            if (labelText != null)
            {
                Controls.Add(new LabelControl { Text = labelText, Location = new Point(12, top), AutoSize = true });
                top += 18;
            }
            control.Location = new Point(12, top);
            control.Width = ClientSize.Width - 24;
            control.TabIndex = Controls.Count;
            Controls.Add(control);
            top += control.Height + 10;
            ClientSize = new Size(ClientSize.Width, top + 45);
            return control;
        }
    }
}
