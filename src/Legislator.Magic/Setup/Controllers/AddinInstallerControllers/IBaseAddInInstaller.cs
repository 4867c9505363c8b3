/*
 * Contract for installing one Word add-in, made up of the per-add-in settings, a Progress event,
 * and install and version checks; it extends IDisposable, so callers should dispose it after use.
 */
using System;

namespace Legislator.Magic.Setup.Controllers.AddinInstallerControllers
{
    public interface IBaseAddInInstaller : IDisposable
    {
        string AppName { get; }

        string[] DebugAppName { get; }

        string RegistryKeyPath { get; }

        string TempZipFileName { get; }

        string AddInFolder { get; }

        string VstoFileName { get; }

        string AddInFilePath { get; }

        string AddInPath { get; }

        event ProgressEventHandler Progress;

        bool Install();

        bool IsInstalled();

        bool CurrentVersionIsInstalled();

        void FirstInstallAddIn();
    }
}
