/*
 * Shows the application's modal dialogs: message boxes for errors, warnings, information and
 * questions, text, password and login input forms, and the password prompt used when a ZIPX
 * archive is opened. Most message methods pass through the private showDialog pair. That pair logs
 * any exception through the injected log controller, hides the wait form and resets the cursor,
 * and shows a DevExpress BetterDialog. Afterwards it restores the wait form and the cursor. The
 * input forms are built in code, keep their buttons disabled until a timer fires half a second
 * after the form appears, and return the entered text through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using Solmeren.Zipx;
using Legislator.Zipx.Security;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Legislator.Configuration.Controllers;
using Solmeren.WindowsForms.Splash;

namespace Legislator.Forms.Controllers
{
  public class MessageBoxControllerSingleton : IMessageBoxControllerSingleton, IDisposable
  {
    /// <summary>
    /// When set, showDialog and ShowWarningQuestion call the skinned BetterDialog overload, and in
    /// showDialog that overload is given no parent window.
    /// </summary>
    public DevExpress.LookAndFeel.UserLookAndFeel Skin { get; set; }

    /// <summary>
    /// Assigned only by the constructor; ShowError and showDialog use it to log an exception before
    /// the dialog is shown.
    /// </summary>
    public ILogFileControllerSingleton LogFileController { get; private set; }

    public MessageBoxControllerSingleton(ILogFileControllerSingleton logFileController)
      : base()
    {
      this.LogFileController = logFileController;
    }

    /// <summary>
    /// A null or empty text calls the parameterless Show. Callers that restore the wait form after
    /// a dialog pass no text, so the restored wait form uses that default overload.
    /// </summary>
    public void ShowWaitForm(string text = null)
    {
      if (text.IsNullOrEmpty())
      {
        WaitForm.Show();
      }
      else
      {
        WaitForm.Show(text);
      }
    }

    public void HideWaitForm()
    {
      WaitForm.Hide();
    }

    /// <summary>
    /// Wait form visibility is read before anything else so the finally block can show it again
    /// after the box closes, even when logging or the box throws.
    /// </summary>
    public DialogResult ShowError(string message, string dataToSent, Exception ex)
    {
      bool wait = WaitForm.IsVisible();
      try
      {
        if (ex != null)
        {
          this.LogFileController.LogException(ex);
        }
        this.HideWaitForm();
        return SolmerenMessageBox.Show(message, dataToSent, ex);
      }
      finally
      {
        if (wait) { this.ShowWaitForm(); }
      }
    }

    /// <summary>
    /// All three ShowException overloads use OK with the Hand icon; showDialog turns a
    /// WarningException into a plain warning instead.
    /// </summary>
    public DialogResult ShowException(Exception ex)
    {
      return this.showDialog(ex, null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public DialogResult ShowException(Exception ex, string message)
    {
      return this.showDialog(ex, message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public DialogResult ShowException(string message)
    {
      return this.showDialog(null, message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
    }

    public DialogResult ShowInformation(string message)
    {
      return this.showDialog(null, message, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// string.Format runs only when there are arguments, so a message with literal braces and no
    /// arguments is shown as it is; for example ("Saved {0}", "a.docx") shows "Saved a.docx".
    /// </summary>
    public DialogResult ShowInformation(string message, params object[] args)
    {
      if (args.IsNotNull() && args.Length > 0)
      {
        message = string.Format(message, args);
      }

      return this.ShowInformation(message);
    }

    public DialogResult ShowWarning(string message)
    {
      return this.showDialog(null, message, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public DialogResult ShowWarningWithCancel(string message)
    {
      return this.showDialog(null, message, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Passing a parent only matters when Skin is null, because the skinned branch of showDialog
    /// ignores it.
    /// </summary>
    public DialogResult ShowWarning(string message, Form parent)
    {
      return this.showDialog(null, message, MessageBoxButtons.OK, MessageBoxIcon.Warning, parent);
    }

    public DialogResult ShowWarningQuestionWithCancel(string message)
    {
      return this.ShowWarningQuestion(message, true);
    }

    public DialogResult ShowWarningQuestion(string message)
    {
      return this.ShowWarningQuestion(message, false);
    }

    /// <summary>
    /// Unlike showDialog, this path logs nothing and reroutes nothing; withCancel switches the
    /// buttons from YesNo to YesNoCancel.
    /// </summary>
    private DialogResult ShowWarningQuestion(string message, bool withCancel)
    {
      bool wait = WaitForm.IsVisible();

      Cursor cursor = Cursor.Current;
      try
      {
        this.HideWaitForm();

        // Resets a busy cursor left by a running operation so the question is answered with the
        // normal pointer; the finally block puts the previous cursor back.
        Cursor.Current = Cursors.Default;

        if (this.Skin != null)
        {
          return DevExpress.XtraEditors.BetterDialog.ShowDialog(message, withCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Warning, this.Skin);
        }
        else
        {
          return DevExpress.XtraEditors.BetterDialog.ShowDialog(message, withCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }
      }
      finally
      {
        if (wait) { this.ShowWaitForm(); }
        Cursor.Current = cursor;
      }
    }

    public DialogResult ShowQuestion(string message)
    {
      return this.showDialog(null, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    }

    /// <summary>
    /// Uses the same rule as ShowInformation: the message is formatted only when at least one
    /// argument is given.
    /// </summary>
    public DialogResult ShowQuestion(string message, params string[] args)
    {
      if (args.IsNotNull() && args.Length > 0)
      {
        message = string.Format(message, args);
      }

      return this.showDialog(null, message, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
    }

    public DialogResult ShowQuestionWithCancel(string message)
    {
      return this.showDialog(null, message, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
    }

    /// <summary>
    /// Display specified message box.
    /// </summary>
    public DialogResult MultilineBox(string title, string promptText, ref string value)
    {
      // A null value becomes empty so the memo starts blank. value is overwritten with the memo
      // text whichever button closes the form, so callers must check the result before using it.
      if (value.IsNull()) value = string.Empty;

      using (XtraForm form = new XtraForm())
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

        // Within the 300-pixel form, OK sits at x 197 and Cancel at x 116, both anchored top-right
        // inside the bottom panel.
        SimpleButton buttonOk = new SimpleButton() { Text = "Zastosuj", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Top, Size = new System.Drawing.Size(75, 23), Location = new System.Drawing.Point(197, 10) };
        SimpleButton buttonCancel = new SimpleButton() { Text = "Anuluj", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Top, Size = new System.Drawing.Size(75, 23), Location = new System.Drawing.Point(116, 10) };

        // The bottom panel takes the lowest 48 pixels of the form; the fill panel added next takes
        // the area above it for the label and memo.
        Panel panelBottom = new Panel() { Dock = DockStyle.Bottom, Height = 48, TabStop = false };
        form.Controls.Add(panelBottom);

        panelBottom.Controls.Add(buttonOk);
        panelBottom.Controls.Add(buttonCancel);

        Panel panelMain = new Panel() { Dock = DockStyle.Fill, TabIndex = 0 };
        form.Controls.Add(panelMain);

        LabelControl label = new LabelControl() { Dock = DockStyle.Top, Padding = new Padding(10), Text = promptText, AutoSizeMode = LabelAutoSizeMode.None, Height = 20 };
        panelMain.Controls.Add(label);

        // Placed at y 28, below the 20-pixel prompt label, and prefilled with the incoming value.
        MemoEdit textBox = new MemoEdit() { Size = new System.Drawing.Size(260, 180), Location = new System.Drawing.Point(10, 28), Text = value, TabIndex = 0, TabStop = true };
        panelMain.Controls.Add(textBox);

        // Set the form's default and cancel buttons.
        form.AcceptButton = buttonOk;
        form.CancelButton = buttonCancel;

        panelMain.TabIndex = 0;
        textBox.TabIndex = 0;
        // Display the form, indicating that the parent window
        // can not be accessed while the form is open.
        DialogResult result = form.ShowDialog();

        // Return the value from the input box.
        value = textBox.Text;

        return result;
      }
    }
    /// <summary>
    /// Uses no masking, no second password field and no fixed list, so a plain TextEdit is built.
    /// </summary>
    public DialogResult InputBox(string title, string promptText, ref string value)
    {
      return this.InputBox(title, promptText, ref value, false, false);
    }

    /// <summary>
    /// Display specified message box. The string array is used to pass multiple information
    /// about list of typical values that user has fast select in the editable combobox.
    /// </summary>
    public DialogResult InputBox(string title, string promptText, ref string value, params string[] fixedList)
    {
      return this.InputBox(title, promptText, ref value, false, false, fixedList);
    }

    public DialogResult InputBox(string title, string promptText, ref string value, bool password, params string[] fixedList)
    {
      return this.InputBox(title, promptText, ref value, password, false, fixedList);
    }

    /// <summary>
    /// A non-empty fixedList turns the editor into a ComboBoxEdit filled with those items.
    /// reenterPassword adds a confirmation field and keeps reopening the form until both entries
    /// match and are non-empty.
    /// </summary>
    public DialogResult InputBox(string title, string promptText, ref string value, bool password, bool reenterPassword, params string[] fixedList)
    {
      XtraForm form = new XtraForm();

      Label label = new Label();
      TextEdit textBox = fixedList.IsNotNull() && fixedList.Length > 0 ?
                          new ComboBoxEdit() : new TextEdit();

      SimpleButton buttonOk = new SimpleButton();
      SimpleButton buttonCancel = new SimpleButton();

      // Together with the disabled buttons below, this timer keeps the form from being confirmed
      // or cancelled by its buttons during the first 500 ms after it appears.
      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Enabled = false, Interval = 500 };
      timer.Tick += new EventHandler((object sender, EventArgs e) =>
      {
        if (timer.IsNotNull())
        {
          timer.Stop();
          if (form.IsNotNull())
          {
            // Stops the timer first so the buttons are enabled only once, then enables the
            // SimpleButtons that GetControls returns for the form.
            form.GetControls<SimpleButton>().Each(x => x.Enabled = true);
          }
        }
      });
      timer.Tag = form;

      form.Shown += new EventHandler((object sender, EventArgs e) =>
      {
        timer.Start();
      });

      // Re-enter password objects (if neccessary).
      Label labelAgain = new Label();
      // Always created, but it is added to the form only when reenterPassword is true.
      TextEdit textBoxAgain = fixedList.IsNotNull() && fixedList.Length > 0 ? new ComboBoxEdit() : new TextEdit();

      if (password == true)
      {
        textBox.Properties.UseSystemPasswordChar = true;
        textBoxAgain.Properties.UseSystemPasswordChar = true;
      }

      if (textBox is ComboBoxEdit)
      {
        ComboBoxEdit combo = textBox as ComboBoxEdit;
        combo.Properties.Items.AddRange(fixedList);
        // HideTextEditor lets the combo value be chosen from the list but not typed.
        combo.Properties.TextEditStyle = TextEditStyles.HideTextEditor;

        // An empty incoming value leaves the combo with no selection instead of setting an empty
        // EditValue.
        if (value.IsNotNullOrEmpty())
        {
          combo.EditValue = value;
        }
      }
      else
      {
        textBox.Text = value;
      }

      form.Text = title;
      label.Text = promptText;
      labelAgain.Text = "Potwierdź hasło:";
      buttonOk.Text = "OK";
      buttonCancel.Text = "Anuluj";

      buttonOk.DialogResult = DialogResult.OK;
      buttonCancel.DialogResult = DialogResult.Cancel;

      buttonOk.Enabled = false;
      buttonCancel.Enabled = false;

      // The confirmation row sits at y 64 and y 80. With re-entry the buttons move from y 72 to y
      // 107 and the client height grows from 107 to 150 to fit it.
      label.SetBounds(9, 20, 372, 13);
      textBox.SetBounds(12, 36, 372, 20);

      labelAgain.SetBounds(9, 64, 372, 13);
      textBoxAgain.SetBounds(12, 80, 372, 20);

      if (reenterPassword == true)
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
      textBoxAgain.Anchor = textBox.Anchor | AnchorStyles.Right;
      buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

      if (reenterPassword == true)
      {
        form.ClientSize = new System.Drawing.Size(396, 150);
      }
      else
      {
        form.ClientSize = new System.Drawing.Size(396, 107);
      }

      if (reenterPassword == true)
      {
        form.Controls.AddRange(new Control[] { label, textBox, labelAgain, textBoxAgain, buttonOk, buttonCancel });
      }
      else
      {
        form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
      }

      // Width is at least 300 and widens to fit the auto-sized label; a label ending at x 450
      // gives a client width of 460.
      form.ClientSize = new System.Drawing.Size(System.Math.Max(300, label.Right + 10), form.ClientSize.Height);
      form.FormBorderStyle = FormBorderStyle.FixedDialog;
      form.StartPosition = FormStartPosition.CenterScreen;
      form.MinimizeBox = false;
      form.MaximizeBox = false;
      form.AcceptButton = buttonOk;
      form.CancelButton = buttonCancel;

      // Display the form, indicating that the parent window
      // can not be accessed while the form is open.
      HideWaitForm();
      DialogResult result;
      // Each pass shows the same form again. value is taken from the first editor after the loop,
      // whichever result ended it.
      while (true)
      {
        result = form.ShowDialog();

        // Checks for a mismatch first; for example "abc" against "abd" warns and reopens the form.
        // Two empty entries pass this test and are caught by the empty-password branch. Cancel
        // skips both checks and leaves the loop.
        if (result == DialogResult.OK && reenterPassword == true && textBox.Text != textBoxAgain.Text)
        {
          this.ShowWarning("Wprowadzone hasła nie są identyczne!");
        }
        else if (result == DialogResult.OK && reenterPassword == true && textBox.Text.IsNullOrEmpty())
        {
          this.ShowWarning("Wprowadzone hasło jest puste!");
        }
        else
        {
          break;
        }
      }
      // Return the value from the input box.

      value = textBox.Text;

      return result;
    }

    /// <summary>
    /// Unlike the other InputBox overloads, value and checkboxChecked are written back only on OK,
    /// and the form is disposed by the using block.
    /// </summary>
    public DialogResult InputBox(string title, string promptText, string checkboxText, ref string value, ref bool checkboxChecked)
    {
      InputCheckboxDialogForm form = new InputCheckboxDialogForm();
      form.PromptText = promptText;
      form.Checked = checkboxChecked;
      form.Text = title;
      form.CheckBoxText = checkboxText;
      form.Value = value;
      using (var dialog = form)
      {
        DialogResult result = dialog.ShowDialog();
        if (result == DialogResult.OK)
        {
          value = dialog.Value;
          checkboxChecked = dialog.Checked;
        }
        return result;
      }
    }

    /// <summary>
    /// Passes a null parent, which the full overload replaces with the main window.
    /// </summary>
    private DialogResult showDialog(Exception ex, string message, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return this.showDialog(ex, message, buttons, icon, null);
    }

    private DialogResult showDialog(Exception ex, string message, MessageBoxButtons buttons, MessageBoxIcon icon, IWin32Window parent)
    {
      // A WarningException is not logged and is shown with its own Message as a warning, so any
      // message passed with it is dropped.
      if (ex is System.ComponentModel.WarningException)
      {
        return this.ShowWarning(ex.Message);
      }

      bool wait = false;
      System.Windows.Forms.Cursor cursor = null;
      try
      {
        // Captured inside the try so that a failure here still reaches the plain MessageBox
        // fallback in the catch block.
        wait = WaitForm.IsVisible();
        cursor = Cursor.Current;

        if (ex != null)
        {
          // A supplied message is logged together with the exception as context.
          if (!string.IsNullOrEmpty(message))
          {
            this.LogFileController.LogException(ex, message);
          }
          else
          {
            this.LogFileController.LogException(ex);
          }
        }

        this.HideWaitForm();
        Cursor.Current = Cursors.Default;

        if (parent.IsNull())
        {
          // Uses the control behind the process's main window handle; Control.FromHandle gives
          // null when that handle is not a .NET control.
          parent = Control.FromHandle(Process.GetCurrentProcess().MainWindowHandle);
        }

        if (ex.IsNull() && string.IsNullOrEmpty(message))
        {
          // With neither an exception nor a message, a fixed placeholder text is shown so the
          // dialog is never blank.
          message = "Nieokreślona wiadomość";
        }

        if (string.IsNullOrEmpty(message) && ex.IsNotNull())
        {
          // With only an exception, its text comes from the exception unwrapped by
          // getRealException, not from the outer TargetInvocationException.
          message = this.getRealException(ex).Message;
        }

        if (this.Skin != null)
        {
          return DevExpress.XtraEditors.BetterDialog.ShowDialog(!string.IsNullOrEmpty(message) ? message : ex.Message, buttons, icon, this.Skin);
        }
        else
        {
          return DevExpress.XtraEditors.BetterDialog.ShowDialog(parent, !string.IsNullOrEmpty(message) ? message : ex.Message, buttons, icon);
        }
      }
      catch
      {
        // Fallback when the DevExpress path throws: a standard MessageBox captioned with the
        // product name. It prefers ex.Message over message, which is the reverse of the main path.
        try
        {
          string text = ex.IsNotNull() ? ex.Message : message;
          if (text.IsNotNullOrEmpty())
          {
            return MessageBox.Show(text, Application.ProductName, buttons, icon);
          }
        }
        catch { }
      }
      finally
      {
        try
        {
          // The wait form is restored only when no exception was passed, so error dialogs leave it
          // hidden. Failures while restoring are swallowed so they cannot mask the dialog result.
          if (wait == true && ex.IsNull())
          {
            this.ShowWaitForm();
          }
          Cursor.Current = cursor;
        }
        catch
        {
        }
      }

      // Reached only when the fallback also failed or had no text to show; the caller then sees
      // OK.
      return DialogResult.OK;
    }

    /// <summary>
    /// Recurses through nested TargetInvocationExceptions: one wrapping another that wraps an
    /// IOException returns the IOException. It stops at a wrapper with no inner exception.
    /// </summary>
    private Exception getRealException(Exception ex)
    {
      if (ex is System.Reflection.TargetInvocationException && ex.InnerException.IsNotNull())
      {
        return this.getRealException(ex.InnerException);
      }

      return ex;
    }

    /// <summary>
    /// Uses the same delayed-enable timer as InputBox. password, login and rememberMe are all
    /// overwritten with the form's values whatever button closed it.
    /// </summary>
    public DialogResult InputLoginBox(string title, ref string password, ref string login, ref bool rememberMe)
    {
      XtraForm form = new XtraForm();

      Label labelLogin = new Label();
      Label labelPassword = new Label();
      TextEdit textBoxLogin = new TextEdit();
      TextEdit textBoxPassword = new TextEdit();

      SimpleButton buttonOk = new SimpleButton();
      SimpleButton buttonCancel = new SimpleButton();

      CheckBox checkBox = new CheckBox();

      System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Enabled = false, Interval = 500 };
      timer.Tick += new EventHandler((object sender, EventArgs e) =>
      {
        if (timer.IsNotNull())
        {
          timer.Stop();
          if (form.IsNotNull())
          {
            form.GetControls<SimpleButton>().Each(x => x.Enabled = true);
          }
        }
      });
      timer.Tag = form;

      form.Shown += new EventHandler((object sender, EventArgs e) =>
      {
        timer.Start();
      });

      // Set common controls.
      checkBox.Checked = rememberMe;
      textBoxPassword.Properties.UseSystemPasswordChar = true;
      textBoxPassword.Text = password;

      textBoxLogin.Text = login;

      // Tab order runs login, password, checkbox, OK, Cancel, so focus starts in the login field.
      textBoxLogin.TabIndex = 1;
      textBoxPassword.TabIndex = 2;
      checkBox.TabIndex = 3;
      buttonOk.TabIndex = 4;
      buttonCancel.TabIndex = 5;

      form.Text = title;

      labelLogin.Text = "Nazwa użytkownika";
      labelPassword.Text = "Hasło";
      buttonOk.Text = "OK";
      buttonCancel.Text = "Anuluj";
      checkBox.Text = "Zapamiętaj";

      buttonOk.DialogResult = DialogResult.OK;
      buttonCancel.DialogResult = DialogResult.Cancel;

      buttonOk.Enabled = false;
      buttonCancel.Enabled = false;

      labelLogin.SetBounds(9, 6, 80, 20);
      labelPassword.SetBounds(9, 30, 80, 20);
      textBoxLogin.SetBounds(145, 6, 300, 20);
      textBoxPassword.SetBounds(145, 30, 300, 20);
      checkBox.SetBounds(145, 60, 300, 20);
      buttonOk.SetBounds(290, 90, 75, 23);
      buttonCancel.SetBounds(370, 90, 75, 23);

      labelLogin.AutoSize = true;
      labelPassword.AutoSize = true;

      textBoxLogin.Anchor = textBoxLogin.Anchor | AnchorStyles.Right;
      textBoxPassword.Anchor = textBoxPassword.Anchor | AnchorStyles.Right;

      buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
      checkBox.Anchor = checkBox.Anchor | AnchorStyles.Right;

      form.ClientSize = new System.Drawing.Size(450, 130);
      form.Controls.AddRange(new Control[] { checkBox, labelLogin, labelPassword, textBoxPassword, textBoxLogin, buttonOk, buttonCancel });
      // The login editor ends at 145 + 300 = 445, so the client width becomes 455 instead of the
      // 450 set just before.
      form.ClientSize = new System.Drawing.Size(System.Math.Max(300, textBoxLogin.Right + 10), form.ClientSize.Height);
      form.FormBorderStyle = FormBorderStyle.FixedDialog;
      form.StartPosition = FormStartPosition.CenterScreen;
      form.MinimizeBox = false;
      form.MaximizeBox = false;
      form.AcceptButton = buttonOk;
      form.CancelButton = buttonCancel;

      // Display the form, indicating that the parent window can not be accessed while the form is open.
      HideWaitForm();
      DialogResult result = form.ShowDialog();

      // Return the value from the input box.
      password = textBoxPassword.Text;
      login = textBoxLogin.Text;
      rememberMe = checkBox.Checked;

      return result;
    }

    /// <summary>
    /// The fields are filled from the ref values, and all four are copied back only when the form
    /// returns OK.
    /// </summary>
    public DialogResult ShowAcceptanceTypeDialog(string title, ref UnitTrackingChangeStatus kind, ref string name, ref string description, ref bool causeRequired)
    {
      using (AcceptanceTypeDialogForm form = new AcceptanceTypeDialogForm())
      {
        form.Text = title;
        form.NameText = name;
        form.DescriptionText = description;
        form.Kind = kind;
        form.CauseRequired = causeRequired;
        DialogResult result = form.ShowDialog();
        if (result == DialogResult.OK)
        {
          name = form.NameText;
          description = form.DescriptionText;
          kind = form.Kind;
          causeRequired = form.CauseRequired;
        }
        return result;
      }
    }

    /// <summary>
    /// Zwraca pełnoprawny obiekt do obsługi pliku ZIPX (umożliwiający pracę na pliku - wypakowywanie, kompresowanie itd...).
    /// </summary>
    /// <param name="filePath">Ścieżka do pliku ZIPX.</param>
    /// <param name="throwExceptionOnBadPassword">Informuje o tym czy na etapie rozpakowywania pliku zostać wyrzucony wyjątek gdy podane zostanie złe hasło.</param>
    /// <returns>Pełnoprawny obiekt do obsługi pliku ZIPX.</returns>
    public IZipxFileController OpenZipx(string filePath, bool throwExceptionOnBadPassword = false
      , bool validate = false, bool forceExtractAll = false)
      => ZipxFileController.Open(filePath, this.OnInputPasswordNeeded, throwExceptionOnBadPassword, validate, forceExtractAll);

    /// <summary>
    /// Used as the password callback by OpenZipx. It shows a masked InputBox starting empty and
    /// sets e.Password only on OK, so a cancel leaves the event argument unchanged.
    /// </summary>
    public void OnInputPasswordNeeded(object sender, InputPasswordEventArgs e)
    {
      string newInput = string.Empty;
      if (this.InputBox("Zabezpieczenie pliku ZIPX", "Podaj hasło:", ref newInput, true) == DialogResult.OK)
      {
        e.Password = newInput;
      }
    }

    /// <summary>
    /// The class releases nothing here; the log controller and Skin are not disposed by it.
    /// </summary>
    public void Dispose()
    {
      
    }
  }
}
