/*
 * Contract that shows the notifications list form, with access to the config file and message-box
 * controllers.
 */
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IShowNotificationsListFormController
    {
        void ShowNotificationsListForm();
        IConfigFileControllerSingleton ConfigFileController { get; }
        IMessageBoxControllerSingleton MessageBoxController { get; }
    }
}
