/*
 * Builds the notification UI. A NotificationControl is either returned for hosting elsewhere or
 * shown in a fixed modal dialog, and a notifications list opens as a single MDI child of the main
 * form. Fixed lists of allowed projects and notification categories are also supplied for callers
 * to pass into the control. The controller holds no state, so Dispose does nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solmeren.Crm.Client.UI.WinForms.Controls;
using Solmeren.Crm.Client.UI.WinForms.Forms;
using DevExpress.XtraEditors;

namespace Solmeren.Crm.Client.UI.WinForms
{
    /// <summary>
    ///     Controls operations supported by <see cref="NotificationControl" />.
    /// </summary>
    public class NotificationFormController : IDisposable
    {
        /// <summary>
        ///     Renders UserControl.
        /// </summary>
        public Control GetNotificationControl(string contactPerson, string email, string userFunction, string phoneNumber, string configFilePath, string logFilePath, IEnumerable<string> notificationTypes, IEnumerable<string> allowedProjects, string taxNumber)
        {
            // Dock Fill makes the control take up the whole client area of whatever container
            // receives it, such as the dialog built in ShowDialog.
            return new NotificationControl(contactPerson, email, userFunction, phoneNumber, configFilePath, logFilePath, notificationTypes, allowedProjects, taxNumber) { Dock = DockStyle.Fill };
        }

        /// <summary>
        ///     Renders Form.
        /// </summary>
        public DialogResult ShowDialog(string contactPerson, string email, string userFunction, string phoneNumber, string configFilePath, string logFilePath, IEnumerable<string> notificationTypes, IEnumerable<string> allowedProjects, string taxNumber)
        {
            // The 800x490 default applies at 96 DPI; a main form above 96 DPI switches the dialog
            // to 1200x800. Any failure while reading the DPI keeps the defaults.
            var formWidth = 800;
            var formHeight = 490;

            try
            {
                var mainForm = this.MainForm();
                if ((mainForm != null) && (mainForm.CreateGraphics().DpiX > 96))
                {
                    formWidth = 1200;

                    formHeight = 800;
                }
            }
            catch
            {
                // ignore
            }

            // Minimise and maximise are disabled and the border is fixed, so the size chosen above
            // stays in place.
            var form = new XtraForm
            {
                Text = @"Wyślij zgłoszenie",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                MinimizeBox = false,
                MaximizeBox = false,
                StartPosition = FormStartPosition.CenterScreen,
                ShowIcon = false,
                ShowInTaskbar = false,
                Width = formWidth,
                Height = formHeight
            };


            // The finally disposes the form after ShowDialog returns or throws, which also
            // disposes the hosted control; the caller only receives the DialogResult.
            try
            {
                var ctrl = GetNotificationControl(contactPerson, email, userFunction, phoneNumber, configFilePath, logFilePath, notificationTypes, allowedProjects, taxNumber);
                form.Controls.Add(ctrl);

                return form.ShowDialog();
            }
            finally
            {
                form?.Dispose();
            }
        }


        



        /// <summary>
        ///     Get the form service for retrieving Notification List form.
        /// </summary>
        /// <param name="email">Email user.</param>
        /// <param name="taxId">Tax id user.</param>
        /// <param name="sendNotificationMethod">Send notification method.</param>
        public Form GetNotificationsListForm(string email, string taxId, Func<DialogResult> sendNotificationMethod)
        {
            // MainForm ignores its receiver, so email only serves as the call target. Without a
            // live main form nothing is opened and null is returned.
            var mainForm = email.MainForm();
            if (mainForm.IsNotNullAndDisposed())
            {
                // Only one list form is kept: an existing NotificationsListForm among the MDI
                // children is brought forward and returned instead of creating another.
                foreach (Form mdiChildrenForm in mainForm.MdiChildren)
                {
                    if (mdiChildrenForm is NotificationsListForm)
                    {
                        mdiChildrenForm.Activate();
                        return mdiChildrenForm as NotificationsListForm;
                    }
                }

                // The send callback is stored in the form's Tag rather than passed to the list
                // control, which receives only email and taxId.
                var notificationForm = new NotificationsListForm { MdiParent = mainForm, Tag = sendNotificationMethod};
                notificationForm.Controls.Add(new NotificationsListControl(email, taxId) { Dock = DockStyle.Fill });
                notificationForm.Show();
                return notificationForm;
            }
            return null;
        }

        /// <summary>
        ///     Renders UserControl.
        /// </summary>
        public Control GetNotificationsListControl(string email, string taxId)
        {
            // Unlike GetNotificationsListForm, this returns an undocked control that is not hosted
            // anywhere and does no single-instance check.
            return new NotificationsListControl(email, taxId);
        }

        /// <summary>
        ///     Provides allowed projects in Solmeren Anon.
        /// </summary>
        public IEnumerable<string> GetSolmerenAnonAllowedProjects()
        {
            // A new one-entry list is built on each call; its type fits the allowedProjects
            // argument of GetNotificationControl and ShowDialog.
            return new List<string>() { "SOLMEREN ANON (Multilanguage)" };
        }

        /// <summary>
        ///     Provides allowed projects in Legislator.
        /// </summary>
        public IEnumerable<string> GetLegislatorAllowedProjects()
        {
            // Four project names, in a new list on each call.
            return new List<string>() {
                "Baza Aktów Własnych",
                "Legislator",
                "Legislator Magic",
                "Urzędowa Poczta Elektroniczna"
            };
        }

        /// <summary>
        ///     Provides allowed notifiction types in Solmeren Anon
        /// </summary>
        public IEnumerable<string> GetSolmerenAnonNotificationTypes()
        {
            // Two categories: the proposal entry and a generic problem entry.
            return new List<string>() {
                "Zgłoszenie propozycji zmian",
                "Zgłoszenie problemu" };
        }

        /// <summary>
        ///     Provides allowed notifiction types in Legislator
        /// </summary>
        public IEnumerable<string> GetLegislatorNotificationTypes(bool isMeltaza = false)
        {
            var result = new List<string>();

            // isMeltaza gives a shorter category set; both sets begin with the same proposal entry
            // and end with the same "other problem" entry.
            if (isMeltaza)
            {
                result.Add("Zgłoszenie propozycji zmian");
                result.Add("Zgłoszenie problemu związanego z działaniem BELTETO Meltaza JST");
                result.Add("Zgłoszenie innego problemu");
            }
            else
            {
                // The default set has ten entries and carries the Meltaza entry from the short set
                // as its sixth item.
                result.Add("Zgłoszenie propozycji zmian");
                result.Add("Zgłoszenie problemu związanego z Legislator Magic");
                result.Add("Zgłoszenie problemu związanego z podpisem elektronicznym");
                result.Add("Zgłoszenie problemu związanego z edycją treści aktu");
                result.Add("Zgłoszenie problemu związanego z wyświetlaniem treści aktu w pliku PDF");
                result.Add("Zgłoszenie problemu związanego z działaniem BELTETO Meltaza JST");
                result.Add("Zgłoszenie problemu związanego z działaniem Bazy Aktów Własnych");
                result.Add("Zgłoszenie problemu związanego z wysyłaniem wniosku o ogłoszenie");
                result.Add("Zgłoszenie problemu związanego z działaniem wersji sieciowej");
                result.Add("Zgłoszenie innego problemu");
            }

            // Entries come back in the order they were added.
            return result;
        }

       

        /// <summary>
        ///     Disposes <see cref="NotificationFormController" />.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
