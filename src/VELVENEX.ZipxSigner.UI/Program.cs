/*
 * Starts a Windows Forms application and shows MainForm until it closes, then turns the form's
 * Result into the process exit code: 0 when true, 1 otherwise. Before that it disables DPI scaling
 * on Windows NT 6 or later, sets visual styles and text rendering, and runs three external Main
 * methods. Exceptions caught on the UI thread are written to a log file and shown in a message
 * box.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Solmeren.Common;

namespace VELVENEX.ZipxSigner.UI
{
    static class Program
    {
        [DllImport("user32.dll", SetLastError = false)]
        static extern bool SetProcessDPIAware();  // Damit wird die Windows-Skalierung deaktiviert

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Damit wird die Windows-Skalierung deaktiviert (nur ab Vista; elsewhere the version is not Windows')
            if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6)
                SetProcessDPIAware();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The handler is attached before Application.Run so that exceptions raised in the
            // message loop reach it.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            RegisterControllers();
            MainForm oFormMain = new MainForm(args, "Legislator (x64)");
            Application.Run(oFormMain);
            if (!oFormMain.Result)
                return 1;
            return 0;
        }

        private static void RegisterControllers()
        {
            Legislator.Configuration.Program.Main();
            Legislator.Forms.Program.Main();
            VELVENEX.Meltaza.Program.Main();
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            LogException(e.Exception);
            MessageBox.Show(e.Exception.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Public so that other code can write exceptions to the same log file.
        /// </summary>
        public static void LogException(Exception ex)
        {
            string sFolderName = "Legislator";
            Utils.WriteException(ex, Utils.GetLogFilePath(true, sFolderName, sFolderName));
        }
    }
}
