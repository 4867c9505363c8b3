/*
 * Creates the network-users page lazily on the first SelectTab call and attaches it to the given
 * parent; later calls leave the existing page as it is.
 */
using System;
using Legislator.BackstageViewControls.ContainersControls;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public class NetworkUsersContentControlController : INetworkUsersContentControlController
    {
        /// <summary>
        /// Null until the first SelectTab; its null state is the only thing that decides whether
        /// the page gets built.
        /// </summary>
        private NetworkUsersContentControl Control;

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public NetworkUsersContentControlController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public void SelectTab(Control parent)
        {
            if (Control.IsNull())
            {
                Control = new NetworkUsersContentControl(ConfigFileController, DependencyInjectionController.Instance.GetInstance<INetworkUsersContainerControl>());
                parent.Controls.Add(Control);
                // Pumps pending messages and repaints the parent so the newly added page is drawn
                // before LoadData runs.
                Application.DoEvents();
                parent.Refresh();
                Control.LoadData();
            }
        }
    }
}
