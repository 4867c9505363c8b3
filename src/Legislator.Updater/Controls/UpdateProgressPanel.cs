/*
 * User control that runs the file copy of an update and then shows its result. CopyDir first asks
 * the user to close Word and kills VELVENEX.UI processes. It can empty the target, removes old
 * DevExpress files, then copies every file and updates the bar and text as it goes.
 * Application.DoEvents keeps the window repainting during the loop. ShowMessage then swaps the
 * progress view for a message with an OK button and links. It can start a countdown whose end
 * raises OnCloseButtonClick with Cancel. Pressing the mouse on the panel drags the parent form.
 */
using Legislator.Updater.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Legislator.Updater.Controls
{
    public partial class UpdateProgressPanel : UserControl
    {
        #region Variables
        /// <summary>
        /// Filled on the first FontInstalled call and then shared by every instance for the life of
        /// the process.
        /// </summary>
        static InstalledFontCollection fontsCollection;
        static List<string> fonts;
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Sending a non-client left-button press with the caption hit-test code makes Windows move
        /// the window as if its title bar were dragged.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 161;
        public const int HT_CAPTION = 2;

        /// <summary>
        /// Seconds left in the auto-close countdown. Each timer tick lowers it by one, and the
        /// constructor writes it into the countdown label, replacing the designer text.
        /// </summary>
        private int TickCount = 20;

        /// <summary>
        /// Raised with OK from the OK button, and with Cancel from the close picture or when the
        /// countdown reaches zero.
        /// </summary>
        public event EventHandler<DialogResult> OnCloseButtonClick;
        #endregion

        #region Properties
        public Button CloseButton { get { return btnClose; } }
        public string ProgressText
        {
            get
            {
                return lblInfo.Text;
            }
            set
            {
                lblInfo.Text = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Clamps the value to 0..100, so 150 becomes 100 and -5 becomes 0. A value of 0 switches
        /// the bar to marquee (indeterminate) style, and any other value switches it to continuous.
        /// </summary>
        public int ProgressPercentagleValue
        {
            get
            {
                return progressBar.Value;
            }
            set
            {
                if (value > 100)
                {
                    progressBar.Value = 100;
                }
                else if (value < 0)
                {
                    progressBar.Value = 0;
                }
                else
                {
                    progressBar.Value = value;
                }
                this.Invalidate();
                if (progressBar.Value == 0)
                {
                    progressBar.Style = ProgressBarStyle.Marquee;
                }
                else
                {
                    progressBar.Style = ProgressBarStyle.Continuous;
                }
                this.Invalidate();
            }
        }
        public string Caption
        {
            get { return lblMainInfo.Text; }
            set
            {
                lblMainInfo.Text = value;
                this.Invalidate();
            }
        }


        #endregion

        #region Constructors
        public UpdateProgressPanel()
        {
            InitializeComponent();
            // Segoe fonts replace the designer fonts only if installed, and the main caption and
            // info label grow by one point.
            if (FontInstalled("Segoe UI Light"))
            {
                lblMainInfo.Font = new Font("Segoe UI Light", lblMainInfo.Font.Size + 1f);
            }
            if (FontInstalled("Segoe UI"))
            {
                lblInfo.Font = new Font("Segoe UI", lblInfo.Font.Size + 1f);
                labelCompany.Font = new Font("Segoe UI", labelCompany.Font.Size);
                lblUpdateInfoLink.Font = new Font("Segoe UI", labelCompany.Font.Size);
                lblVersionInfoLink.Font = new Font("Segoe UI", labelCompany.Font.Size);
                // lblInfo was enlarged just above, so the message text ends up two points larger
                // than lblInfo's original size.
                lblMessageText.Font = new Font("Segoe UI", lblInfo.Font.Size + 1f);
                btnClose.Font = new Font("Segoe UI", labelCompany.Font.Size);
                lblTickCount.Font = new Font("Segoe UI", lblTickCount.Font.Size);
            }
            this.lblTickCount.Text = string.Format("To okno zostanie zamknięte za {0} s", TickCount);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Compares trimmed names without regard to case. The first call enumerates the installed
        /// font families into the static cache.
        /// </summary>
        public static bool FontInstalled(string fontName)
        {
            if (fontsCollection == null)
            {
                fontsCollection = new System.Drawing.Text.InstalledFontCollection();
                var families = fontsCollection.Families;
                fonts = new List<string>();
                foreach (FontFamily item in families)
                {
                    fonts.Add(item.Name);
                }
            }
            return fonts.Where(x => x.ToLower().Trim() == fontName.ToLower().Trim()).Count() > 0;
        }

        public bool CopyDir(string sourceDir, string targetDir)
        {
            return CopyDir(sourceDir, targetDir, false);
        }

        /// <summary>
        /// Returns false only when the user cancels the Word prompt. If either directory is
        /// missing, it returns true without copying anything. A failure on one file shows a message
        /// box and the loop moves on to the next file.
        /// </summary>
        public bool CopyDir(string sourceDir, string targetDir, bool clearBeforeInstall)
        {
            if (Directory.Exists(sourceDir) && Directory.Exists(targetDir))
            {
                if (!CloseAllLegislatorAndWordInstances())
                {
                    return false;
                }
                if (clearBeforeInstall)
                {
                    ClearDirectory(targetDir);
                }

                // Runs before the copy, so old DevExpress files are gone before the new ones
                // arrive.
                ClearDevExpress(sourceDir, targetDir);
                int i = 0;
                var files = Directory.GetFiles(sourceDir, "*.*", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    i++;
                    // These four file names are never copied here and never deleted by
                    // ClearDirectory.
                    if (Path.GetFileName(file).ToLower() == "legislator.exe" ||
                        Path.GetFileName(file).ToLower() == "legislator.exe.config" ||
                        Path.GetFileName(file).ToLower() == "legislator.updater.copyist.exe" ||
                        Path.GetFileName(file).ToLower() == "installlog.xml")
                    {
                        continue;
                    }
                    try
                    {
                        // Builds the path relative to the source. With source C:\src and file
                        // C:\src\bin\a.dll, the prefix leaves \bin\a.dll, and dropping the leading
                        // separator gives bin\a.dll.
                        string pathToCopy = file.Remove(0, sourceDir.Length);
                        if (pathToCopy.StartsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            pathToCopy = pathToCopy.Substring(1);
                        }
                        // Integer division: the 3rd of 8 files gives 300 / 8 = 37. The counter
                        // also rises for skipped files, so the percentage counts every file found.
                        int progressPercentagleValue = Convert.ToInt32(i * 100 / files.Length);
                        this.ProgressPercentagleValue = progressPercentagleValue;
                        this.ProgressText = "Kopiowanie pliku " + pathToCopy + "...";
                        string destinationPath = System.IO.Path.Combine(targetDir, pathToCopy);
                        if (!Directory.Exists(System.IO.Path.GetDirectoryName(destinationPath)))
                        {
                            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destinationPath));
                        }
                        System.IO.File.Copy(file, destinationPath, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    // Lets the form repaint the new progress between files.
                    Application.DoEvents();
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the user cancels the Word prompt. Failures to read a process
        /// name or to kill a process are ignored.
        /// </summary>
        private bool CloseAllLegislatorAndWordInstances()
        {
            if (!CloseWordDocuments())
            {
                return false;
            }

            Process[] ProcessList = System.Diagnostics.Process.GetProcesses();
            foreach (Process p in ProcessList)
            {
                try
                {
                    // Matches any process whose name contains VELVENEX.UI, case-insensitively. Kill
                    // failures, such as access denied or a process that has already exited, are
                    // ignored.
                    if (p.ProcessName.ToUpper().Contains("VELVENEX.UI"))
                    {
                        p.Kill();
                    }
                }
                catch { }
            }
            return true;
        }

        private bool CloseWordDocuments()
        {
            Process[] ProcessList = System.Diagnostics.Process.GetProcesses();
            // Reading ProcessName throws InvalidOperationException for a process that has already
            // exited, so such a process is treated as not Word.
            var processList = ProcessList.Where(x => { try { return x.ProcessName.ToUpper().Contains("WINWORD"); } catch (InvalidOperationException) { return false; } });
            if (processList.Count() > 0)
            {
                // Clicking OK checks again through recursion, so the prompt repeats until no
                // WINWORD process is left or the user cancels.
                if (MessageBox.Show("Program Microsoft Word uniemożliwia zainstalowanie aktualizacji! Zamknij wszystkie otwarte dokumenty i kliknij przycisk OK.", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    return CloseWordDocuments();
                }
            }
            return true;
        }

        /// <summary>
        /// Searches only the top level of each directory. Target files are removed only if the
        /// source has at least one DevExpress match, and failed deletes are ignored.
        /// </summary>
        private void ClearDevExpress(string sourceDir, string targetDir)
        {
            string[] devExpressDllPaths = Directory.GetFiles(sourceDir, "*DevExpress*");
            if (devExpressDllPaths.Length > 0)
            {
                //Usuwanie wszystkich Dll-i DevExpress zeby uniknac konfliktu wersji
                string[] oldDevexpress = Directory.GetFiles(targetDir, "*DevExpress*");
                foreach (string file in oldDevexpress)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Deletes files in every subdirectory except the four protected names, and leaves the
        /// folders themselves in place. Every exception is swallowed, including one for a missing
        /// directory, and the bar and text show progress with the same percentage formula as
        /// CopyDir.
        /// </summary>
        public void ClearDirectory(string dir)
        {
            try
            {
                int i = 0;
                var files = Directory.GetFiles(dir, "*.*", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    i++;
                    if (Path.GetFileName(file).ToLower() == "legislator.exe" ||
                        Path.GetFileName(file).ToLower() == "legislator.exe.config" ||
                        Path.GetFileName(file).ToLower() == "legislator.updater.copyist.exe" ||
                        Path.GetFileName(file).ToLower() == "installlog.xml")
                    {
                        continue;
                    }
                    try
                    {
                        string pathToCopy = file.Remove(0, dir.Length);
                        if (pathToCopy.StartsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            pathToCopy = pathToCopy.Substring(1);
                        }
                        int progressPercentagleValue = Convert.ToInt32(i * 100 / files.Length);
                        this.ProgressPercentagleValue = progressPercentagleValue;
                        this.ProgressText = "Usuwanie pliku " + pathToCopy + "...";

                        File.Delete(file);
                    }
                    catch { }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Only the left button drags, and only while the control sits on a form. Releasing mouse
        /// capture first lets the caption message start the move.
        /// </summary>
        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && this.ParentForm != null)
            {
                IntPtr hWnd = this.ParentForm.Handle;
                ReleaseCapture();
                SendMessage(hWnd, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// With a 1000 ms interval, the ticks show 20, 19, and so on down to 0. The tick that finds
        /// 0 stops the timer and raises Cancel, about 21 seconds after start. The label turns
        /// yellow from 5 down.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (TickCount == 0)
            {
                this.timer.Stop();
                if (OnCloseButtonClick != null)
                {
                    this.OnCloseButtonClick(sender, DialogResult.Cancel);
                }
            }

            if (this.TickCount < 6 && this.lblTickCount.ForeColor != System.Drawing.Color.Yellow)
            {
                this.lblTickCount.ForeColor = System.Drawing.Color.Yellow;
            }
            if (!this.lblTickCount.Visible)
            {
                this.lblTickCount.Visible = true;
                Application.DoEvents();
            }
            this.lblTickCount.Text = string.Format("To okno zostanie zamknięte za {0} s", TickCount);
            TickCount--;
        }

        /// <summary>
        /// Switches from progress mode to result mode. The version is kept in the link's Tag for
        /// the click handler, and autoClose starts the countdown.
        /// </summary>
        public void ShowMessage(string messageText, string versionNumber, bool autoClose = false)
        {
            this.lblMessageText.Text = messageText;
            this.lblMessageText.Visible = true;
            this.btnClose.Visible = true;
            this.picClose.Visible = true;
            this.progressBar.Visible = false;
            this.lblInfo.Visible = false;
            this.lblVersionInfoLink.Text = "Wykaz zmian w wersji " + versionNumber;
            this.lblVersionInfoLink.Tag = versionNumber;
            this.lblVersionInfoLink.Visible = true;
            this.lblUpdateInfoLink.Visible = true;
            // Focus only succeeds on a control that can take focus, so the call is guarded.
            if (this.btnClose.CanFocus)
            {
                this.btnClose.Focus();
            }
            if (autoClose)
            {
                timer.Start();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.OnCloseButtonClick != null)
            {
                this.OnCloseButtonClick(sender, DialogResult.OK);
            }
        }

        /// <summary>
        /// Process.Start with a web address opens it through the shell in the default browser.
        /// </summary>
        private void lblUpdateInfoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://files.example/LegislatorUpdateInfo");
        }

        private void lblVersionInfoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Reads the version that ShowMessage stored in Tag and appends it to the page address.
            string versionNumber = (sender as LinkLabel).Tag.ToString();
            System.Diagnostics.Process.Start("http://files.example/LegislatorVersionInfo-" + versionNumber);
        }

        /// <summary>
        /// Closing through the picture reports Cancel, the same result as the end of the countdown.
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            if (this.OnCloseButtonClick != null)
            {
                this.OnCloseButtonClick(sender, DialogResult.Cancel);
            }
        }
        #endregion        
    }
}
