/*
 * Borderless startup form that hosts an UpdateProgressPanel and runs the whole update once, on its
 * first activation. It may first wait for open documents. It then installs a forced package, or
 * fetches update info and compares its build date with the executable's date. A newer build is
 * downloaded whole; otherwise the build's patches are walked one at a time in date order. Each
 * download finishes in UpdatePackageDownloader_DownloadFileCompleted, which installs the file and
 * starts the next patch through downloader.PatchIndex. Closing stays blocked until BeforeClose
 * sets allowClose, and progress handlers call Application.DoEvents so the panel repaints while
 * work runs on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.IO;
using Legislator.Updater.Controls;
using System.Diagnostics;
using Legislator.Updater.Common;
using Legislator.Updater.Properties;
using System.Reflection;

namespace Legislator.Updater.Forms
{
    internal partial class MainForm : Form
    {
        #region Fields(8)

        /// <summary>
        /// Activated fires each time the form regains focus, so this flag makes UpdateApp do its
        /// work once; it is not reset here.
        /// </summary>
        bool isLoading;
        /// <summary>
        /// Read by MainForm_FormClosing; only BeforeClose sets it.
        /// </summary>
        bool allowClose;
        /// <summary>
        /// Last percentage shown, so repeated events with the same percentage skip the repaint.
        /// </summary>
        int currentDownloadProgress;
        /// <summary>
        /// Last UserState text from the installer, so the panel changes only when a new file is
        /// reported.
        /// </summary>
        private String currentInstalProgress = "";
        /// <summary>
        /// Command-line arguments; the first may be "-gov" or a path to an existing file.
        /// </summary>
        string[] arguments;

        /// <summary>
        /// Created in UpdateApp only after update info was downloaded; BeforeInstallPatches,
        /// InstallPatch and the completion handler all dereference it.
        /// </summary>
        UpdatePackageDownloader downloader;
        UpdateInfoDownloader updateInfoDownloader;

        LegislatorConfigurationReaderController configurationReaderController;

        #endregion Fields

        #region Properties(2)

        public Controls.UpdateProgressPanel Panel { get; private set; }

        /// <summary>
        /// Path of a package installed directly without a date check; used only when that file
        /// exists.
        /// </summary>
        public string ForcePackage { get; set; }

        #endregion Properties

        #region Constructors(2)

        private MainForm()
        {
            this.InitializeComponent();
            this.Text = Application.ProductName;
            this.Icon = Resources.velvenex;

            this.Panel = new UpdateProgressPanel();
            this.Panel.Dock = DockStyle.Fill;
            // Setting DialogResult starts a close, which MainForm_FormClosing cancels until
            // BeforeClose has set allowClose.
            this.Panel.OnCloseButtonClick += (sender, e) => this.DialogResult = e;
            this.Controls.Add(this.Panel);
            // Enter presses the panel's close button.
            this.AcceptButton = this.Panel.CloseButton;

            configurationReaderController = new LegislatorConfigurationReaderController();

        }

        public MainForm(string[] args)
            : this()
        {
            this.arguments = args;
            // The update starts on activation rather than in the constructor, so the form is shown
            // before the work begins.
            this.Activated += this.MainForm_Activated;
        }

        #endregion Constructors

        #region Delegates and Events(5)

        // Events(5)

        private void MainForm_Activated(object sender, EventArgs e)
        {
            UpdateApp();
        }

        void UpdateInstaller_InstallProgress(object sender, ProgressChangedEventArgs e)
        {
            // UserState is taken as a file path, and the panel shows its file name once per file.
            if (currentInstalProgress != e.UserState.ToString())
            {
                currentInstalProgress = e.UserState.ToString();

                Panel.ProgressText = "Rozpakowanie pliku " + Path.GetFileName(e.UserState.ToString());
                Panel.ProgressPercentagleValue = e.ProgressPercentage;
                // Installation runs on the UI thread, so pumping messages here lets the panel
                // repaint.
                Application.DoEvents();
            }
        }

        void UpdatePackageDownloader_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (currentDownloadProgress != e.ProgressPercentage)
            {
                currentDownloadProgress = e.ProgressPercentage;

                string progressPosStr = "Pobieranie najnowszej wersji... ";
                // Non-blank UserState text replaces the default prefix, giving e.g. "<UserState>
                // 40%".
                if (e.UserState != null && !String.IsNullOrWhiteSpace(e.UserState.ToString()))
                    progressPosStr = e.UserState.ToString() + " ";

                Panel.ProgressText = progressPosStr + e.ProgressPercentage.ToString() + "%";
                Panel.ProgressPercentagleValue = e.ProgressPercentage;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Handles both kinds of download: a full build when downloader.UpdateInfo is set, or one
        /// patch when downloader.PatchInfo is set.
        /// </summary>
        void UpdatePackageDownloader_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The downloader has shown the error; the update stops and the editor is started.
            if (e.Error != null || e.Cancelled)
            {
                this.BeforeClose(true, DialogResult.OK);
                return;
            }

            if (this.downloader.UpdateInfo != null)
            {
                try
                {
                    if (this.downloader.FileName.FileExistsAndIsNotEmpty())
                    {
                        string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                        // The directory of this executable is passed to Panel.ClearDirectory
                        // before the build is installed into it.
                        Panel.ClearDirectory(dir);

                        // A null patch argument installs the full build.
                        UpdateInstaller.Install(this.downloader.FileName, this.downloader.UpdateInfo, null);

                        if (this.downloader.UpdateInfo.Patches.Count() > 0)
                        {
                            // Null means carry on with the patches; true means carry on after
                            // removing the saved update info; false means stop, because
                            // BeforeInstallPatches already showed a message and allowed closing.
                            var result = BeforeInstallPatches(this.downloader.UpdateInfo, this.downloader.ExeDate);

                            if (result != null)
                            {
                                if (result.Value)
                                    this.updateInfoDownloader.RemoveUpdateInfo();
                                else
                                    return;
                            }

                            // Starts the patch chain at the oldest patch; false means every patch
                            // is already logged and no download began.
                            bool ip = this.InstallPatch(0);

                            if (!ip)
                                this.BeforeClose(true, DialogResult.OK);

                        }
                        else
                        {
                            this.BeforeClose(true, DialogResult.OK);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowException(new Exception("Nie można zainstalować wersji " + this.downloader.UpdateInfo.Number + "! " + ex.Message));
                }
            }
            else if(this.downloader.PatchInfo != null)
            {
                try 
                { 
                    if (this.downloader.FileName.FileExistsAndIsNotEmpty())
                        UpdateInstaller.Install(this.downloader.FileName, this.downloader.BuildInfo, this.downloader.PatchInfo);

                    // Chains to the next patch until the last index: with 3 patches, indices 0 and
                    // 1 start the next download and index 2 closes the form.
                    if (this.downloader.PatchIndex < this.downloader.BuildInfo.Patches.Count() - 1)
                    {
                        this.downloader.PatchIndex++;
                        this.InstallPatch(this.downloader.PatchIndex);
                    }
                    else if (this.downloader.PatchIndex == this.downloader.BuildInfo.Patches.Count() - 1)
                    {
                        this.BeforeClose(true, DialogResult.OK);
                    }
                }
                catch (Exception ex)
                {
                    Program.ShowException(new Exception("Nie można zainstalować aktualizacji " + this.downloader.PatchInfo.Number + "! " + ex.Message));
                }
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close, including one triggered by DialogResult, is cancelled until allowClose
            // is set.
            if (!allowClose)
            {
                e.Cancel = true;
            }
        }

        #endregion Delegates and Events

        #region Methods(6)

        // Private Methods(6) 

        private void UpdateApp()
        {
            if (!isLoading)
            {
                isLoading = true;
                Application.DoEvents();

                // With "-gov", the loop pumps messages until OpenedDocumentsController reports no
                // open documents.
                if (arguments != null && arguments.Length > 0)
                {
                    if (arguments[0].Trim().Equals("-gov"))
                    {
                        using (var view = new OpenedDocumentsController())
                        {
                            Panel.ProgressText = "Oczekiwanie na zamknięcie programów...";
                            do
                            {
                                Application.DoEvents();
                            } while (view.HasOpenedDocuments());
                        }
                    }
                }

                // When the first argument names an existing file, no update is attempted and the
                // form closes with OK.
                if (arguments != null && arguments.Length > 0 && arguments[0].FileExists())
                {
                    BeforeClose(true, DialogResult.OK);
                }
                else
                {
                    this.updateInfoDownloader = new UpdateInfoDownloader();

                    // Forced package: it is installed without info, then each patch of the
                    // downloaded info is recorded in the installer log via
                    // UpdateInstaller.SaveLog; the form closes with OK whatever Install returned.
                    if (this.ForcePackage.IsNotNullOrEmpty() && this.ForcePackage.FileExists())
                    {
                        UpdateInstaller.InstallProgress += this.UpdateInstaller_InstallProgress;
                        UpdateInstaller.MustDirCopy += UpdateInstaller_MustDirCopy;

                        if (UpdateInstaller.Install(this.ForcePackage, null, null))
                        {
                            UpdateInfo info = this.updateInfoDownloader.Download();

                            if (info != null)
                            {
                                UpdateInstallerLogFile log = new UpdateInstallerLogFile();
                                UpdateInstallerLog row = log.Versions.Where(x => x.Number == info.Number).FirstOrDefault();

                                foreach (UpdateInfoBuildPatch patch in info.Patches)
                                {
                                    UpdateInstaller.SaveLog(row, patch, log);
                                }
                            }
                        }

                        BeforeClose(true, DialogResult.OK);
                    }
                    else
                    {
                        UpdateInfo info = this.updateInfoDownloader.Download();

                        if (info != null)
                        {
                            UpdateInstallerLogFile log = new UpdateInstallerLogFile();

                            // Build date of the installed UI executable, compared with the
                            // published build date below.
                            var exeDate = UpdateInstaller.GetExeDateByFileName("VELVENEX.UI.exe");

                            this.downloader = new UpdatePackageDownloader();
                            this.downloader.ExeDate = exeDate;
                            this.downloader.BuildInfo = info;
                            // Log entry for this build number, or null if the build was never
                            // logged; InstallPatch skips already-logged patches only when this is
                            // set.
                            this.downloader.VersionInfo = log.Versions.Where(x => x.Number == info.Number).FirstOrDefault();
                            this.downloader.DownloadFileCompleted += this.UpdatePackageDownloader_DownloadFileCompleted;
                            this.downloader.DownloadProgressChanged += this.UpdatePackageDownloader_DownloadProgressChanged;
                            UpdateInstaller.InstallProgress += this.UpdateInstaller_InstallProgress;
                            UpdateInstaller.MustDirCopy += UpdateInstaller_MustDirCopy;

                            // A newer build date means a full download; otherwise the build is
                            // current and only its patches are considered.
                            if (info.Date > exeDate)
                            {
                                this.updateInfoDownloader.SaveUpdateInfo(info, false);

                                // Asks the key verifier whether the licence covers a package of
                                // this date.
                                var resInd = GetIndefiniteKeyInfo(info.Date);

                                if (resInd == ProgramResult.UpdateIsNotRecommended)
                                {
                                    this.Panel.ShowMessage("Aktualizacja programu Legislator nr " + info.Number + " nie jest zalecana ponieważ klucz licencyjny nie zawiera wsparcia dla nowej wersji!", info.Number, false);
                                    // DialogResult.None leaves the form open showing the message
                                    // until the user presses the close button.
                                    BeforeClose(true, DialogResult.None);
                                    return;
                                }

                                if (configurationReaderController.IsDisableAutoUpdate())
                                {
                                    this.Panel.ShowMessage("Nowa wersja programu Legislator nr " + info.Number + " jest gotowa do pobrania! Administrator wyłączył automatyczną aktualizację programu Legislator. Skontaktuj się z administratorem w celu zainstalowania tej aktualizacji.", info.Number, true);
                                    BeforeClose(true, DialogResult.None);
                                    return;
                                }

                                if (NetworkShare.IsRunFromNetworkShare())
                                {
                                    this.Panel.ShowMessage("Nowa wersja programu Legislator nr " + info.Number + " jest gotowa do pobrania! W wersji sieciowej automatyczne aktualizacje nie są wykonywane. Skontaktuj się z administratorem w celu zainstalowania tej aktualizacji.", info.Number, true);
                                    BeforeClose(true, DialogResult.None);
                                    return;
                                }

                                using (var view = new OpenedDocumentsController())
                                {
                                    if (view.IsLegislatorStarted())
                                    {
                                        // A running Legislator program stops the update here
                                        // without downloading and without calling BeforeClose.
                                        return;
                                    }
                                }

                                // Asynchronous; UpdatePackageDownloader_DownloadFileCompleted
                                // continues the work.
                                this.downloader.Download(info);
                            }
                            else
                             {
                                     var result = BeforeInstallPatches(info, exeDate);

                                     if (result != null)
                                     {
                                         if (result.Value)
                                             this.updateInfoDownloader.RemoveUpdateInfo();
                                         else
                                             return;
                                     }

                                     // False from InstallPatch means every patch is already
                                     // logged, so nothing is downloading and the form can close at
                                     // once; so does a build without patches.
                                     bool ip = info.Patches.Count() > 0 && this.InstallPatch(0);

                                     if (!ip)
                                         this.BeforeClose(true, DialogResult.OK);
                            }
                        }
                        else
                        {
                            this.BeforeClose(true, DialogResult.OK);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The only place that sets allowClose. With a result other than None, assigning
        /// DialogResult closes the form at once; with None the form stays open for the user.
        /// </summary>
        private void BeforeClose(bool removeUpdateProcessFile = false, DialogResult result = DialogResult.None)
        {
            if (removeUpdateProcessFile)
            {
                using (UpdateProcessedFile updateProcessedFile = new UpdateProcessedFile())
                {
                    updateProcessedFile.EndUpdateProcess();
                }
            }

            allowClose = true;

            if (result != DialogResult.None)
                this.DialogResult = result;
        }

        void UpdateInstaller_MustDirCopy(object sender, DirCopyInfoEventArgs e)
        {
            Application.DoEvents();
            Panel.CopyDir(e.SourceDir, e.TargetDir);
        }

        /// <summary>
        /// Returns null when there are no patches, or when auto-update is allowed and Legislator is
        /// not running. Returns false when updates are blocked by the administrator or a network
        /// share and a patch is not yet logged; a message is then shown and closing allowed.
        /// Returns true when updates are blocked but every patch is logged (closing with OK), or
        /// when Legislator is running.
        /// </summary>
        private bool? BeforeInstallPatches(UpdateInfo updateInfo, DateTime exeDate)
        {
            if (updateInfo.Patches.Count() > 0)
            {
                var ordered = updateInfo.Patches.OrderBy(x => x.Date);
                UpdateInstallerLogFile log = new UpdateInstallerLogFile();
                var version = log.Versions.Where(x => x.Number == updateInfo.Number).FirstOrDefault();

                // Writes through downloader, so it must already exist.
                downloader.BuildInfo = updateInfo;

                bool disabledAutoUpdate = configurationReaderController.IsDisableAutoUpdate();
                bool networkShare = NetworkShare.IsRunFromNetworkShare();

                if (disabledAutoUpdate || networkShare)
                {
                    string msg = String.Empty;

                    if (version != null)
                    {
                        foreach (var patch in ordered)
                        {
                            // Label such as "5.2.SP3" for version "5.2" and patch "3".
                            string v = version.Number + ".SP" + patch.Number;

                            // A patch counts as installed when a logged child has the same URL;
                            // the first unlogged patch in date order triggers the message.
                            var p = version.Children.Where(x => x.Url.Equals(patch.Url)).FirstOrDefault();

                            if(p == null)
                            {
                                msg = "Aktualizacja programu Legislator v." + v + " jest gotowa do pobrania! Administrator wyłączył automatyczną autualizację programu Legislator. Skontaktuj się z administratorem w celu zainstalowania tej aktualizacji.";

                                if (networkShare)
                                    msg = "Aktualizacja programu Legislator v." + v + " jest gotowa do pobrania! W wersji sieciowej automatyczne aktualizacje nie są wykonywane. Skontaktuj się z administratorem w celu zainstalowania tej aktualizacji.";

                                this.Panel.ShowMessage(msg, v, false);
                                this.BeforeClose(true, DialogResult.None);
                                return false;
                            }
                        }

                        this.BeforeClose(true, DialogResult.OK);
                        return true;
                    }

                    // Without a log entry the label is just the first patch's number, taken in
                    // list order rather than date order.
                    string vs = updateInfo.Patches.First().Number;

                    if (version != null)
                        vs = version.Number + ".SP" + vs;

                    msg = "Aktualizacja programu Legislator v." + vs + " jest gotowa do pobrania! Administrator wyłączył automatyczną autualizację programu Legislator. Skontaktuj się z administratorem w celu zainstalowania tej aktualizacji.";

                    if (networkShare)
                        msg = "Aktualizacja programu Legislator v." + vs + " jest gotowa do pobrania! W wersji sieciowej automatyczne aktualizacje nie są wykonywane. Skontaktuj się z administratorem w celu zainstalowania tej aktualizacji.";

                    this.Panel.ShowMessage(msg, vs, false);
                    this.BeforeClose(true, DialogResult.None);
                    return false;
                }

                using (var view = new OpenedDocumentsController())
                {
                    if (view.IsLegislatorStarted())
                    {
                        return true;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sorts the patches by date on every call, the same order BeforeInstallPatches uses.
        /// Returns true when a download started or the licence refused the patch, and false when
        /// this and all later patches are already logged. Logged patches are matched here by
        /// Number, not by URL.
        /// </summary>
        private bool InstallPatch(int index)
        {
            var ordered = this.downloader.BuildInfo.Patches.OrderBy(x => x.Date).ToArray<UpdateInfoBuildPatch>();
            UpdateInfoBuildPatch patch = ordered[index];

            if (this.downloader.VersionInfo != null)
            {
                var result = GetIndefiniteKeyInfo(patch.Date);

                if (result == ProgramResult.UpdateIsNotRecommended)
                {
                    string v = this.downloader.VersionInfo.Number + ".SP" + patch.Number;
                    this.Panel.ShowMessage("Aktualizacja programu Legislator nr " + v + " nie jest zalecana ponieważ klucz licencyjny nie zawiera wsparcia dla nowej wersji!", this.downloader.UpdateInfo.Number, false);
                    BeforeClose(true, DialogResult.None);

                    // True stops the callers from also closing with OK, so the refusal message
                    // stays on screen.
                    return true;
                }

                var patchV = this.downloader.VersionInfo.Children.Where(x => x.Number == patch.Number).FirstOrDefault();

                if (patchV != null)
                {
                    // Advances downloader.PatchIndex and recurses with it, so the completion
                    // handler later resumes from the patch actually downloaded.
                    if (index < this.downloader.BuildInfo.Patches.Count() - 1)
                    {
                        this.downloader.PatchIndex++;
                        return InstallPatch(this.downloader.PatchIndex);
                    }

                    return false;
                }
            }

            // The patch info is saved before its download starts.
            this.updateInfoDownloader.SaveUpdateInfo(patch, true);

            this.downloader.Download(patch, index);

            return true;
        }


        /// <summary>
        /// Runs Legislator.IndefiniteKeyVerifier.exe from the application directory, passing the
        /// date as a current-culture short date. It blocks until the process exits and casts its
        /// exit code to ProgramResult. If the executable is missing it returns ProgramResult.None,
        /// which no caller treats as a refusal.
        /// </summary>
        private ProgramResult GetIndefiniteKeyInfo(DateTime updatePackageDate)
        {
            string verifier = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Legislator.IndefiniteKeyVerifier.exe");

            if (verifier.FileExists())
            {
                ProcessStartInfo psi = new ProcessStartInfo(verifier, updatePackageDate.ToShortDateString());
                psi.CreateNoWindow = true;
                // With shell execute, CreateNoWindow has no effect and the hidden window style is
                // what keeps the process out of sight.
                psi.UseShellExecute = true;
                psi.WindowStyle = ProcessWindowStyle.Hidden;

                Process p = Process.Start(psi);
                p.WaitForExit();

                return (ProgramResult)p.ExitCode;
            }

            return ProgramResult.None;
        }


        #endregion Methods
    }
}
