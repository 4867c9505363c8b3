/*
 * Collects a subject, body text and a list of attachment file paths for one notification, then on
 * Send builds a Corespondence, validates it and hands it with the paths to
 * CorespondenceController. The remove button is enabled by list selection and disabled only by the
 * remove handler itself.
 */
using Solmeren.Common.Crm;
using CommonShared;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Solmeren.Crm.NotifyClient.UI
{
    /// <summary>
    /// Formularz wiadomości
    /// </summary>
    partial class NewCorespondenceForm : XtraForm
    {
        /// <summary>
        /// Numer zgłoszenia
        /// </summary>
        string NotificationNumber = null;

        /// <summary>
        /// E-mail nadawcy
        /// </summary>
        string Email = null;

        private NewCorespondenceForm()
        {
            InitializeComponent();
        }

        public NewCorespondenceForm(string notificationNumber, string email)
          : this()
        {
            // Set after InitializeComponent has run through the chained private constructor.
            this.NotificationNumber = notificationNumber;
            this.Email = email;
            // Replaces the caption set in InitializeComponent.
            this.Text = $"Wyślij wiadomość w sprawie zgłoszenia {notificationNumber}";
        }

        private void btnAppendAttachment_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog
            {
                Filter = "Wszystkie pliki (*.*)|*.*",
                Multiselect = true
            })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    foreach (string fileName in dlg.FileNames)
                    {
                        // Each path becomes the item text, which is what gets sent; paths already
                        // in the list are added again.
                        lvAttachments.Items.Add(fileName);
                    }
                }
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            var corespondence = new Corespondence()
            {
                notificationNumber = this.NotificationNumber,
                corespondenceSubject = txtSubject.Text.Trim(),
                corespondenceContent = txtText.Text.Trim(),
                corespondenceUserEmail = Email,
            };
            string validationMessage = string.Empty;
            // On failure the validation message is thrown as an exception and DialogResult stays
            // unset, so the form does not close.
            if (corespondence.Validate(out validationMessage))
            {
                using (var controller = new CorespondenceController())
                {
                    // Attachment paths are read back from the item texts in list order; an empty
                    // list sends an empty array.
                    var message = controller.SendCorespondence(corespondence, lvAttachments.Items.Cast<ListViewItem>().Select(x => x.Text).ToArray<string>());
                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        // An empty or whitespace reply shows nothing.
                        XtraMessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                // Set even when a message was shown; in a modal form this closes the dialog.
                this.DialogResult = DialogResult.OK;
            }
            else throw new Exception(validationMessage);
        }

        private void btnRemoveAttachment_Click(object sender, EventArgs e)
        {
            if (lvAttachments.SelectedItems.Count > 0)
            {
                // Only the first selected item is removed, even when several are selected.
                lvAttachments.Items.Remove(lvAttachments.SelectedItems[0]);
            }
            
            // The button stays enabled only if items remain and one is still selected.
            if (lvAttachments.Items.Count == 0)
            {
                btnRemoveAttachment.Enabled = false;
            }
            else if (lvAttachments.SelectedItems.Count == 0)
            {
                btnRemoveAttachment.Enabled = false;
            }
        }

        private void lvAttachments_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only enables the button; clearing the selection leaves it enabled until the next
            // removal.
            if (lvAttachments.SelectedItems.Count > 0)
            {
                btnRemoveAttachment.Enabled = true;

            }
        }
    }
}
