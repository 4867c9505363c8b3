/*
 * Writes per-executable FEATURE_BROWSER_EMULATION registry values that set the rendering mode of
 * the WebBrowser control. The extension method takes the entry assembly's name. On Windows 10 it
 * uses a fixed value; otherwise it derives one from the installed Internet Explorer version. Every
 * registry error is swallowed, so callers get no signal when nothing was written.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Solmeren.Common;
using Solmeren.Common.Enumerations;

namespace VELVENEX.Editor.Meltaza.UI.Utils
{
    internal static class WebBrowserExtensions
    {
        public static void FixBrowserVersion(this WebBrowser editor)
        {
            try
            {
                // The entry assembly's file name without extension is the key the emulation
                // entries are stored under.
                var appName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location);
                if (Solmeren.Common.Utils.GetOSVersion() == WindowsVersion.Win10)
                {
                    // A fixed value is used here, and the installed browser version is not read.
                    FixBrowserVersion(appName, 11001);
                }
                else
                {
                    FixBrowserVersion(appName);
                }
            }
            catch
            {
            }
        }

		private static void FixBrowserVersion(string root, string appName, int ieVer)
        {
	        try
	        {
		        Registry.SetValue($@"{root}\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", appName, ieVer);
	        }
	        catch (Exception)
	        {
		        // ignored
	        }
        }

        private static void FixBrowserVersion(string appName, int ieVer)
        {
            // Each write catches its own failure, so a denied local-machine write still lets the
            // current-user writes happen.
            FixBrowserVersion("HKEY_LOCAL_MACHINE", appName + ".exe", ieVer);
            FixBrowserVersion("HKEY_CURRENT_USER", appName + ".exe", ieVer);
            FixBrowserVersion("HKEY_LOCAL_MACHINE", appName + ".vshost.exe", ieVer);
            FixBrowserVersion("HKEY_CURRENT_USER", appName + ".vshost.exe", ieVer);
        }

        private static void FixBrowserVersion(string appName)
        {
            FixBrowserVersion(appName, GetEmbVersion());
        }

        private static int GetEmbVersion()
        {
            int ieVer = GetBrowserVersion();

	        switch (ieVer)
	        {
		        // For example, 11 gives 11001 and 10 gives 10001, while 8 gives 8888 and 9 gives
		        // 9999. Anything up to 7, including 0 when no version was found, gives 7000.
		        case > 9:
			        return ieVer * 1000 + 1;
		        case > 7:
			        return ieVer * 1111;
		        default:
			        return 7000;
	        }
        }

        private static int GetBrowserVersion()
        {
            string strKeyPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer";
            string[] strValueNames = { "svcVersion", "svcUpdateVersion", "Version", "W2kVersion" };
            int maxVer = 0;
            foreach (string strValueName in strValueNames)
            {
	            // A missing key yields null and is skipped. A missing value yields the "0"
	            // default.
	            if (Registry.GetValue(strKeyPath, strValueName, "0") is not ({ } value)) continue;
	            //get the major version usually the first 1-2 digits
				var strValue = Convert.ToString(value);
	            if (strValue == null) continue;
	            // For example, "9.11.19041.0" becomes "9". A string starting with a period stays
	            // whole and fails to parse.
	            int iPeriod = strValue.IndexOf('.');
	            if (iPeriod > 0)
	            {
		            strValue = strValue.Substring(0, iPeriod);
	            }
	            int ieVer = 0;
	            if (Int32.TryParse(strValue, out ieVer))
	            {
		            // The highest major version among the four values wins.
		            maxVer = Math.Max(maxVer, ieVer);
	            }
            }
            return maxVer;
        }
    }
}
