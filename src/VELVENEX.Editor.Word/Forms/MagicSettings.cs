/*
 * Settings dialog with one action, refreshing the template list. If the installer reports that
 * templates are not installed, it installs them first. It then saves the templates to XML through
 * the Word controller and asks the owning main form to reload its control. The controllers are
 * resolved once in the constructor by walking a chain that starts from the Word controller. Any
 * exception is shown in a message box, the wait form is hidden in every case, and the dialog
 * closes afterwards.
 */
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Legislator.Magic.Setup.Controllers;
using VELVENEX.Editor.Word.Properties;
using System;

namespace VELVENEX.Editor.Word.Forms
{
    public partial class MagicSettings : XtraForm
    {
        private IWordControllerSingleton WordController;
        private IMessageBoxControllerSingleton MessageBoxController;
        private ILogFileControllerSingleton LogFileController;
        private IConfigFileControllerSingleton ConfigFileController;

        private MagicMainForm parent;
        public MagicSettings(MagicMainForm parent)
        {
            InitializeComponent();

            // Each later controller is read from the one before it, so a null link anywhere in
            // this chain makes the constructor throw.
            WordController = DependencyInjectionController.Instance.GetInstance<IWordControllerSingleton>();
            MessageBoxController = WordController.MessageBoxController;
            LogFileController = MessageBoxController.LogFileController;
            ConfigFileController = LogFileController.ConfigFileController;

            this.parent = parent;
        }

        private void btnUpdateTemplates_Click(object sender, EventArgs e)
        {
            try
            {
                using (var templatesInstaller = new TemplatesInstallerController())
                {
                    if (!templatesInstaller.TemplatesInstalled)
                    {
                        // The installer runs only when templates are missing, and it receives the
                        // proxy from the configuration file.
                        templatesInstaller.Execute(ConfigFileController.ConfigFile.Proxy.GetProxy());
                    }
                }

                WordController.SaveTemplatesToXML();

                // The parent may be null; then the save still happens but no reload is asked for.
                parent?.Reload();
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
            }

            // Errors are reported, and the dialog closes on success and failure alike.
            Close();
        }
    }
}
