/*
 * Builds a fixed-size window centred on screen with a bold header label above a description label,
 * no taskbar entry and properties that set each label's text.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.Forms.Views
{
    /// <summary>
    /// The small "please wait" window WaitFormControllerSingleton shows on its worker thread: a header and a description.
    /// </summary>
    public class WaitForm : XtraForm
    {
        private readonly LabelControl header = new LabelControl { Location = new Point(16, 14), AutoSize = true, Font = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold) };
        private readonly LabelControl description = new LabelControl { Location = new Point(16, 44), AutoSize = true };

        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // With the control box off there is no close button, so the window goes away only when
            // code closes it.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 76);
            Controls.AddRange(new Control[] { header, description });
        }

        public string Header { get => header.Text; set => header.Text = value; }

        public string Description { get => description.Text; set => description.Text = value; }
    }
}
