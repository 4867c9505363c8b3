/*
 * Backs the startup backstage page. It relays page clicks to subscribers through Raise methods and
 * builds a license summary from the keys in the shared configuration. It judges whether the
 * running executable is current by comparing its link time with a date stored in the check-update
 * file, and it downloads and launches a newer package. License and update results are computed on
 * the first call and cached in fields, so later calls reuse them. Download and install both pass
 * the admin-password check first; install then continues asynchronously in WebClient event
 * handlers, which hide the wait form and start the installer.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Common.Extensions;
using Solmeren.WindowsForms.Splash;
using CommonShared.Extensions;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;
using Legislator.Security.Controllers;
using Legislator.Security.Models;

namespace Legislator.BackstageViewControls.Controllers
{
    public class StartupControllerSingleton : LegislatorContentControlControllerBase, IStartupControllerSingleton
    {
        /// <summary>
        /// Last percentage pushed to the wait form, kept so that repeated progress events with the
        /// same value do not update it again.
        /// </summary>
        private int currentProgress;
        /// <summary>
        /// Date read from the check-update file; stays DateTime.MinValue until LegislatorIsUpToDate
        /// reads the file successfully.
        /// </summary>
        private DateTime latestVersionDate = DateTime.MinValue;
        /// <summary>
        /// Link time of the running executable, set in the same step as latestVersionDate.
        /// </summary>
        private DateTime exeDate = DateTime.MinValue;
        /// <summary>
        /// Null until LegislatorIsUpToDate first runs; after that it holds the cached answer for
        /// the lifetime of this instance.
        /// </summary>
        private bool? legislatorIsUpToDate;
        /// <summary>
        /// Package address used both for the browser download and for the in-app download.
        /// </summary>
        private const string LEGISLATOR_ZIP_URL = "https://downloads.example/download/legislator/legislator.zip";
        /// <summary>
        /// Cached result of GetLicenseInfo; once set it is returned as is, so key changes made
        /// later are not reflected by this instance.
        /// </summary>
        private IStartupControllerLicenseInfo licenseInfo;

        /// <summary>
        /// The configuration controller is reached through the message box controller's log file
        /// controller, so all three share one configuration object.
        /// </summary>
        public StartupControllerSingleton(ILicenseKeyValidatorControllerSingleton validator, IMessageBoxControllerSingleton messageBoxController)
        {
            LicenseKeyValidatorController = validator;
            MessageBoxController = messageBoxController;
            ConfigFileController = messageBoxController.LogFileController.ConfigFileController;
        }

        /// <summary>
        /// Only meaningful after LegislatorIsUpToDate has read the check-update file.
        /// </summary>
        public DateTime LatestVersionDate
        {
            get { return latestVersionDate; }
        }

        public ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; private set; }
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        #region Events

        /// <summary>
        /// Occurs when new empty file item was clicked.
        /// </summary>
        public event EventHandler NewEmptyItemClick;

        /// <summary>
        /// Occurs when browse item was clicked.
        /// </summary>
        public event EventHandler BrowseItemClick;

        /// <summary>
        /// Occurs when sollalor view item was clicked.
        /// </summary>
        public event EventHandler SollalorItemClick;

        /// <summary>
        /// Occurs when belteto view item was clicked.
        /// </summary>
        public event EventHandler BeltetoItemClick;

        /// <summary>
        /// Occurs when minero view item was clicked.
        /// </summary>
        public event EventHandler MineroItemClick;

        /// <summary>
        /// Opens Activation Options Tab
        /// </summary>
        public event EventHandler OpenActivationOptionsTab;

        /// <summary>
        /// Opens Institution Options Tab
        /// </summary>
        public event EventHandler OpenInstitutionOptionsTab;
        #endregion

        /// <summary>
        /// Each Raise method forwards to its event only when at least one handler is attached, so
        /// raising with no subscribers does nothing instead of throwing.
        /// </summary>
        public void RaiseBeltetoItemClick(object sender, EventArgs e)
        {
            if (BeltetoItemClick.IsNotNull())
            {
                BeltetoItemClick(sender, e);
            }
        }

        public void RaiseNewEmptyItemClick(object sender, EventArgs e)
        {
            if (NewEmptyItemClick.IsNotNull())
            {
                NewEmptyItemClick(sender, e);
            }
        }

        public void RaiseBrowseItemClick(object sender, EventArgs e)
        {
            if (BrowseItemClick.IsNotNull())
            {
                BrowseItemClick(sender, e);
            }
        }

        public void RaiseSollalorItemClick(object sender, EventArgs e)
        {
            if (SollalorItemClick.IsNotNull())
            {
                SollalorItemClick(sender, e);
            }
        }

        public void RaiseMineroItemClick(object sender, EventArgs e)
        {
            if (MineroItemClick.IsNotNull())
            {
                MineroItemClick(sender, e);
            }
        }

        public void RaiseOpenActivationOptionsTab(object sender, EventArgs e)
        {
            if (OpenActivationOptionsTab.IsNotNull())
            {
                OpenActivationOptionsTab(sender, e);
            }
        }

        public void RaiseOpenInstitutionOptionsTab(object sender, EventArgs e)
        {
            if (OpenInstitutionOptionsTab.IsNotNull())
            {
                OpenInstitutionOptionsTab(sender, e);
            }
        }

        /// <summary>
        /// Builds the license text once. The standard key decides Active and the free-version flag,
        /// then the premium, magic and process keys may each append a note. Besides returning text,
        /// it writes the detected type and the validity flags back into the configuration model.
        /// </summary>
        public IStartupControllerLicenseInfo GetLicenseInfo()
        {
            if (licenseInfo.IsNotNull())
            {
                return licenseInfo;
            }
            // Example for an indefinite, expired, non-Standard key for 5 users: type description,
            // the indefinite-key note, the no-support note, the updates-until date and the count
            // 5, then a new line and any extra key notes.
            string info = string.Empty;
            bool active = false;
            try
            {
                // An empty standard key leaves active false and yields the freeware text.
                if (ConfigFileController.ConfigFile.StandardKey.Key.IsNotNullOrEmpty())
                {
                    LicenseType type = LicenseKeyValidatorController.GetLicenseType(ConfigFileController.ConfigFile.StandardKey.Key);
                    // Only these four types count as a standard key; any other type gets the
                    // wrong-type message and is not validated, so active stays false.
                    if (type == LicenseType.OnePerKey || type == LicenseType.Standard || type == LicenseType.Professional || type == LicenseType.Window)
                    {
                        ConfigFileController.ConfigFile.StandardKey.LicenseType = (int)type;
                        // Validation is tied to the tax id of the default institution.
                        active = LicenseKeyValidatorController.IsValid(ConfigFileController.ConfigFile.StandardKey.Key, ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, type);
                        ConfigFileController.ConfigFile.StandardKey.IsValid = active;

                        // KeyInfo is read right after the matching IsValid call and before the
                        // next key is checked.
                        LicenseKeyInfo keyInfo = LicenseKeyValidatorController.KeyInfo;
                        if (keyInfo.IsNotNull())
                        {
                            info += keyInfo.Type.GetDescription() + ". ";
                            if (keyInfo.IndefiniteKey)
                            {
                                info += "Klucz bezterminowy. ";
                            }
                            // The no-support note appears only for keys that are both indefinite
                            // and expired.
                            if (keyInfo.ExpiredKey && keyInfo.IndefiniteKey)
                            {
                                info += "Brak wsparcia technicznego. ";
                            }
                            // Indefinite keys show the date until which updates are covered; other
                            // keys show their expiry date.
                            info += (keyInfo.IndefiniteKey ? "Aktualizacje do dnia: " : "Data ważności do: ") + keyInfo.ExpirationDate.GetDateName() + " ";
                            // Standard licenses print an unlimited count; every other type prints
                            // its user limit.
                            info += "Ilość licencji: " + (keyInfo.Type == LicenseType.Standard ? "Nieograniczona" : keyInfo.UserLimit.ToString()) + ". ";
                        }
                    }
                    else
                    {
                        info += "Klucz do wersji Standard jest niewłasciwego typu!";
                    }
                }
                else
                {
                    info += "Przeglądarka Aktów Prawnych, Wersja nieodpłatna 'Freeware' do użytku w celach komecyjnych. ";
                }
                // Free mode is derived from the stored standard key's Valid() result after the
                // checks above, not from the local active flag.
                ConfigFileController.ConfigFile.Register.IsFreeVersion = !ConfigFileController.ConfigFile.StandardKey.Valid();
                info += Environment.NewLine;

                // The premium, magic and process keys each sit in their own try block, so a
                // failure while checking one marks only that key invalid and the remaining checks
                // still run.
                try
                {
                    if (ConfigFileController.ConfigFile.PremiumKey.Key.IsNotNullOrEmpty())
                    {
                        ConfigFileController.ConfigFile.PremiumKey.IsValid = LicenseKeyValidatorController.IsValid(ConfigFileController.ConfigFile.PremiumKey.Key, ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, LicenseType.Premium);
                        LicenseKeyInfo keyInfo = LicenseKeyValidatorController.KeyInfo;
                        // Text is added only when the key info is present and marked valid; the
                        // stored IsValid flag comes from the IsValid call itself.
                        if (keyInfo.IsNotNull() && keyInfo.IsValid)
                        {
                            info += "Wersja Premium ważna do " + keyInfo.ExpirationDate.GetDateName() + " ";
                        }
                    }
                    else
                    {
                        // An empty key is stored as invalid rather than left with an earlier
                        // value.
                        ConfigFileController.ConfigFile.PremiumKey.IsValid = false;
                    }
                }
                catch
                {
                    ConfigFileController.ConfigFile.PremiumKey.IsValid = false;
                }

                try
                {
                    if (ConfigFileController.ConfigFile.MagicKey.Key.IsNotNullOrEmpty())
                    {
                        ConfigFileController.ConfigFile.MagicKey.IsValid = LicenseKeyValidatorController.IsValid(ConfigFileController.ConfigFile.MagicKey.Key, ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, LicenseType.Magic);
                        LicenseKeyInfo keyInfo = LicenseKeyValidatorController.KeyInfo;
                        if (keyInfo.IsNotNull() && keyInfo.IsValid)
                        {
                            info += "Legislator Magic ważny do " + keyInfo.ExpirationDate.GetDateName() + " ";
                        }
                    }
                    else
                    {
                        ConfigFileController.ConfigFile.MagicKey.IsValid = false;
                    }
                }
                catch
                {
                    ConfigFileController.ConfigFile.MagicKey.IsValid = false;
                }

                try
                {
                    if (ConfigFileController.ConfigFile.ProcessKey.Key.IsNotNullOrEmpty())
                    {
                        ConfigFileController.ConfigFile.ProcessKey.IsValid = LicenseKeyValidatorController.IsValid(ConfigFileController.ConfigFile.ProcessKey.Key, ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, LicenseType.Process);
                        LicenseKeyInfo keyInfo = LicenseKeyValidatorController.KeyInfo;
                        if (keyInfo.IsNotNull() && keyInfo.IsValid)
                        {
                            info += "Wersja Proces ważna do " + keyInfo.ExpirationDate.GetDateName() + " ";
                        }
                    }
                    else
                    {
                        ConfigFileController.ConfigFile.ProcessKey.IsValid = false;
                    }
                }
                catch
                {
                    ConfigFileController.ConfigFile.ProcessKey.IsValid = false;
                }
            }
            catch
            {
                // ignored
            }
            // Any other failure is swallowed by the outer catch, so the cached result holds
            // whatever text was gathered before it.
            licenseInfo = new StartupControllerLicenseInfo { Text = info, Active = active };
            return licenseInfo;
        }

        /// <summary>
        /// Joins the assembly metadata into one line and appends the build date.
        /// </summary>
        public string GetAssemblyInfo()
        {
            var info = new CommonShared.AssemblyInformation();
            string result = string.Empty;
            result += info.Copyright + " " + info.Trademark +
                      ", " + info.Title + " v." + info.Version +
                      " " + info.DevInfo + " " + info.InformationalVersion;
            result += " Kompliacja z " + info.GetBuildDate().GetDateName();
            return result;
        }

        /// <summary>
        /// Reads the check-update file in the default directory once and caches the answer. A
        /// missing file gives false. If the file's date is later than the executable's link time
        /// the result is false; an equal or earlier date gives true.
        /// </summary>
        public bool LegislatorIsUpToDate()
        {
            if (!legislatorIsUpToDate.HasValue)
            {
                string checkupdateFileName = Path.Combine(ConfigFileController.DefaultDirectory, ConfigFileController.CheckUpdateFileName);
                if (checkupdateFileName.FileExists())
                {
                    XElement checkUpdateFile = null;
                    try
                    {
                        checkUpdateFile = XElement.Load(checkupdateFileName);
                        // The root element must carry a latestversiondate attribute that converts
                        // to a date; otherwise the catch below applies.
                        latestVersionDate = CommonSharedXAttributeExtensions.Value(checkUpdateFile.Attribute("latestversiondate")).ToDateTime();
                        exeDate = RetrieveLinkerTimestamp();
                        legislatorIsUpToDate = exeDate >= latestVersionDate;
                    }
                    catch
                    {
                        // Any failure while loading or comparing gives false and deletes the file,
                        // so a later read finds no file instead of the same failing one.
                        legislatorIsUpToDate = false;
                        checkupdateFileName.FileDelete();
                    }
                }
                else
                {
                    legislatorIsUpToDate = false;
                }
            }
            return legislatorIsUpToDate.Value;
        }

        /// <summary>
        /// Opens the package address through explorer.exe after the password check.
        /// </summary>
        public void DownloadLegislator()
        {
            if (CheckPassword())
            {
                Process.Start("explorer.exe", LEGISLATOR_ZIP_URL);
            }
        }

        /// <summary>
        /// Starts an asynchronous download into legislator.zip in the default directory; the work
        /// continues in the two handlers attached here. The wait form shown before the download is
        /// hidden only in the completion handler.
        /// </summary>
        public void InstallLatestVersion()
        {
            if (CheckPassword())
            {
                string updateLegislatorPath = Path.Combine(ConfigFileController.DefaultDirectory, "legislator.zip");
                using (WebClient webClient = new WebClient())
                {
                    // Uses the proxy set in the configuration.
                    webClient.Proxy = ConfigFileController.ConfigFile.Proxy.GetProxy();
                    webClient.DownloadProgressChanged += client_DownloadProgressChanged;
                    webClient.DownloadFileCompleted += client_DownloadFileCompleted;
                    WaitForm.Show("Pobieranie najnowszej wersji");
                    webClient.DownloadFileAsync(new Uri(LEGISLATOR_ZIP_URL), updateLegislatorPath);
                }
            }
        }

        /// <summary>
        /// Runs when the download ends; the path must match the one built in InstallLatestVersion.
        /// On cancel or error the partial file is deleted and a warning is shown. On success with a
        /// non-empty file, the installer is started with the quoted package path and then the main
        /// form is closed.
        /// </summary>
        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            WaitForm.SetProgress(0);
            WaitForm.Hide();
            string updateLegislatorPath = Path.Combine(ConfigFileController.DefaultDirectory, "legislator.zip");
            if (e.Cancelled || e.Error.IsNotNull())
            {
                updateLegislatorPath.FileDelete();
                MessageBoxController.ShowWarning("Nie udało się pobrać najnowszej wersji programu.");
                return;
            }
            // A missing or empty downloaded file falls through with neither an install nor a
            // warning.
            if (e.Error == null && !e.Cancelled && updateLegislatorPath.FileExistsAndIsNotEmpty())
            {
                string startFileName = ConfigFileController.GetGlobalInstallerPath();
                if (startFileName.FileExists())
                {
                    // The package path is wrapped in quotes so that a directory containing spaces
                    // reaches the installer as one argument.
                    var startInfo = new ProcessStartInfo
                    {
                        FileName = startFileName,
                        Arguments = "\"" + updateLegislatorPath + "\""
                    };
                    Process.Start(startInfo);
                    try
                    {
                        // The main form is closed only after the installer process has started;
                        // any failure while closing is ignored.
                        this.MainForm().Close();
                    }
                    catch
                    {
                        // ignored
                    }
                }
                else
                {
                    // Thrown from the download completion handler when no installer exists at the
                    // configured path.
                    throw new Exception("Nie mozna zainstalować nowej wersji programu ponieważ, nie znaleziono programu Legislator.exe");
                }
            }
        }

        /// <summary>
        /// Example: events reporting 10, 10, 11 update the wait form twice, once for 10 and once
        /// for 11.
        /// </summary>
        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (currentProgress != e.ProgressPercentage)
            {
                currentProgress = e.ProgressPercentage;
                WaitForm.SetProgress(e.ProgressPercentage);
            }
        }

        /// <summary>
        /// Returns true when no admin password is set. Otherwise it prompts for the password.
        /// Cancelling the prompt returns false, and typing a different value shows a warning and
        /// returns false. The comparison is exact and case-sensitive.
        /// </summary>
        private bool CheckPassword()
        {
            string adminPassword = ConfigFileController.ConfigFile.Administrative.AdminPassword.Value;
            if (adminPassword.IsNotNullOrEmpty())
            {
                string passwordValue = string.Empty;
                if (MessageBoxController.InputBox("Wprowadź hasło", "Wprowadź hasło zabezpieczenia opcji programu", ref passwordValue, true) == DialogResult.OK)
                {
                    if (!passwordValue.Equals(adminPassword))
                    {
                        MessageBoxController.ShowWarning("Wpisane hasło nie jest poprawne!");
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the link time stamped in the running executable's PE header. Offset 60 of the file
        /// holds the position of the PE header, and the time stamp sits 8 bytes into that header as
        /// seconds since 1970 UTC. Only the first 2048 bytes are read, so the header must start
        /// within them.
        /// </summary>
        private DateTime RetrieveLinkerTimestamp()
        {
            string filePath = Assembly.GetEntryAssembly().Location;
            const int peHeaderOffset = 60;
            const int linkerTimestampOffset = 8;
            var b = new byte[2048];
            Stream s = null;
            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s.IsNotNull())
                {
                    s.Close();
                }
            }
            int i = BitConverter.ToInt32(b, peHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + linkerTimestampOffset);
            var dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Shifts the UTC time by the whole hours of the current local offset; for an offset of
            // +2:00 this adds 2 hours, and the minutes of an offset are not added.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }
    }

    /// <summary>
    /// Plain holder for the text and the active flag returned by GetLicenseInfo.
    /// </summary>
    internal class StartupControllerLicenseInfo : IStartupControllerLicenseInfo
    {
        public string Text { get; set; }
        public bool Active { get; set; }
    }
}
