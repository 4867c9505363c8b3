/*
 * Describes the Gov variant of the Word add-in to the installer by overriding BaseAddInInstaller's
 * settings with fixed strings for its folder, display name, debug name, registry key, temporary
 * archive and VSTO manifest.
 */
namespace Legislator.Magic.Setup.Controllers.AddinInstallerControllers
{
    public class MagicGovAddInInstaller : BaseAddInInstaller
    {
        public override string AddInFolder
        {
            get
            {
                return "LegislatorWord\\Gov\\";
            }
        }

        public override string AppName
        {
            get
            {
                return "SWIP Legislator dla Ministerstw i Urzędów Centralnych";
            }
        }

        public override string[] DebugAppName
        {
            get
            {
                // This is the same text as the last segment of RegistryKeyPath and as VstoFileName
                // without its extension.
                return new[] { "Legislator.Magic.WordAddin" };
            }
        }

        public override string RegistryKeyPath
        {
            get
            {
                return "Software\\Microsoft\\Office\\Word\\Addins\\Legislator.Magic.WordAddin";
            }
        }

        public override string TempZipFileName
        {
            get
            {
                return "magicgov.zip";
            }
        }

        public override string VstoFileName
        {
            get
            {
                return "Legislator.Magic.WordAddin.vsto";
            }
        }
    }   
}
