using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

namespace Legislator.Magic.Setup.Controllers.AddinInstallerControllers
{
    /// <summary>
    /// Installs a Word add-in for the current user: the package downloaded to the temp folder
    /// (TempZipFileName) is unpacked into AddInPath under LocalApplicationData, and the add-in is
    /// registered under HKCU\RegistryKeyPath the way Word finds VSTO add-ins (its manifest and
    /// LoadBehavior 3, loaded at start). Registrations left by a developer's build (DebugAppName)
    /// are removed.
    /// </summary>
    public abstract class BaseAddInInstaller : IBaseAddInInstaller
    {
        private const string ADDINS_KEY = "Software\\Microsoft\\Office\\Word\\Addins\\";

        public abstract string AppName { get; }

        public abstract string[] DebugAppName { get; }

        public abstract string RegistryKeyPath { get; }

        public abstract string TempZipFileName { get; }

        public abstract string AddInFolder { get; }

        public abstract string VstoFileName { get; }

        public string AddInPath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AddInFolder);

        public string AddInFilePath => Path.Combine(AddInPath, VstoFileName);

        /// <summary>
        /// The package that the setup downloaded.
        /// </summary>
        protected string TempZipFilePath => Path.Combine(Path.GetTempPath(), TempZipFileName);

        public event ProgressEventHandler Progress;

        protected void OnProgress(string message, int percentage)
        {
            Progress?.Invoke(this, message, percentage);
        }

        public bool IsInstalled()
        {
            using (var key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                return key != null && AddInFilePath.FileExists();
            }
        }

        /// <summary>
        /// The installed add-in is current when no package waits in the temp folder, or when the
        /// package's manifest is the one installed.
        /// </summary>
        public bool CurrentVersionIsInstalled()
        {
            if (!IsInstalled())
                return false;
            if (!TempZipFilePath.FileExists())
                return true;

            using (var zip = new ZipFile(TempZipFilePath))
            {
                var entry = zip.GetEntry(VstoFileName);
                if (entry == null)
                    return true;
                using (var stream = zip.GetInputStream(entry))
                using (var memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray().SequenceEqual(File.ReadAllBytes(AddInFilePath));
                }
            }
        }

        public void FirstInstallAddIn()
        {
            if (!IsInstalled())
                Install();
        }

        public bool Install()
        {
            if (!TempZipFilePath.FileExists())
                throw new FileNotFoundException($"Nie znaleziono pakietu instalacyjnego dodatku {AppName}.", TempZipFilePath);

            OnProgress($"Rozpakowywanie dodatku {AppName}...", 10);
            Directory.CreateDirectory(AddInPath);
            new FastZip().ExtractZip(TempZipFilePath, AddInPath, null);

            OnProgress($"Rejestrowanie dodatku {AppName}...", 70);
            foreach (var name in DebugAppName.Where(x => !RegistryKeyPath.EndsWith("\\" + x)))
                Registry.CurrentUser.DeleteSubKeyTree(ADDINS_KEY + name, false);

            using (var key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
            {
                key.SetValue("FriendlyName", AppName);
                key.SetValue("Description", AppName);
                key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                key.SetValue("Manifest", new Uri(AddInFilePath).AbsoluteUri + "|vstolocal");
            }

            OnProgress($"Dodatek {AppName} został zainstalowany.", 100);
            return IsInstalled();
        }

        public virtual void Dispose()
        {
        }
    }
}
