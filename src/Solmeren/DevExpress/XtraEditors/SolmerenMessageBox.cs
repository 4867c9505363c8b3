/*
 * Provides static dialog helpers: short XtraMessageBox wrappers captioned with ProductName, an
 * error-report dialog, and hand-built input forms for multiline text, a single value or password,
 * and a login. Each input method lays out its controls at fixed pixel positions and shows the form
 * modally. After the form closes, it writes the edited values back through ref parameters. The
 * InputBox overloads all lead into the six-argument version.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Solmeren;
using Solmeren.Common;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Solmeren.WindowsForms.Splash;

namespace DevExpress.XtraEditors
{
    [Obsolete("Zamiast tego uzywaj IMessageBoxControllerSingleton")]
    public static class SolmerenMessageBox
    {
        private static String productName;
        public static string ProductName
        {
            // Falls back to Application.ProductName when no name is set or the name was set to
            // empty.
            get { return productName.IsNullOrEmpty() ? Application.ProductName : productName; }
            set { productName = value; }
        }
        public static void ShowInfo(string message)
        {
            XtraMessageBox.Show(message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(string message)
        {
            XtraMessageBox.Show(message, ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowWarning(string message)
        {
            // With no buttons given, the warning uses OK and Cancel.
            return ShowWarning(message, MessageBoxButtons.OKCancel);
        }

        public static DialogResult ShowWarning(string message, MessageBoxButtons buttons)
        {
            return XtraMessageBox.Show(message, ProductName, buttons, MessageBoxIcon.Warning);
        }

        public static DialogResult Show(string message, string dataToSent, Exception exception)
        {
            // The using block disposes the error form once ShowDialog returns its result.
            using (var form = new SolmerenMessageBoxForm())
            {
                form.Initialize(message, dataToSent, exception);
                form.TopLevel = true;
                form.StartPosition = FormStartPosition.CenterParent;
                form.TopMost = true;
                return form.ShowDialog();
            }
        }

        public static DialogResult MultilineBox(string title, string promptText, ref string value)
        {
            // A null value is replaced with empty so the memo starts blank.
            if (value.IsNull())
                value = string.Empty;

            using (var form = new XtraForm())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.ShowIcon = false;
                form.ShowInTaskbar = false;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Width = 300;
                form.Height = 300;

                SimpleButton acceptButton = new SimpleButton { Text = "Zastosuj", DialogResult = DialogResult.OK };
                acceptButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                acceptButton.Size = new Size(75, 23);
                // The buttons sit at the right of the 300-wide form: Cancel at x 116 and Apply at
                // x 197, each 75 wide, 10 pixels down the bottom panel.
                acceptButton.Location = new Point(197, 10);

                SimpleButton cancelButton = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel };
                cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                cancelButton.Size = new Size(75, 23);
                cancelButton.Location = new Point(116, 10);

                var buttonPanel = new Panel() { Dock = DockStyle.Bottom, Height = 48, TabStop = false };
                form.Controls.Add(buttonPanel);
                buttonPanel.Controls.Add(acceptButton);
                buttonPanel.Controls.Add(cancelButton);

                var panel = new Panel { Dock = DockStyle.Fill, TabIndex = 0 };
                form.Controls.Add(panel);

                var label = new LabelControl() { Dock = DockStyle.Top, Padding = new Padding(10), Text = promptText, AutoSizeMode = LabelAutoSizeMode.Horizontal, Height = 20 };
                panel.Controls.Add(label);

                // The memo sits at a fixed position 28 pixels down, under the top-docked prompt
                // label, and starts with the incoming value.
                MemoEdit box = new MemoEdit { Size = new Size(260, 180), Location = new Point(10, 28), Text = value, TabStop = true, TabIndex = 0 };
                panel.Controls.Add(box);

                // Apply and Cancel become the form's accept and cancel buttons, and their
                // DialogResult values close the dialog.
                form.AcceptButton = acceptButton;
                form.CancelButton = cancelButton;
                panel.TabIndex = 0;
                box.TabIndex = 0;
                DialogResult dialogResult = form.ShowDialog();
                // The memo text is copied back to value whichever button closed the form, so
                // callers must check the result before using it.
                value = box.Text;
                return dialogResult;
            }
        }

        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            // The shorter overloads pass false for password and reentry and forward to the full
            // version.
            return InputBox(title, promptText, ref value, false, false);
        }

        public static DialogResult InputBox(string title, string promptText, ref string value, params string[] fixedList)
        {
            return InputBox(title, promptText, ref value, false, false, fixedList);
        }

        public static DialogResult InputBox(string title, string promptText, ref string value, bool password, params string[] fixedList)
        {
            return InputBox(title, promptText, ref value, password, false, fixedList);
        }

        public static DialogResult InputBox(string title, string promptText, ref string value, bool password, bool reenterPassword, params string[] fixedList)
        {
            XtraForm form = new XtraForm();
            Label label = new Label();
            // A non-empty fixedList swaps the text box for a combo box; a null or empty list keeps
            // a plain TextEdit.
            TextEdit textBox = fixedList.IsNotNull() && fixedList.Length > 0 ? (TextEdit)new ComboBoxEdit() : new TextEdit();
            SimpleButton buttonOk = new SimpleButton();
            SimpleButton buttonCancel = new SimpleButton();
            Label reeterLabel = new Label();
            // The confirmation box is built the same way, but it is only added to the form when
            // reenterPassword is true.
            TextEdit reenterBox = fixedList.IsNotNull() && fixedList.Length > 0 ? (TextEdit)new ComboBoxEdit() : new TextEdit();

            if (password)
            {
                textBox.Properties.UseSystemPasswordChar = true;
                reenterBox.Properties.UseSystemPasswordChar = true;
            }

            if (textBox is ComboBoxEdit)
            {
                var cb = textBox as ComboBoxEdit;
                cb.Properties.Items.AddRange(fixedList);
                // Disabling the text editor limits the combo to the listed items; the incoming
                // value is selected only when it is non-empty.
                cb.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                if (value.IsNotNullOrEmpty()) cb.EditValue = value;
            }
            else
                textBox.Text = value;

            form.Text = title;
            label.Text = promptText;
            reeterLabel.Text = "Potwierdź hasło:";
            buttonOk.Text = "OK";
            buttonCancel.Text = "Anuluj";

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            reeterLabel.SetBounds(9, 64, 372, 13);
            reenterBox.SetBounds(12, 80, 372, 20);

            // With confirmation, the extra row at y 64 to 100 pushes the buttons from y 72 down to
            // 107 and the client height from 107 to 150.
            if (reenterPassword)
            {
                buttonOk.SetBounds(228, 107, 75, 23);
                buttonCancel.SetBounds(309, 107, 75, 23);
            }
            else
            {
                buttonOk.SetBounds(228, 72, 75, 23);
                buttonCancel.SetBounds(309, 72, 75, 23);
            }

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            reenterBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            if (reenterPassword)
                form.ClientSize = new Size(396, 150);
            else
                form.ClientSize = new Size(396, 107);

            if (reenterPassword)
                form.Controls.AddRange(new Control[] { label, textBox, reeterLabel, reenterBox, buttonOk, buttonCancel });
            else
                form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });

            // Width is at least 300 and grows to the auto-sized label's right edge plus 10; for
            // example, a label ending at x 250 gives 300 and one ending at 350 gives 360.
            form.ClientSize = new Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            WaitForm.Hide();
            DialogResult dialogResult;
            // The same form is shown again until the entries pass. With reentry on, OK with
            // differing texts or an empty password shows a warning and reopens it; Cancel or any
            // other result leaves at once.
            while (true)
            {
                dialogResult = form.ShowDialog();
                if ((dialogResult == DialogResult.OK) && (reenterPassword && textBox.Text != reenterBox.Text))
                {
                    ShowWarning("Wprowadzone hasła nie są identyczne!", MessageBoxButtons.OK);
                    continue;
                }
                // This runs after the mismatch test, so two empty entries match and reach this
                // warning.
                if ((dialogResult == DialogResult.OK) && (reenterPassword && string.IsNullOrEmpty(textBox.Text)))
                {
                    ShowWarning("Wprowadzone hasło jest puste!", MessageBoxButtons.OK);
                    continue;
                }
                break;
            }

            // value receives the first box's text on every outcome, including Cancel.
            value = textBox.Text;

            return dialogResult;
        }

        public static DialogResult InputLoginBox(string title, ref string password, ref string login, ref bool rememberMe)
        {
            XtraForm form = new XtraForm();
            Label label = new Label();
            Label labelPassword = new Label();
            TextEdit loginBox = new TextEdit();
            TextEdit passwordBox = new TextEdit();
            SimpleButton buttonOk = new SimpleButton();
            SimpleButton buttonCancel = new SimpleButton();
            CheckBox remenberMeBox = new CheckBox();
            // The ref arguments pre-fill the login, password and remember-me controls.
            remenberMeBox.Checked = rememberMe;


            passwordBox.Properties.UseSystemPasswordChar = true;
            passwordBox.Text = password;
            loginBox.Text = login;

            // Tab order runs login, password, remember-me, OK, Cancel, whatever order the controls
            // are added in.
            loginBox.TabIndex = 1;
            passwordBox.TabIndex = 2;
            remenberMeBox.TabIndex = 3;
            buttonOk.TabIndex = 4;
            buttonCancel.TabIndex = 5;

            form.Text = title;
            label.Text = "Nazwa użytkownika";
            labelPassword.Text = "Hasło";
            remenberMeBox.Text = "Zapamiętaj";
            buttonOk.Text = "OK";
            buttonCancel.Text = "Anuluj";

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Labels sit at x 9 and inputs at x 145, on rows 6, 30 and 60, with the buttons at y
            // 90.
            label.SetBounds(9, 6, 80, 20);
            labelPassword.SetBounds(9, 30, 80, 20);
            loginBox.SetBounds(145, 6, 300, 20);
            passwordBox.SetBounds(145, 30, 300, 20);
            remenberMeBox.SetBounds(145, 60, 300, 20);
            buttonOk.SetBounds(290, 90, 75, 23);
            buttonCancel.SetBounds(370, 90, 75, 23);

            label.AutoSize = true;
            labelPassword.AutoSize = true;
            loginBox.Anchor = loginBox.Anchor | AnchorStyles.Right;
            passwordBox.Anchor = passwordBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            remenberMeBox.Anchor = remenberMeBox.Anchor | AnchorStyles.Right;

            form.ClientSize = new Size(450, 130);

            form.Controls.AddRange(new Control[] { remenberMeBox, label, labelPassword, passwordBox, loginBox, buttonOk, buttonCancel });

            // The login box ends at x 445, so the width becomes max(300, 455) = 455, replacing the
            // 450 set above.
            form.ClientSize = new Size(Math.Max(300, loginBox.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            WaitForm.Hide();
            DialogResult dialogResult = form.ShowDialog();
           
            // All three ref values are overwritten after the dialog closes, whether it returned OK
            // or Cancel.
            password = passwordBox.Text;
            login = loginBox.Text;
            rememberMe = remenberMeBox.Checked;

            return dialogResult;
        }
    }
}
