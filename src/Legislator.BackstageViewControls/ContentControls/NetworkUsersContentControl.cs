/*
 * Hosts an injected network-users container inside a borderless backstage page that fills its
 * parent; all the visible content comes from that container.
 */
using DevExpress.XtraEditors.Controls;
using Legislator.BackstageViewControls.ContainersControls;
using Legislator.Configuration.Controllers;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static System.String;

namespace Legislator.BackstageViewControls.ContentControls
{
    internal class NetworkUsersContentControl : LegislatorRecentItemControl
    {
        public IConfigFileControllerSingleton ConfigFileController { get; }

        private NetworkUsersContentControl()
        {
            ShowTitle = false;
            Dock = DockStyle.Fill;
            BorderStyle = BorderStyles.NoBorder;
            MainPanel.PanelPadding = new Padding(0, 0, 0, 0);
        }

        /// <summary>
        /// Skips wiring in the designer; the container is cast to Control, so it only appears if
        /// the injected implementation is a Control.
        /// </summary>
        public NetworkUsersContentControl(IConfigFileControllerSingleton configFileController, INetworkUsersContainerControl networkUsersContainerControl) : this()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            ConfigFileController = configFileController;
            Controls.Add(networkUsersContainerControl as Control);
        }
    }
}
