/*
 * Asks for a new password twice and closes with OK only when both boxes hold the same non-empty
 * text. The login shown in the heading is read from the configuration controller while the
 * constructor runs. The controller stays available through ConfigFileController, and the caller
 * reads NewPassword after ShowDialog returns OK.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;

namespace Legislator.ePUAP.UI
{
    /// <summary>
    /// The new password that the official mailbox demands, typed twice; OK is taken only when both
    /// agree. The mailbox's own rules are checked by the caller.
    /// </summary>
    public class ChangePasswordDialogForm : XtraForm
    {
        private readonly TextEdit txtNewPassword = new TextEdit { Location = new Point(150, 40), Width = 220 };
        private readonly TextEdit txtRepeat = new TextEdit { Location = new Point(150, 72), Width = 220 };

        public ChangePasswordDialogForm(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
            Text = "Zmiana hasła do Urzędowej Poczty Elektronicznej";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(390, 150);
            txtNewPassword.Properties.PasswordChar = txtRepeat.Properties.PasswordChar = '*';
            // This button has no DialogResult, unlike cancel, so a click or Enter runs the handler
            // below instead of closing the form at once.
            var ok = new SimpleButton { Text = "Zmień", Location = new Point(210, 110) };
            var cancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(295, 110) };
            ok.Click += (sender, e) =>
            {
                // Both an empty first box and a mismatch show the same message and keep the dialog
                // open, e.g. "abc" and "abd".
                if (string.IsNullOrEmpty(NewPassword) || NewPassword != txtRepeat.Text)
                {
                    XtraMessageBox.Show("Wpisane hasła nie są identyczne!", Text);
                    return;
                }
                // On a modal form, setting DialogResult closes it with OK.
                DialogResult = DialogResult.OK;
            };
            // The controller, its ConfigFile and its MineroLogin must be non-null, or the
            // constructor throws here.
            Controls.Add(new LabelControl { Text = $"Hasło użytkownika {configFileController.ConfigFile.MineroLogin.Login} wymaga zmiany.", Location = new Point(12, 12) });
            Controls.Add(new LabelControl { Text = "Nowe hasło:", Location = new Point(12, 43) });
            Controls.Add(new LabelControl { Text = "Powtórz hasło:", Location = new Point(12, 75) });
            Controls.AddRange(new Control[] { txtNewPassword, txtRepeat, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public string NewPassword => txtNewPassword.Text;
    }
}
