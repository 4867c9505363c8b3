/*
 * Opens the notification dialog prefilled from shared configuration and returns how the user
 * closed it. The configuration controller is taken from the message box controller's log file
 * controller, so both properties point into the same object graph. The notification form
 * controller lives only for the dialog call and is disposed afterwards.
 */
using Solmeren.Common.Extensions;
using Solmeren.Crm.Client.UI.WinForms;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public class SendNotificationController : ISendNotificationController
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
        public SendNotificationController(IMessageBoxControllerSingleton messageBoxController)
        {
            ConfigFileController = messageBoxController.LogFileController.ConfigFileController;
            MessageBoxController = messageBoxController;
        }

        public DialogResult SendNotification()
        {
            using (var notificationController = new NotificationFormController())
            {
                // Passes, in order, user name, login, function and phone, the default file path
                // and the log file path, then the notification types and allowed projects fetched
                // from the same form controller, and the default institution's tax id.
                return notificationController.ShowDialog(ConfigFileController.ConfigFile.EditorSettings.UserName, ConfigFileController.ConfigFile.MineroLogin.Login, ConfigFileController.ConfigFile.EditorSettings.UserFunction
                    , ConfigFileController.ConfigFile.EditorSettings.UserPhone, ConfigFileController.GetDefaultFilePath()
                    , MessageBoxController.LogFileController.FilePath, notificationController.GetLegislatorNotificationTypes(false)
                    , notificationController.GetLegislatorAllowedProjects(), ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId);
            }
        }
    }
}
