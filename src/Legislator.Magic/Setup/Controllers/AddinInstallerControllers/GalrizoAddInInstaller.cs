/*
 * Describes the GALRIZO Word add-in to the installer by overriding BaseAddInInstaller's settings
 * with fixed strings: its install folder, display name, debug names, registry key, temporary
 * archive name and VSTO manifest name.
 */
namespace Legislator.Magic.Setup.Controllers.AddinInstallerControllers
{
    public class GalrizoAddInInstaller : BaseAddInInstaller
    {
        /// <summary>
        /// A relative folder whose trailing backslash lets a file name be appended directly.
        /// </summary>
        public override string AddInFolder
        {
            get
            {
                return "LegislatorWord\\GALRIZO\\";
            }
        }

        public override string AppName
        {
            get
            {
                return "Dodatek „Finanse Publiczne”";
            }
        }

        /// <summary>
        /// A new array is built on each read, so changing it affects no other caller.
        /// </summary>
        public override string[] DebugAppName
        {
            get
            {
                return new[] { "GALRIZO.BestiaPlugin.WordAddIn", "GALRIZO Bestia" };
            }
        }

        public override string RegistryKeyPath
        {
            get
            {
                return "Software\\Microsoft\\Office\\Word\\Addins\\GALRIZO.BestiaPlugin.WordAddIn";
            }
        }
        
        public override string TempZipFileName
        {
            get
            {
                return "wordaddin.zip";
            }
        }

        public override string VstoFileName
        {
            get
            {
                return "GALRIZO.BestiaPlugin.WordAddIn.vsto";
            }
        }
    }
}
