/*
 * Shows the user's tickets in an upper grid, newest first, and the letters of the current ticket
 * in a lower grid. LoadNotifications first refreshes the set of unread letter ids, then the ticket
 * list, then the letters. Every change of ticket selection reloads the letters from the CRM. The
 * unread set is shared by the bold-row formatting and by IsUnreaded, which decides whether
 * CorespondenceForm marks a letter read. The view is reloaded after a letter is opened and after a
 * new ticket is sent successfully. After a reply, only the letters are reloaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Common.Crm;
using Solmeren.Crm.Client.UI.WinForms.Forms;

namespace Solmeren.Crm.Client.UI.WinForms.Controls
{
    /// <summary>
    /// The user's tickets and the correspondence of the chosen one, the unread letters in bold. A
    /// letter opens in CorespondenceForm (which marks it read); a reply goes to the chosen ticket; a new
    /// ticket is sent through the method the list window carries in its Tag.
    /// </summary>
    internal class NotificationsListControl : XtraUserControl
    {
        private readonly string email;
        private readonly string taxId;
        private readonly DataGridView gridNotifications = new DataGridView { Name = "gridNotifications" };
        private readonly DataGridView gridCorespondences = new DataGridView { Name = "gridCorespondences" };
        /// <summary>
        /// Holds the ids of unread letters. The list is replaced as a whole on each
        /// LoadNotifications, so it never grows stale within one load.
        /// </summary>
        private List<int> unreaded = new List<int>();

        public NotificationsListControl(string email, string taxId)
        {
            this.email = email;
            this.taxId = taxId;

            // Both grids are read-only and select a single full row. With AutoGenerateColumns off,
            // only the columns added below appear, each bound through DataPropertyName.
            foreach (var grid in new[] { gridNotifications, gridCorespondences })
            {
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grid.MultiSelect = false;
                grid.AutoGenerateColumns = false;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            AddColumn(gridNotifications, "notificationNumber", "Numer");
            AddColumn(gridNotifications, "notificationDate", "Data");
            AddColumn(gridNotifications, "notificationStatus", "Status");
            AddColumn(gridNotifications, "notificationTitle", "Temat");
            AddColumn(gridNotifications, "notificationProject", "Produkt");
            AddColumn(gridCorespondences, "Date", "Data");
            AddColumn(gridCorespondences, "TypeText", "Korespondencja");
            AddColumn(gridCorespondences, "Subject", "Temat");
            AddColumn(gridCorespondences, "User", "Autor");
            AddColumn(gridCorespondences, "attachmentsCount", "Załączniki");

            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            toolbar.Controls.Add(Button("btnRefresh", "Odśwież", Properties.Resources.refresh_16x16, (s, e) => LoadNotifications()));
            toolbar.Controls.Add(Button("btnNewNotification", "Nowe zgłoszenie", Properties.Resources.comment_16x16, (s, e) => NewNotification()));
            toolbar.Controls.Add(Button("btnReply", "Odpowiedz", Properties.Resources.send_16x16, (s, e) => ReplyClicked()));
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(gridNotifications);
            split.Panel2.Controls.Add(gridCorespondences);
            Controls.Add(split);
            // The toolbar is added after the split container, so it docks first and takes the top
            // strip, and the split's Fill takes the rest.
            Controls.Add(toolbar);

            // Every change of selection in the ticket grid sends a new request for that ticket's
            // letters.
            gridNotifications.SelectionChanged += (s, e) => LoadCorespondences();
            gridCorespondences.CellDoubleClick += (s, e) => OpenCorespondence();
            gridCorespondences.CellFormatting += (s, e) =>
            {
                // Bolds every cell of a row whose bound letter id is in the unread set. A new Font
                // is created for each formatted cell.
                if (gridCorespondences.Rows[e.RowIndex].DataBoundItem is CorespondenceRegistered c && unreaded.Contains(c.Id))
                    e.CellStyle.Font = new Font(gridCorespondences.Font, FontStyle.Bold);
            };
        }

        private static void AddColumn(DataGridView grid, string property, string caption)
        {
            // The column Name equals the bound property name, so columns can be found by that
            // property.
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = caption, Name = property });
        }

        private static SimpleButton Button(string name, string text, Image image, EventHandler click)
        {
            var button = new SimpleButton { Name = name, Text = text, Image = image, AutoSize = true };
            button.Click += click;
            return button;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadNotifications();
        }

        /// <summary>
        /// Null when no row is current or when the current row is not bound to a
        /// NotificationRegistered.
        /// </summary>
        public NotificationRegistered SelectedNotification => gridNotifications.CurrentRow?.DataBoundItem as NotificationRegistered;

        public bool IsUnreaded(CorespondenceRegistered corespondence) => unreaded.Contains(corespondence.Id);

        /// <summary>
        /// Reads the user's tickets and which letters are still unread.
        /// </summary>
        public void LoadNotifications()
        {
            using (var notifications = new NotificationController())
            using (var corespondences = new CorespondenceController())
            {
                // Unread ids are flattened from each entry's notificationCorespondence list. They
                // are read before either grid is rebound, so formatting of the new rows already
                // sees the fresh set.
                unreaded = corespondences.GetUnreaded(email, taxId).SelectMany(u => u.notificationCorespondence).Select(c => c.corespondenceId).ToList();
                // This calls the overload with an empty status. The tickets are then sorted newest
                // first by notificationDate.
                gridNotifications.DataSource = notifications.GetNotificationsList(email).OrderByDescending(n => n.notificationDate).ToList();
            }
            // The letters are reloaded explicitly for whichever ticket is current after rebinding.
            LoadCorespondences();
        }

        private void LoadCorespondences()
        {
            NotificationRegistered notification = SelectedNotification;
            // With no ticket chosen, the letter grid is cleared instead of calling the CRM.
            if (notification == null)
            {
                gridCorespondences.DataSource = null;
                return;
            }
            using (var controller = new CorespondenceController())
                gridCorespondences.DataSource = controller.GetCorespondencesList(notification.notificationNumber);
        }

        private void OpenCorespondence()
        {
            // Uses the current row, not the clicked cell, so a double-click anywhere acts on the
            // focused letter. A row that is not a CorespondenceRegistered is ignored.
            if (!(gridCorespondences.CurrentRow?.DataBoundItem is CorespondenceRegistered corespondence))
                return;
            using (var form = new CorespondenceForm(corespondence, IsUnreaded(corespondence), email))
                form.ShowDialog(this);
            // Reloads everything after the dialog closes, because closing it may have marked the
            // letter read. This also fetches the ticket list again.
            LoadNotifications();
        }

        private void NewNotification()
        {
            // The parent form's Tag must hold a Func<DialogResult>. Without one, the button does
            // nothing, and the list reloads only when that function returns OK.
            if (ParentForm?.Tag is Func<DialogResult> send && send() == DialogResult.OK)
                LoadNotifications();
        }

        /// <summary>
        /// Sends a reply to the chosen ticket and returns the CRM's answer.
        /// </summary>
        public string Reply(string subject, string content, params string[] files)
        {
            NotificationRegistered notification = SelectedNotification;
            // Checks the ticket before building the letter, so no request is made without a
            // ticket.
            if (notification == null)
                throw new Exception("Nie wybrano zgłoszenia!");
            var corespondence = new Corespondence
            {
                notificationNumber = notification.notificationNumber,
                corespondenceSubject = subject,
                corespondenceContent = content,
                corespondenceUserEmail = email
            };
            using (var controller = new CorespondenceController())
            {
                // ReplyClicked passes no files, so its replies carry no attachments.
                string result = controller.SendCorespondence(corespondence, files);
                // Only the letters are reloaded, so the unread set and the ticket list stay as
                // they were.
                LoadCorespondences();
                return result;
            }
        }

        private void ReplyClicked()
        {
            // The dialog is built in code on each click. The send button's DialogResult of OK
            // closes it with OK, and closing it any other way returns without sending.
            using (var form = new XtraForm { Text = "Odpowiedź na zgłoszenie", Width = 600, Height = 400, StartPosition = FormStartPosition.CenterParent })
            {
                // With no ticket chosen, the subject is just "Re: ", and Reply then throws. That
                // error is shown as a warning.
                var subject = new TextEdit { Dock = DockStyle.Top, Text = "Re: " + SelectedNotification?.notificationTitle };
                var content = new MemoEdit { Dock = DockStyle.Fill };
                var send = new SimpleButton { Dock = DockStyle.Bottom, Text = "Wyślij", Image = Properties.Resources.sendfile_16x16, DialogResult = DialogResult.OK };
                // The Fill editor is added first, then the Top subject and the Bottom button, so
                // the two edges dock before the fill.
                form.Controls.Add(content);
                form.Controls.Add(subject);
                form.Controls.Add(send);
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    XtraMessageBox.Show(Reply(subject.Text, content.Text), form.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
    }
}
