/*
 * Builds a fixed-size modal dialog in code with a login box and a masked password box. OK and
 * Cancel set DialogResult, and the caller reads UserName and Password after ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.BackstageViewControls.Forms
{
    /// <summary>
    /// Asks for the login and password of the legal information system (Meltaza), from which the
    /// options page builds its key.
    /// </summary>
    public class MeltazaLoginFormDialog : XtraForm
    {
        private readonly TextEdit txtUserName = new TextEdit { Location = new Point(110, 16), Width = 220 };
        private readonly TextEdit txtPassword = new TextEdit { Location = new Point(110, 48), Width = 220 };

        public MeltazaLoginFormDialog()
        {
            Text = "Logowanie do Systemu Informacji Prawnej";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(350, 124);
            // Masks typed characters with asterisks; Password still returns the plain text.
            txtPassword.Properties.PasswordChar = '*';

            // A button with a DialogResult closes the modal form and hands back that result
            // without any click handler.
            var ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(170, 84) };
            var cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(255, 84) };
            Controls.Add(new LabelControl { Text = "Użytkownik:", Location = new Point(12, 19) });
            Controls.Add(new LabelControl { Text = "Hasło:", Location = new Point(12, 51) });
            Controls.Add(txtUserName);
            Controls.Add(txtPassword);
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter then acts as OK and Escape as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Setting UserName before showing the dialog fills the box in advance; reading it returns
        /// whatever is in the box.
        /// </summary>
        public string UserName
        {
            get => txtUserName.Text;
            set => txtUserName.Text = value;
        }

        public string Password
        {
            get => txtPassword.Text;
            set => txtPassword.Text = value;
        }
    }
}
