/*
 * Describes the Legislator Magic Word add-in to the installer by overriding BaseAddInInstaller's
 * settings with fixed strings for its folder, display name, debug name, registry key, temporary
 * archive and VSTO manifest.
 */
namespace Legislator.Magic.Setup.Controllers.AddinInstallerControllers
{
    public class MagicAddInInstaller : BaseAddInInstaller
    {
        public override string AddInFolder
        {
            get
            {
                return "LegislatorWord\\AddIn\\";
            }
        }

        public override string AppName
        {
            get
            {
                return "Legislator Magic";
            }
        }

        public override string[] DebugAppName
        {
            get
            {
                return new[] { "LegislatorWord" };
            }
        }

        public override string RegistryKeyPath
        {
            get
            {
                // A key under Word's Addins registry branch, where Office looks for registered
                // add-ins; its last segment matches the manifest name without the .vsto extension.
                return "Software\\Microsoft\\Office\\Word\\Addins\\LegislatorWord.AddIn";
            }
        }

        public override string TempZipFileName
        {
            get
            {
                return "AddIn.zip";
            }
        }

        public override string VstoFileName
        {
            get
            {
                return "LegislatorWord.AddIn.vsto";
            }
        }
    }
}
