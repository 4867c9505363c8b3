/*
 * Hosts a formatting options editor in a backstage container, filling it from the configuration
 * file's formatting section and writing edits back to it. Each time the control is shown it
 * reloads data. Only on the first show does it also apply fill docking, zero spacing and the group
 * colors, which style changes re-apply. The DataLoading flag blocks re-entrant loads, and edits
 * are saved only while the editor is not busy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonShared;
using VELVENEX.Configuration.Export.Controls;
using Legislator.Configuration;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public partial class FormattingOptionsContainerControl : ContainersControlsBase, IFormattingOptionsContainerControl
    {
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Runs the designer setup; the public constructor chains here, so ConfigFileController
        /// stays null until that constructor assigns it.
        /// </summary>
        private FormattingOptionsContainerControl()
            : base()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            BackColor = Color.Transparent;
        }


        protected override void OnStyleChanged()
        {
            formattingControl.SetGroupColorColors(GetBackgroundColor(), GetForeColor());
        }

        public FormattingOptionsContainerControl(IConfigFileControllerSingleton configFileController)
            : this()
        {
            ConfigFileController = configFileController;
        }

        private bool VisibleSet { get; set; }

        public override void LoadData()
        {
            // Loading is skipped on the design surface, so ConfigFileController is never read
            // there.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                // A call made while a load is already running returns at once.
                if (DataLoading)
                    return;

                try
                {
                    SuspendLayout();
                    DataLoading = true;

                    var configFile = ConfigFileController.ConfigFile ?? ConfigFileController.ConfigFile;

                    formattingControl.LoadData(configFile.Formatting);

                    base.LoadData();
                }
                finally
                {
                    // Cleared in finally so a throwing load does not block every later load.
                    DataLoading = false;
                    ResumeLayout();
                }
            }
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                LoadData();

                // LoadData runs on every show, but this layout setup runs only once.
                if (!VisibleSet)
                {
                    try
                    {
                        formattingControl.Dock = DockStyle.Fill;
                        formattingControl.Margin = new Padding(0);
                        formattingControl.SetGroupColorColors(GetBackgroundColor(), GetForeColor());

                        Dock = DockStyle.Fill;
                        Padding = new Padding(0);
                        Margin = new Padding(0);
                    }
                    finally
                    {
                        // Set even if the setup throws, so a failed setup is not retried.
                        VisibleSet = true;
                    }
                }
            }
        }

        private void formattingControl_Modified(object sender, EventArgs e)
        {
            // Modified events raised while the editor is busy are not written back.
            if (!formattingControl.IsBusy)
                ConfigFileController.ConfigFile.Formatting = formattingControl.Save();
        }
    }
}
