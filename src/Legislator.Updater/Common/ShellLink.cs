using System;

namespace Legislator.Updater.Common
{
    /// <summary>
    /// A Windows shortcut (.lnk), read and saved through the Windows shell's shortcut object (WScript.Shell). The first
    /// commit lacks the class; written for the build from its caller, UpdateProcessedFile. Where the shell is missing
    /// (Mono on Linux) the constructor throws, and the caller goes on.
    /// </summary>
    public class ShellLink
    {
        private readonly dynamic shortcut;

        public ShellLink(string file)
        {
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
            shortcut = shell.CreateShortcut(file);
        }

        public string Target
        {
            get { return shortcut.TargetPath; }
            set { shortcut.TargetPath = value; }
        }

        public void Save()
        {
            shortcut.Save();
        }
    }
}
