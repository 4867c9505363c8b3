/*
 * Contract for the network-users content controller: it selects its tab within a parent control
 * and exposes the config file controller.
 */
using Legislator.Configuration.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface INetworkUsersContentControlController
    {
       void SelectTab(Control parent);
       IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
