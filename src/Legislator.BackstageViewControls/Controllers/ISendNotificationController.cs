/*
 * Contract for sending a notification and returning the resulting DialogResult, with access to the
 * config file and message-box controllers.
 */
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface ISendNotificationController
    {
        DialogResult SendNotification();
        IConfigFileControllerSingleton ConfigFileController { get; }
        IMessageBoxControllerSingleton MessageBoxController { get; }

    }
}
