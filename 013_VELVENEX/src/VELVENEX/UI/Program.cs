using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Legislator.DependencyInjection;
using VELVENEX.Editor.Plugins.Managment;
using VELVENEX.UI.Forms;

namespace VELVENEX.UI
{
    /// <summary>
    /// The editor (VELVENEX.UI.exe). Arguments: .zipx files to open; -sign before a file signs it once it is open;
    /// -updater says the updater or the browser host started it (the files after it are opened as any other).
    /// </summary>
    public static class Program
    {
        private static bool m_Registered;

        /// <summary>
        /// Registers the classes of the assemblies the editor loads in the container (each assembly's own registrar) and
        /// the editor's plug-in host; a second call does nothing.
        /// </summary>
        public static void RegisterControllers()
        {
            if (m_Registered || LicenseManager.UsageMode != LicenseUsageMode.Runtime)
            {
                return;
            }
            m_Registered = true;
            Legislator.Configuration.Program.Main();
            Legislator.Forms.Program.Main();
            Legislator.Security.Network.Program.Main();
            Legislator.Security.Validators.Program.Main();
            Legislator.BackstageViewControls.Program.Main();
            DependencyInjectionController.Instance.Register<IPluginManagerControllerSingleton, PluginManagerControllerSingleton>(true);
            DependencyInjectionController.Instance.Register<Legislator.BackstageViewControls.LegislatorBackstageView>();
        }

        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            RegisterControllers();
            LegislatorApiController.Singleton.ConfigFileController.LoadConfigFile();

            using (var form = new MainForm())
            {
                form.Shown += (sender, e) => OpenArguments(form, args ?? new string[0]);
                Application.Run(form);
            }
            return 0;
        }

        private static void OpenArguments(MainForm form, string[] args)
        {
            bool sign = false;
            bool opened = false;
            foreach (string arg in args)
            {
                if (arg.Equals("-sign", StringComparison.OrdinalIgnoreCase))
                {
                    sign = true;
                }
                else if (arg.Equals("-updater", StringComparison.OrdinalIgnoreCase))
                {
                }
                else if (File.Exists(arg))
                {
                    try
                    {
                        var editor = form.OpenFile(Path.GetFullPath(arg));
                        opened = true;
                        if (sign)
                        {
                            editor.Sign(false);
                            sign = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        LegislatorApiController.Singleton.ShowException(ex);
                    }
                }
            }
            if (!opened)
            {
                form.ShowBackstageView();
            }
        }
    }
}
