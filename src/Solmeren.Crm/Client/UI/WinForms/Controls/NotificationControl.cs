/*
 * Provides a WinForms form for a new ticket. The constructor pre-fills the contact fields,
 * preselects the first ticket type, ticks the file boxes when those files exist, and lays out
 * caption and editor rows in a two-column table. When the control loads, the product list is
 * fetched from the CRM and narrowed to the allowed project names. Send collects the trimmed field
 * values and the chosen and optional files into a Notification and passes them to
 * NotificationController. SendClicked shows the CRM's answer or the error message, and closes a
 * modal parent with OK only on success.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.Crm;

namespace Solmeren.Crm.Client.UI.WinForms.Controls
{
    /// <summary>
    /// A new support ticket (zgłoszenie): its kind, project, title and text, the contact person,
    /// e-mail and phone, files to attach (the configuration file and the log on request), sent to the
    /// CRM with NotificationController.
    /// </summary>
    internal class NotificationControl : XtraUserControl
    {
        /// <summary>
        /// The two paths and the tax number are kept for Send. At send time the paths are checked
        /// again before their files are attached.
        /// </summary>
        private readonly string configFilePath;
        private readonly string logFilePath;
        private readonly string taxNumber;
        /// <summary>
        /// Never null after the constructor. Names are matched exactly against each project's
        /// projectName.
        /// </summary>
        private readonly IEnumerable<string> allowedProjects;

        private readonly ComboBoxEdit cmbType = new ComboBoxEdit { Name = "cmbType" };
        private readonly ComboBoxEdit cmbProject = new ComboBoxEdit { Name = "cmbProject" };
        private readonly TextEdit txtTitle = new TextEdit { Name = "txtTitle" };
        private readonly MemoEdit txtContent = new MemoEdit { Name = "txtContent" };
        private readonly TextEdit txtContactPerson = new TextEdit { Name = "txtContactPerson" };
        private readonly TextEdit txtEmail = new TextEdit { Name = "txtEmail" };
        private readonly TextEdit txtPhone = new TextEdit { Name = "txtPhone" };
        private readonly CheckEdit chkConfigFile = new CheckEdit { Name = "chkConfigFile", Text = "Dołącz plik konfiguracyjny" };
        private readonly CheckEdit chkLogFile = new CheckEdit { Name = "chkLogFile", Text = "Dołącz dziennik programu" };
        private readonly ListBox lstFiles = new ListBox { Name = "lstFiles" };
        private readonly SimpleButton btnAddFile = new SimpleButton { Name = "btnAddFile", Text = "Dodaj plik", Image = Properties.Resources.addfile_16x16 };
        private readonly SimpleButton btnRemoveFile = new SimpleButton { Name = "btnRemoveFile", Text = "Usuń plik", Image = Properties.Resources.removeitem_16x16 };
        private readonly SimpleButton btnSend = new SimpleButton { Name = "btnSend", Text = "Wyślij zgłoszenie", Image = Properties.Resources.send_16x16 };

        public NotificationControl(string contactPerson, string email, string userFunction, string phoneNumber, string configFilePath, string logFilePath, IEnumerable<string> notificationTypes, IEnumerable<string> allowedProjects, string taxNumber)
        {
            this.configFilePath = configFilePath;
            this.logFilePath = logFilePath;
            this.taxNumber = taxNumber;
            this.allowedProjects = allowedProjects ?? Enumerable.Empty<string>();

            // A contact person A with function B is shown as "A (B)". A blank function leaves only
            // A.
            txtContactPerson.Text = string.IsNullOrWhiteSpace(userFunction) ? contactPerson : contactPerson + " (" + userFunction + ")";
            txtEmail.Text = email;
            txtPhone.Text = phoneNumber;
            // Null types leave the combo empty with nothing selected. Otherwise the first type is
            // preselected.
            cmbType.Properties.Items.AddRange((notificationTypes ?? Enumerable.Empty<string>()).ToArray());
            if (cmbType.Properties.Items.Count > 0)
                cmbType.SelectedIndex = 0;
            // A null path gives an unchecked box. The boxes reflect whether the files exist at
            // construction time.
            chkConfigFile.Checked = File.Exists(configFilePath ?? string.Empty);
            chkLogFile.Checked = File.Exists(logFilePath ?? string.Empty);

            // The left column is a fixed 140 pixels for captions, and the right column takes the
            // remaining width.
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, "Rodzaj zgłoszenia:", cmbType);
            AddRow(layout, "Produkt:", cmbProject);
            AddRow(layout, "Temat:", txtTitle);
            AddRow(layout, "Treść:", txtContent, 120);
            AddRow(layout, "Osoba kontaktowa:", txtContactPerson);
            AddRow(layout, "E-mail:", txtEmail);
            AddRow(layout, "Telefon:", txtPhone);
            // An empty caption keeps the checkbox in the right-hand column, aligned with the
            // editors.
            AddRow(layout, string.Empty, chkConfigFile);
            AddRow(layout, string.Empty, chkLogFile);
            AddRow(layout, "Załączniki:", lstFiles, 60);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAddFile, btnRemoveFile, btnSend });
            AddRow(layout, string.Empty, buttons, 36);
            Controls.Add(layout);

            btnAddFile.Click += (s, e) => AddFile();
            // Removes only the selected entry. With nothing selected, the click does nothing.
            btnRemoveFile.Click += (s, e) => { if (lstFiles.SelectedItem != null) lstFiles.Items.Remove(lstFiles.SelectedItem); };
            btnSend.Click += (s, e) => SendClicked();
        }

        /// <summary>
        /// Each call adds one fixed-height row and exactly two controls, the caption and then the
        /// control. With ColumnCount 2 they fill the left and right cells, so the order of AddRow
        /// calls is the order shown. Rows default to 26 pixels.
        /// </summary>
        private static void AddRow(TableLayoutPanel layout, string caption, Control control, int height = 26)
        {
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, height));
            layout.Controls.Add(new LabelControl { Text = caption, Dock = DockStyle.Fill });
            control.Dock = DockStyle.Fill;
            layout.Controls.Add(control);
        }

        /// <summary>
        /// Projects are loaded when the control loads, not in the constructor. Nothing here catches
        /// a failure of the request.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadProjects();
        }

        /// <summary>
        /// The CRM's projects that this program may report on.
        /// </summary>
        public void LoadProjects()
        {
            // Clearing first lets LoadProjects run again without duplicates. A new
            // NotificationController is created on each call, so its cached project list never
            // carries over between calls.
            cmbProject.Properties.Items.Clear();
            // The combo holds NotificationProject objects, not strings. Send reads the selection
            // back as NotificationProject to get its id.
            using (var controller = new NotificationController())
                foreach (var project in controller.GetProjectNames().Where(p => allowedProjects.Contains(p.projectName)))
                    cmbProject.Properties.Items.Add(project);
            if (cmbProject.Properties.Items.Count > 0)
                cmbProject.SelectedIndex = 0;
        }

        private void AddFile()
        {
            // Several files can be picked at once. Duplicates are not filtered, so a file picked
            // twice is attached twice.
            using (var dialog = new OpenFileDialog { Multiselect = true })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    lstFiles.Items.AddRange(dialog.FileNames);
        }

        /// <summary>
        /// Sends the ticket and returns the CRM's answer (with the ticket's number).
        /// </summary>
        public string Send()
        {
            // Text fields are trimmed, except the type, which is the combo text, and the tax
            // number, which is passed as given. With no project selected, the project id is 0.
            var notification = new Notification
            {
                notificationType = cmbType.Text,
                notificationTitle = txtTitle.Text.Trim(),
                notificationContent = txtContent.Text.Trim(),
                notificationContactPerson = txtContactPerson.Text.Trim(),
                notificationEmail = txtEmail.Text.Trim(),
                notificationPhone = txtPhone.Text.Trim(),
                notificationProject = (cmbProject.SelectedItem as NotificationProject)?.id ?? 0,
                notificationClientTaxNumber = taxNumber
            };
            var files = lstFiles.Items.Cast<string>().ToList();
            // Existence is checked again at send time, because a file may have been removed since
            // the box was ticked.
            if (chkConfigFile.Checked && File.Exists(configFilePath))
                files.Add(configFilePath);
            if (chkLogFile.Checked && File.Exists(logFilePath))
                files.Add(logFilePath);
            // Validation, file-reading and HTTP errors from SendNotification are not caught here.
            // They reach the caller, and SendClicked shows them as a warning.
            using (var controller = new NotificationController())
                return controller.SendNotification(notification, files.ToArray());
        }

        private void SendClicked()
        {
            try
            {
                XtraMessageBox.Show(Send(), "Wyślij zgłoszenie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only a modal parent is closed with OK after a successful send. A non-modal
                // parent stays open, and a failure never closes it.
                if (ParentForm != null && ParentForm.Modal)
                    ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message, "Wyślij zgłoszenie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
