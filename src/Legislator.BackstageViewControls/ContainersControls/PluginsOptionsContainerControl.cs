/*
 * Hosts a plugin list on a backstage view page and builds it only when the page is shown at
 * runtime. The public constructor wires the controllers, OnShown calls LoadData, and LoadData
 * creates and fills the list before applying colours through OnStyleChanged, which needs the list
 * to exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVENEX.Editor.Plugins.Managment;
using VELVENEX.Editor.Plugins.Managment.Controls;
using Legislator.BackstageViewControls.ContainersControls.Interfaces;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public class PluginsOptionsContainerControl : ContainersControlsBase, IPluginsOptionsContainerControl
    {
        #region Properties

        public IPluginManagerControllerSingleton PluginManagerController { get; }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public ILogFileControllerSingleton LogFileController { get; }

        public PluginListControl Control { get; private set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Private so callers must supply controllers; it only sets the fill and transparent
        /// defaults, which the public constructor gets by chaining to it.
        /// </summary>
        private PluginsOptionsContainerControl() : base()
        {
            Dock = DockStyle.Fill;
            BackColor = Color.Transparent;
        }

        public PluginsOptionsContainerControl(IMessageBoxControllerSingleton messageBoxController, IPluginManagerControllerSingleton pluginManagerController) : this()
        {
            MessageBoxController = messageBoxController;
            // The log and config controllers are read from the message box controller, so a null
            // messageBoxController throws here.
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;
            PluginManagerController = pluginManagerController;
        }
        #endregion Constructors

        #region Event Methods

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            // LicenseManager reports Runtime only outside design time, so the designer never loads
            // plugin data.
            if(LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                LoadData();
            }
        }

        protected override void OnStyleChanged()
        {
            Color foreColor = GetBackgroundColor();
            Color backColor = GetForeColor();

            // Style changes that arrive before LoadData has created the list are ignored; LoadData
            // calls this again once the list is added.
            if (Control.IsNotNull())
            {
                Control.SetStyle(foreColor, backColor);
            }
        }

        #endregion Event Methods

        #region Methods

        public override void LoadData()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // A call made while a load is still running returns at once.
                if (DataLoading)
                {
                    return;
                }

                try
                {
                    // Layout is suspended so adding and filling the list causes one layout pass,
                    // and the finally block resumes it even if loading throws.
                    SuspendLayout();
                    DataLoading = true;

                    Control = new PluginListControl(MessageBoxController, PluginManagerController)
                    {
                        Dock = DockStyle.Fill
                    };

                    Controls.Add(Control);

                    Control.LoadData();

                    // Runs after Control.LoadData so the loaded list takes the current colours.
                    OnStyleChanged();

                    base.LoadData();
                }
                finally
                {
                    DataLoading = false;
                    ResumeLayout();
                }
            }
        }

        #endregion Methods
    }
}
