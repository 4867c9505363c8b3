/*
 * Launches VELVENEX.UI.exe from the updater's folder, after that folder is mapped through
 * UpdateInstaller.GetNetworkShareFolder, and first prepares the local machine. When run from a
 * network share, the exe folder is copied under LocalApplicationData\Legislator\app while a modal
 * progress dialog is shown. The copy is skipped when a local exe with the same date from
 * UpdateInstaller.GetExeDateByFilePath already exists. Formatting files (*.lapc) and the
 * Configuration folder are then copied into local folders. The exe is started with the original
 * arguments plus -updater. The copy runs from the dialog's Activated event, and the isLoading flag
 * makes it run only once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Legislator.Updater.Common;
using Legislator.Updater.Controls;
using Legislator.Updater.Properties;

namespace Legislator.Updater.Common
{
    public class LegislatorStarter : IDisposable

    {
        /// <summary>
        /// Set when the local copy begins and never cleared, so later Activated events do not start
        /// a second copy. Such events come when the form regains focus or when DoEvents lets one
        /// through.
        /// </summary>
        private bool isLoading;

        public void Start(string[] args)
        {
            var dir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // Every later step, including the exe path and the .lapc and Configuration sources,
            // uses the folder returned here.
            dir = UpdateInstaller.GetNetworkShareFolder(dir);

            var exePath = Path.Combine(dir, "VELVENEX.UI.exe");

            if (File.Exists(exePath))
            {
                // If copying to the local folder throws, exePath keeps the network path and the
                // program is started from there.
                try
                {
                    exePath = CopyToLocalDir(dir, exePath);
                }
                catch
                {
                }

                // These copies run before launch so the started program finds its files in place.
                // They are outside the try, so an exception from them leaves Start without
                // launching anything.
                copyLapc(dir);
                copyConfigurationDir(dir);
                Start(args, exePath);

                return;
            }
            else
            {
                // Reached only when the exe is missing from the folder; nothing is started.
                Program.ShowException(new Exception("Aktualizacja programu nie powiodła się!"));
            }

        }

        /// <summary>
        /// Builds the command line: the joined arguments are tried first as one file path, because
        /// a path with spaces may arrive split into several arguments. For example "C:\My" and
        /// "Doc.docx" join to "C:\My Doc.docx" (a space is put back); if that file exists it is
        /// passed quoted as a single argument.
        /// </summary>
        private void Start(string[] args, string exePath)
        {
            string cmd = string.Empty;
            if (args != null)
            {
                string fileName = string.Empty;
                args.Each((x) => {
                    fileName = fileName.Length == 0 ? x : fileName + " " + x;
                });

                if (File.Exists(fileName))
                {
                    cmd = "\"" + fileName + "\" ";
                }
                else
                {
                    // Otherwise each argument is handled on its own: an existing file is quoted
                    // and anything else is passed as is. Each is followed by a space, which the
                    // Trim below removes from the end.
                    foreach (string item in args)
                    {
                        if (File.Exists(item))
                        {
                            cmd += "\"" + item + "\" ";
                        }
                        else
                        {
                            cmd += item + " ";
                        }
                    }
                }

                cmd = cmd.Trim();
            }

            // The flag is always added. With null args cmd becomes " -updater" and the final Trim
            // makes it "-updater". With the non-file args "a" and "b" it becomes "a b -updater".
            cmd += " -updater";

            Process.Start(exePath, cmd.Trim());

        }

        /// <summary>
        /// Mirrors every file under dir\Configuration into Program.ConfigDir, keeping relative
        /// subfolders and overwriting existing files. Nothing happens if that folder is absent.
        /// </summary>
        private void copyConfigurationDir(string dir)
        {
            var confDir = Path.Combine(dir, "Configuration");
            var toPath = Program.ConfigDir;

            if (Directory.Exists(confDir))
            {
                if (NetworkShare.IsRunFromNetworkShare())
                {
                    using (var c = new LegislatorConfigurationReaderController())
                    {
                        var localTemplatesDir = Path.Combine(toPath, "ZipxTemplates");
                        // In the network version, when the configuration says only remote
                        // templates are used, the top-level files of the local ZipxTemplates
                        // folder are deleted before the copy below, and a failed deletion is
                        // ignored. The folder then holds only what the copy brings in, plus any
                        // files that could not be deleted. Subfolders are not touched.
                        if (c.InNetworkVersionUseOnlyRemoteTemplates() && Directory.Exists(localTemplatesDir))
                        {
                            var files = Directory.GetFiles(localTemplatesDir);
                            foreach (var item in files)
                            {
                                if (item.FileExists())
                                {
                                    try
                                    {
                                        File.Delete(item);
                                    }
                                    catch { }
                                }

                            }
                        }
                    }
                }
                var configFiles = Directory.GetFiles(confDir, "*.*", SearchOption.AllDirectories);
                foreach (var item in configFiles)
                {
                    if (item.FileExists())
                    {
                        // The relative path is the part after confDir; a leading separator is
                        // stripped because Path.Combine would otherwise treat the rest as rooted
                        // and drop toPath.
                        var path = item.Remove(0, confDir.Length);
                        if (path.StartsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            path = path.Substring(1);
                        }

                        var pathTo = Path.Combine(toPath, path);
                        if (!Directory.Exists(Path.GetDirectoryName(pathTo)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(pathTo));
                        }

                        File.Copy(item, pathTo, true);
                        // Pumps window messages between copies so the UI keeps responding during a
                        // long copy.
                        Application.DoEvents();
                    }
                }

                // The source folder is passed to Program.Empty only when its path contains
                // Program.DefaultAppPath, compared case-insensitively. Any exception from that
                // call is swallowed.
                if (confDir.ToLower().Contains(Program.DefaultAppPath.ToLower()))
                {
                    try
                    {
                        Program.Empty(new DirectoryInfo(confDir));
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Copies every *.lapc file anywhere under dir into the flat DefaultFormatting folder,
        /// creating that folder first. Files are placed by name only, so when two share a name in
        /// different subfolders, the one later in GetFiles order is the one kept.
        /// </summary>
        private void copyLapc(string dir)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\DefaultFormatting");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            var files = Directory.GetFiles(dir, "*.lapc", SearchOption.AllDirectories);
            if (files.Length == 0) return;

            foreach (var item in files)
            {
                var pathTo = Path.Combine(path, Path.GetFileName(item));
                if (item.FileExists())
                {
                    File.Copy(item, pathTo, true);
                }
            }
        }

        /// <summary>
        /// Returns the path to start. It is unchanged unless the program runs from a network share
        /// and dir does not contain the LocalApplicationData path. In that case it is either the
        /// existing local exe, when its date matches and nothing is copied, or the result of the
        /// copying dialog.
        /// </summary>
        private string CopyToLocalDir(string dir, string exePath)
        {
            bool isNetworkShare = NetworkShare.IsRunFromNetworkShare();

            bool localDir = dir.ToLower().Contains(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            if (!localDir && isNetworkShare)
            {
                var copy = true;

                var localFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\app\VELVENEX.UI.exe");
                if (File.Exists(localFile) && UpdateInstaller.GetExeDateByFilePath(localFile) == UpdateInstaller.GetExeDateByFilePath(exePath))
                {
                    copy = false;
                }

                if (copy)
                {
                    exePath = CopyToLocalDir(exePath);
                }
                else
                {
                    exePath = localFile;
                }

            }

            return exePath;
        }

        /// <summary>
        /// Shows a borderless modal dialog whose Activated handler does the copy and sets
        /// DialogResult. OK means the copy finished and the local exe path is returned; any other
        /// result keeps the given path.
        /// </summary>
        private string CopyToLocalDir(string exePath)
        {
            using (var frm = new Form()
            {
                AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F),
                AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font,
                BackColor = System.Drawing.Color.White,
                ClientSize = new System.Drawing.Size(700, 400),
                ControlBox = false,
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.None,
                MaximizeBox = false,
                MinimizeBox = false,
                StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen,
                Text = Application.ProductName,
                Icon = Resources.velvenex
            }
                )
            {
                var c = new UpdateProgressPanel()
                {
                    Dock = DockStyle.Fill,
                    Caption = "Kopiowanie plików wersji sieciowej",
                };
                // The panel's close button passes a DialogResult, which closes the dialog with
                // that value.
                c.OnCloseButtonClick += (sender, e) => { frm.DialogResult = e; };

                frm.Controls.Add(c);
                frm.AcceptButton = c.CloseButton;
                frm.Activated += frm_Activated;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    exePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\app\VELVENEX.UI.exe");
                }
            }
            return exePath;
        }

        /// <summary>
        /// The DialogResult set in finally closes the modal dialog in both cases: OK when
        /// copyToLocal returned, Cancel when it threw.
        /// </summary>
        private void frm_Activated(object sender, EventArgs e)
        {
            if (isLoading) return;

            bool copied = false;
            try
            {
                isLoading = true;
                // Lets the dialog paint before the copy blocks the UI thread.
                Application.DoEvents();
                copyToLocal(sender as Form);
                copied = true;
            }
            finally
            {
                (sender as Form).DialogResult = copied ? DialogResult.OK : DialogResult.Cancel;
            }

        }

        private void copyToLocal(Form frm)
        {
            // The trailing backslash makes item.Remove(0, appPath.Length) below give a relative
            // path with no leading separator. For example, C:\x\bin\sub\a.dll minus C:\x\bin\ is
            // sub\a.dll.
            var appPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\";
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\app");
            var lapc = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\DefaultFormatting");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            var pathFile = Path.Combine(path, "AppPath.xml");
            // Records the source folder in AppPath.xml as a single Path element, written before
            // any file is copied.
            new XElement("Path", new XText(appPath)).Save(pathFile);

            var prog = frm.GetControls<UpdateProgressPanel>().FirstOrDefault();
            // Files are copied only when the form holds an UpdateProgressPanel. Without one, the
            // method ends after writing AppPath.xml.
            if (prog != null)
            {
                int count = 0;
                var files = Directory.GetFiles(appPath, "*.*", SearchOption.AllDirectories);
                foreach (var item in files)
                {
                    count++;
                    if (item.FileExists())
                    {
                        var file = item.Remove(0, appPath.Length);
                        // count rises before the existence check, so skipped files still move the
                        // bar. Multiplying before dividing keeps integer precision: file 3 of 12
                        // gives 300 / 12 = 25, and the last file gives 100.
                        var perc = Convert.ToInt32(count * 100 / files.Length);
                        prog.ProgressPercentagleValue = perc;
                        prog.ProgressText = "Kopiowanie pliku " + file + "…";

                        var pathTo = string.Empty;
                        // Any extension containing lapc sends the file, by name only, into
                        // DefaultFormatting. Every other file keeps its relative path under
                        // Legislator\app.
                        if (Path.GetExtension(item).ToLower().Contains("lapc"))
                        {
                            pathTo = Path.Combine(lapc, Path.GetFileName(item));
                        }
                        else
                        {
                            pathTo = Path.Combine(path, file);
                        }

                        if (!Directory.Exists(Path.GetDirectoryName(pathTo)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(pathTo));
                        }


                        File.Copy(item, pathTo, true);
                        Application.DoEvents();

                    }
                }
            }

        }

        #region IDisposable

        public void Dispose()
        {
        }

        #endregion
    }
}
