using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.BackstageViewControls.Forms
{
    /// <summary>
    /// The registration window of a plug-in: it shows the registration control that the plug-in
    /// gives (its key entry) with a close button. The options' registrar puts it in the container.
    /// </summary>
    public class RegisterDialogForm : XtraForm
    {
        private readonly Panel content = new Panel { Dock = DockStyle.Fill };

        public RegisterDialogForm()
        {
            Text = "Rejestracja dodatku";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            Size = new Size(560, 420);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            var close = new SimpleButton { Text = "Zamknij", DialogResult = DialogResult.OK };
            buttons.Controls.Add(close);
            Controls.Add(content);
            Controls.Add(buttons);
            AcceptButton = close;
            CancelButton = close;
        }

        /// <summary>
        /// The plug-in's registration control, shown filling the window.
        /// </summary>
        public Control RegistrationControl
        {
            get => content.Controls.Count > 0 ? content.Controls[0] : null;
            set
            {
                content.Controls.Clear();
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    content.Controls.Add(value);
                }
            }
        }
    }
}
