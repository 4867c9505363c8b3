/*
 * Shows the list of notifications for the configured login and the default institution, with a
 * wait form and wait cursor during loading. SendNotification is handed to the list form as a
 * callback, so a new notification can be opened from the list with the same prefilled values as
 * the send dialog. Each call creates and disposes its own notification form controller.
 */
using Solmeren.Crm.Client.UI.WinForms;
using Solmeren.WindowsForms.Splash;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public class ShowNotificationsListFormController : IShowNotificationsListFormController
    {
        /// <summary>
        /// Access Config file
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; }

        /// <summary>
        /// Errors logger
        /// </summary>
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ShowNotificationsListFormController(IMessageBoxControllerSingleton messageBoxController)
        {
            // The configuration controller comes from the message box controller's log file
            // controller, so both share one configuration.
            ConfigFileController = messageBoxController.LogFileController.ConfigFileController;
            MessageBoxController = messageBoxController;
        }

        /// <summary>
        /// Shows Notifications List Form
        /// </summary>
        public void ShowNotificationsListForm()
        {
            // The finally block hides the wait form and restores the cursor even if loading the
            // list throws.
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                WaitForm.Show("Wczytywanie listy zgłoszeń...");
                var userLogin = ConfigFileController.ConfigFile.MineroLogin;
                var institution = ConfigFileController.ConfigFile.Institutions.GetDefault();
                using (var notificationController = new NotificationFormController())
                {
                    // SendNotification is passed as a method group; each time the list form calls
                    // it, it creates and disposes a fresh form controller.
                    notificationController.GetNotificationsListForm(userLogin.Login, institution.TaxId, SendNotification);
                }
            }
            finally
            {
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes the same arguments in the same order as the send dialog: user name, login,
        /// function, phone, default file path, log path, notification types, allowed projects and
        /// tax id.
        /// </summary>
        public DialogResult SendNotification()
        {
            using (var notificationController = new NotificationFormController())
            {
                return notificationController.ShowDialog(ConfigFileController.ConfigFile.EditorSettings.UserName, ConfigFileController.ConfigFile.MineroLogin.Login, ConfigFileController.ConfigFile.EditorSettings.UserFunction
                    , ConfigFileController.ConfigFile.EditorSettings.UserPhone, ConfigFileController.GetDefaultFilePath()
                    , MessageBoxController.LogFileController.FilePath, notificationController.GetLegislatorNotificationTypes(false)
                    , notificationController.GetLegislatorAllowedProjects(), ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId);
            }
        }
    }
}
