/*
 * Collects a user name and password in a fixed-size modal dialog and exposes them through UserName
 * and Password, which read and write the text boxes directly. Enter presses the login button and
 * Escape the cancel button, and each closes the dialog with OK or Cancel through its DialogResult.
 * The caller checks the ShowDialog result and then reads the two properties.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Legislator.ePUAP.UI
{
    /// <summary>
    /// Asks for the login and password of the official mailbox (UPE) before the wizard talks to it.
    /// </summary>
    public class AuthorizationDialogForm : XtraForm
    {
        private readonly TextEdit txtUserName = new TextEdit { Location = new Point(130, 16), Width = 220 };
        private readonly TextEdit txtPassword = new TextEdit { Location = new Point(130, 48), Width = 220 };

        public AuthorizationDialogForm()
        {
            Text = "Logowanie do Urzędowej Poczty Elektronicznej";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(370, 124);
            // Masks each typed character with an asterisk, while Text still returns the plain
            // characters.
            txtPassword.Properties.PasswordChar = '*';
            var ok = new SimpleButton { Text = "Zaloguj", DialogResult = DialogResult.OK, Location = new Point(190, 84) };
            var cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(275, 84) };
            Controls.Add(new LabelControl { Text = "Użytkownik:", Location = new Point(12, 19) });
            Controls.Add(new LabelControl { Text = "Hasło:", Location = new Point(12, 51) });
            Controls.AddRange(new Control[] { txtUserName, txtPassword, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Setting these before showing the dialog prefills the boxes; nothing is validated, so
        /// empty values still close with OK.
        /// </summary>
        public string UserName { get => txtUserName.Text; set => txtUserName.Text = value; }
        public string Password { get => txtPassword.Text; set => txtPassword.Text = value; }
    }
}
