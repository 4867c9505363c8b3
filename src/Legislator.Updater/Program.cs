using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Legislator.Updater.Common;
using Legislator.Updater.Forms;

namespace Legislator.Updater
{
    /// <summary>
    /// The start of Legislator.exe, which the first commit lacks (written for the build from its callers). MainForm
    /// checks for an update and installs it; then LegislatorStarter starts the editor with the same arguments. A
    /// package among the arguments (Legislator.exe "legislator.zip", as the editor's backstage starts it) is installed
    /// as MainForm.ForcePackage; "-gov" (the Word add-in's start) makes MainForm wait for open documents first.
    /// </summary>
    static class Program
    {
        /// <summary>The user's Legislator folder (LocalApplicationData): update files, logs and InstallLog.xml.</summary>
        public static string ConfigDir => Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator")).FullName;

        /// <summary>Legislator.Data.conf, or the file that ChooseConfigurationFile.xml names when that file exists.</summary>
        public static string ConfigFilePath
        {
            get
            {
                string choose = Path.Combine(ConfigDir, "ChooseConfigurationFile.xml");
                string path = choose.FileExists() ? XElement.Load(choose).Value.Trim() : null;
                return path.FileExists() ? path : Path.Combine(ConfigDir, "Legislator.Data.conf");
            }
        }

        /// <summary>The program's folder, where a build is installed.</summary>
        public static string AppDir => Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>Where a patch for the configuration is installed; LegislatorStarter copies it to ConfigDir.</summary>
        public static string AppDirConfig => Directory.CreateDirectory(Path.Combine(AppDir, "Configuration")).FullName;

        /// <summary>The per-user copy of the program (a network install runs from there).</summary>
        public static string DefaultAppPath => Path.Combine(ConfigDir, "app");

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string package = args.FirstOrDefault(x => x.FileExists() && Path.GetExtension(x).ToLower() == ".zip");
            args = args.Where(x => x != package).ToArray();

            using (var form = new MainForm(args) { ForcePackage = package })
            {
                form.ShowDialog();
            }

            new LegislatorStarter().Start(args);
        }

        public static void WriteException(Exception ex)
        {
            Console.Error.WriteLine(ex.Message);
            try
            {
                File.AppendAllText(Path.Combine(ConfigDir, "Legislator.log"), DateTime.Now + " " + ex + Environment.NewLine);
            }
            catch
            {
            }
        }

        public static void ShowException(Exception ex)
        {
            WriteException(ex);
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Deletes the folder's files and subfolders; the folder stays.</summary>
        public static void Empty(DirectoryInfo directory)
        {
            foreach (FileInfo file in directory.GetFiles())
                file.Delete();
            foreach (DirectoryInfo subdirectory in directory.GetDirectories())
                subdirectory.Delete(true);
        }
    }
}
