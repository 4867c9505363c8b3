/*
 * Writes a FEATURE_BROWSER_EMULATION registry value under HKEY_CURRENT_USER for WINWORD.EXE, so
 * that WebBrowser controls hosted in Word use a newer Internet Explorer rendering mode. The public
 * FixBrowserVersion first asks WMI for the Windows caption. On Windows 10 it writes 11000
 * directly; otherwise it reads the installed IE major version from HKEY_LOCAL_MACHINE and maps it
 * to an emulation value. The Fixed property caches a successful write, so later calls return at
 * once. Every failure is swallowed and reported as false.
 */
using CommonShared.Extensions;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Management;

namespace Legislator.Magic.WordAddin.Controllers
{
    public class FixWebBrowserController
    {

        /// <summary>
        /// Set true only after a successful registry write; while it is false, each call retries
        /// the whole detection and write.
        /// </summary>
        public bool Fixed { get; private set; }
        public FixWebBrowserController() { }
        public bool FixBrowserVersion()
        {
            try
            {
                if (!Fixed)
                {

                    string appName = "WINWORD";
                    // GetOSVersion also returns Win10 when detection throws or the caption is
                    // unrecognised, so those cases write 11000 as well.
                    if (this.GetOSVersion() == WindowsVersion.Win10) Fixed = this.FixBrowserVersion(appName, 11000);
                    else Fixed = this.FixBrowserVersion(appName);
                }
                return Fixed;
            }
            catch
            { }
            // Reached only when something inside the try throws; Fixed keeps whatever value it had
            // before.
            return false;
        }

        /// <summary>
        /// Registry.SetValue creates the key if it is missing, and an int value is stored as a
        /// DWORD. root is the hive name that is prefixed to the key path.
        /// </summary>
        private bool FixBrowserVersion(string root, string appName, int ieVer)
        {
            try
            {
                // FeatureControl settings are per-process
                Registry.SetValue(@root + @"\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION",
                    appName, ieVer);

                return true;
            }
            catch (Exception ) 
            { 
            }
            return false;
        }

        private bool FixBrowserVersion(string appName, int ieVer)
        {
            Fixed = true;

            // The value name is the executable file name, here "WINWORD.EXE".
            if (!this.FixBrowserVersion("HKEY_CURRENT_USER", appName + ".EXE", ieVer))
            {
                Fixed = false;
            }

            return Fixed;
        }

        private bool FixBrowserVersion(string appName)
        {
            return this.FixBrowserVersion(appName, this.GetEmbVersion());
        }

        /// <summary>
        /// Maps an IE major version to an emulation value. 11 gives 11001 and 10 gives 10001. 9
        /// gives 9999 and 8 gives 8888. Anything up to 7, including the 0 that means nothing could
        /// be read, gives 7000.
        /// </summary>
        private int GetEmbVersion()
        {
            int ieVer = this.GetBrowserVersion();

            // .NET Framework 4.0 (JavaScript 1.0 to ECMAScript 3 (IE9 Standards mode))
            if (ieVer > 9)
                return ieVer * 1000 + 1;

            if (ieVer > 7)
                return ieVer * 1111;

            return 7000;
        }

        private int GetBrowserVersion()
        {
            string strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer";
            string[] strWebBrowserVersionValueNames = new string[] { "svcVersion", "svcUpdateVersion", "Version", "W2kVersion" };
            int ieVer = 0;
            for (int i = 0; i < strWebBrowserVersionValueNames.Length; i++)
            {
                // The default "0" is returned when the value is absent; it parses to 0 and cannot
                // raise the maximum.
                string strBrowserVersion = Convert.ToString(Registry.GetValue(strKeyPath, strWebBrowserVersionValueNames[i], "0"));
                if (strBrowserVersion != null)
                {
                    // Keeps only the major part, e.g. "11.0.9600.1" becomes "11". A string that
                    // starts with a dot is left whole and fails to parse.
                    int iDotPos = strBrowserVersion.IndexOf('.');
                    if (iDotPos > 0)
                    {
                        strBrowserVersion = strBrowserVersion.Substring(0, iDotPos);
                    }
                    int intBrowserVersion = 0;
                    if (int.TryParse(strBrowserVersion, out intBrowserVersion))
                    {
                        // Takes the highest major version across all four value names. For
                        // example, svcVersion "11.0…" and Version "9.11…" give 11.
                        ieVer = Math.Max(ieVer, intBrowserVersion);
                    }
                }
            }
            return ieVer;
        }
        /// <summary>
        /// The captions are tested in this order, and "Windows 8.1" must come before "Windows 8"
        /// because an 8.1 caption also contains "Windows 8". A null caption, an unmatched caption,
        /// or any exception all fall through to Win10.
        /// </summary>
        private WindowsVersion GetOSVersion()
        {
            try
            {


                ManagementObjectSearcher win32OsInformation = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");

                object caption = (from ManagementObject os in win32OsInformation.Get().OfType<ManagementObject>()
                                        select os.GetPropertyValue("Caption")).FirstOrDefault();

                if (caption.IsNotNull())
                {
                    var name = caption.ToString();
                    if (name.Contains("Windows 10")) return WindowsVersion.Win10;
                    if (name.Contains("Windows 8.1")) return WindowsVersion.Win81;
                    if (name.Contains("Windows 8")) return WindowsVersion.Win8;
                    if (name.Contains("Windows 7")) return WindowsVersion.Win7;
                    if (name.Contains("Windows Vista")) return WindowsVersion.WinVista;
                    if (name.Contains("Windows XP")) return WindowsVersion.WinXP;
                    if (name.Contains("Windows Server")) return WindowsVersion.WindowsServer;

                }
            }
            catch
            {
            }    return WindowsVersion.Win10;

        }

    }
}
