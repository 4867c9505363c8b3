/*
 * Configures and creates the embedded web browser. FixBrowserVersion writes
 * FEATURE_BROWSER_EMULATION values under HKEY_CURRENT_USER for the running executable. On Windows
 * 10 it writes the fixed value 11000; on other systems it derives the value from the Internet
 * Explorer version read from HKEY_LOCAL_MACHINE. The Fixed flag records whether both writes
 * succeeded, and once it is true, later calls skip the registry. CreateBrowser picks an Edge or
 * Internet Explorer wrapper from the editor settings in the shared configuration file.
 */
namespace Legislator.BackstageViewControls.Controllers
{
    using Legislator.Configuration.Controllers;
    using System;
    using System.IO;
    using System.Linq;

    public class FixWebBrowserControllerSingleton : IFixWebBrowserControllerSingleton
    {
        #region Public Constructors

        public FixWebBrowserControllerSingleton(IConfigFileControllerSingleton configFileController)
        {
            this.ConfigFileController = configFileController;
        }

        #endregion Public Constructors

        #region Public Properties

        public const string INTERNAL = "INTERNAL";
        public IConfigFileControllerSingleton ConfigFileController { get; }
        /// <summary>
        /// Becomes true only after a pass in which both registry writes succeed, and is never reset
        /// after that.
        /// </summary>
        public bool Fixed { get; private set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Any exception in this method, such as one from reading the entry assembly or the OS
        /// version, is swallowed and gives false.
        /// </summary>
        public bool FixBrowserVersion()
        {
            try
            {
                if (this.Fixed == false)
                {
                    // The name is taken without its extension because the per-name overload
                    // appends ".exe" and ".vshost.exe" itself.
                    string exeName = Path.GetFileNameWithoutExtension(System.Reflection.Assembly.GetEntryAssembly().Location);
                    if (Solmeren.Common.Utils.GetOSVersion() == Solmeren.Common.Enumerations.WindowsVersion.Windows10)
                        return FixBrowserVersion(exeName, 11000);

                    return FixBrowserVersion(exeName);
                }
                return this.Fixed;
            }
            catch { }

            return false;
        }

        public IBrowser CreateBrowser(WebBrowserTag tag = null)
        {
            // When IsNull reports no tag, a new WebBrowserTag is made, so both browser
            // constructors get a tag object.
            if (tag.IsNull())
                tag = new WebBrowserTag();

            IBrowser br;
            // Edge is used only when the setting is true and EdgeBrowser.IsSupported is true. If
            // the Edge constructor throws, the Internet Explorer wrapper is built instead. When
            // the setting is off, the method returns the Internet Explorer wrapper directly.
            if (this.ConfigFileController.ConfigFile.EditorSettings.UseMicrosoftEdge == true)
            {
                if (EdgeBrowser.IsSupported == true)
                {
                    try
                    {
                        br = new EdgeBrowser(tag);
                    }
                    catch (Exception e)
                    {
                        br = new InternerExplorerBrowser(tag);
                    }
                }
                else
                {
                    br = new InternerExplorerBrowser(tag);
                }
            }
            else
            {
                return new InternerExplorerBrowser(tag);
            }
            return br;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Registry.SetValue creates the key path if it is missing and stores the int as a DWORD.
        /// Any failure, such as denied access, is caught and reported as false.
        /// </summary>
        private bool FixBrowserVersion(string root, string appName, int ieVer)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(root + @"\Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", appName, ieVer);
                return true;
            }
            catch (Exception ex)
            {

            }
            return false;
        }

        /// <summary>
        /// Fixed starts as true and is cleared by either failed write, so the result is true only
        /// when both succeed. The second write is attempted even when the first one fails.
        /// </summary>
        private bool FixBrowserVersion(string appName, int ieVer)
        {
            this.Fixed = true;
            if (FixBrowserVersion("HKEY_CURRENT_USER", appName + ".exe", ieVer) == false)
                this.Fixed = false;
            if (FixBrowserVersion("HKEY_CURRENT_USER", appName + ".vshost.exe", ieVer) == false)
                this.Fixed = false;

            return this.Fixed;
        }

        private bool FixBrowserVersion(string appName)
        {
            return FixBrowserVersion(appName, GetEmbVersion());
        }

        /// <summary>
        /// Maps the major version to a value. For example, 11 gives 11*1000+1 = 11001 and 10 gives
        /// 10001. A version of 9 gives 9*1111 = 9999 and 8 gives 8888. Any value of 7 or less,
        /// including 0 when nothing could be read, gives 7000.
        /// </summary>
        private int GetEmbVersion()
        {
            int v = GetBrowserVersion();
            if (v > 9)
            {
                return v * 1000 + 1; // for ie10
            }
            else if (v > 7)
            {
                return v * 1111;    // ie8
            }
            return 7000;
        }

        /// <summary>
        /// Reads four version values and keeps the largest major number. For example, "11.0.9600"
        /// becomes "11" and "9.11.9600" becomes "9", so the result is 11. A missing value defaults
        /// to "0". Text that fails int.TryParse, such as text starting with '.', which is kept
        /// whole, is skipped, so the result stays 0 when nothing parses.
        /// </summary>
        private int GetBrowserVersion()
        {
            string regPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer";
            string[] strVals = new string[] { "svcVersion", "svcUpdateVersion", "Version", "W2kVersion" };

            int val2, res = 0;
            for (int i = 0; i < strVals.Length; i++)
            {
                string str = Convert.ToString(Microsoft.Win32.Registry.GetValue(regPath, strVals[i], "0"));
                if (str != null)
                {
                    int pos = str.IndexOf('.');
                    if (pos > 0)
                    {
                        str = str.Substring(0, pos);
                    }
                    if (int.TryParse(str, out val2))
                    {
                        res = Math.Max(res, val2);
                    }
                }
            }
            return res;
        }

        #endregion Private Methods
    }
}
