/*
 * Installs a downloaded update zip and records what was installed. Install checks InstallLog.xml
 * for a patch that is already applied, then picks the application or configuration directory from
 * the patch target and probes it for write access. It unzips into a temp folder and either runs
 * the separate copyist executable or hands both folders to MustDirCopy subscribers, and only after
 * that does SaveLog persist the build or patch entry. UpdateInstallerLogFile keeps builds as
 * UpdateInstallerLog nodes with their patches as children. The remaining methods read an
 * executable's link timestamp from its PE header.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Legislator.Updater.Common
{
    /// <summary>
    /// Handlers receive the extracted temp folder as SourceDir and the resolved install folder as
    /// TargetDir.
    /// </summary>
    public delegate void DirCopyEventHandler(object sender, DirCopyInfoEventArgs e);

    public static class UpdateInstaller
    {
        /// <summary>
        /// Every raise passes percentage 0; the user state carries either the name of the entry
        /// being unzipped or a stage label.
        /// </summary>
        public static event ProgressChangedEventHandler InstallProgress;
        public static event DirCopyEventHandler MustDirCopy;

        // Zainstaluj:
        // Określ miejsce gdzie paczka ma być zainstalowana i spróbuj do niej napisać
        // - W przypadku nie powodzenia - uruchamiamy instalator uprawnionego użytkownika i przekazujemy mu zadanie
        // - W przypadku powodzenia - robimy to co dotychczas
        public static bool Install(string zip, IUpdateInfo buildInfo, IUpdateInfo patchInfo)
        {
            // The folder name under the user's temp path is fixed. The finally block deletes it
            // and the zip on every exit, including the early false return for a patch that is
            // already logged.
            string tempDir = Path.Combine(Path.GetTempPath(), "LegislatorInstall");
            try
            {
                var log = new UpdateInstallerLogFile();
                if (patchInfo != null && buildInfo != null)
                {
                    // A patch counts as installed only when its number appears under the matching
                    // build's children; a match makes Install return false without touching any
                    // install files.
                    var ver = log.Versions.Where(x => x.Number == buildInfo.Number).FirstOrDefault();
                    if (ver != null)
                    {
                        var p = ver.Children.Where(x => x.Number == patchInfo.Number).FirstOrDefault();
                        if (p != null)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // The build is added in memory only, so that SaveLog can find it and
                        // attach this patch; it reaches disk only if installation gets as far as
                        // SaveLog.
                        log.Add(new UpdateInfo() { Date = buildInfo.Date, Number = buildInfo.Number, Url = buildInfo.Url });
                    }
                }
                bool mustUseCopyist = false;
                // A full build with no patch always goes to the application directory.
                var target = patchInfo == null ? UpdateInfoBuildPatchTarget.ApplicationDir : patchInfo.Target;
                var installDir = target == UpdateInfoBuildPatchTarget.ApplicationDir ? Program.AppDir : Program.AppDirConfig;
                installDir = GetNetworkShareFolder(installDir);
                try
                {
                    // Write probe: any exception here, such as denied access, switches
                    // installation to the external copyist instead of copying in-process.
                    File.WriteAllText(Path.Combine(installDir, "test.dat"), " ");
                    File.Delete(Path.Combine(installDir, "test.dat"));
                }
                catch
                {
                    mustUseCopyist = true;
                }

                var fastZipEvents = new FastZipEvents();
                fastZipEvents.Progress = new ICSharpCode.SharpZipLib.Core.ProgressHandler(OnUnzipProgress);
                var fastZip = new FastZip(fastZipEvents);
                // Keeps empty folders from the archive, so the extracted tree has the same layout
                // as the zip.
                fastZip.CreateEmptyDirectories = true;

                if (!Directory.Exists(tempDir))
                {
                    Directory.CreateDirectory(tempDir);
                }


                fastZip.ExtractZip(zip, tempDir, string.Empty);

                if (InstallProgress != null)
                {
                    // Marks the start of the copy stage, with a fixed label as user state instead
                    // of an entry name.
                    InstallProgress(new object(), new ProgressChangedEventArgs(0, "do właściwej lokalizacji"));
                }
                if (mustUseCopyist)
                {
                    var copyistPath = Path.Combine(Program.AppDir, "Legislator.Updater.Copyist.exe");
                    var process = new Process();
                    // Both folders are quoted so paths with spaces stay single arguments.
                    // WaitForExit blocks until copying ends, and a non-zero exit code returns
                    // false without saving the log.
                    process.StartInfo = new ProcessStartInfo(copyistPath, "\"" + tempDir + "\" \"" + installDir + "\"") { UseShellExecute = true };
                    process.Start();
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                    {
                        return false;
                    }
                }
                else if (MustDirCopy != null)
                {
                    // Copying is left to subscribers, which get the zip path as sender.
                    MustDirCopy(zip, new DirCopyInfoEventArgs { SourceDir = tempDir, TargetDir = installDir });
                }

                SaveLog(buildInfo, patchInfo, log);

                return true;
            }
            finally
            {
                // Cleanup failures are swallowed so they neither replace the return value nor
                // replace an exception thrown from the try block.
                try
                {
                    if (File.Exists(zip))
                    {
                        File.Delete(zip);
                    }

                    if (Directory.Exists(tempDir))
                    {
                        Directory.Delete(tempDir, true);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Compares case-insensitively with %LOCALAPPDATA%\Legislator\app. Only for that folder is
        /// the path replaced by the trimmed text content of apppath.xml in it; any other folder, or
        /// a missing or unreadable file, returns dir unchanged.
        /// </summary>
        public static string GetNetworkShareFolder(string dir)
        {
            if(dir.ToUpper() == Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\app").ToUpper())
            {
                try
                {
                    dir = XElement.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\app\apppath.xml")).Value.Trim();
                }
                catch
                {
                }
            }
            return dir;
        }

        /// <summary>
        /// With no patch, adds the build if its number is not logged yet. With a patch, adds it
        /// under the logged build unless it is already there; if the build itself is not logged,
        /// nothing is added, which is why Install adds it first. The file is saved whenever
        /// buildInfo is non-null, even if nothing changed, and a null build records nothing.
        /// </summary>
        public static void SaveLog(IUpdateInfo buildInfo, IUpdateInfo patchInfo, UpdateInstallerLogFile versionFile)
        {
            if (patchInfo == null && buildInfo != null)
            {
                var log = versionFile.Versions.Where(x => x.Number == buildInfo.Number).FirstOrDefault();
                if (log == null)
                {
                    versionFile.Add(buildInfo);
                }
            }
            else if (buildInfo != null)
            {
                var log = versionFile.Versions.Where(x => x.Number == buildInfo.Number).FirstOrDefault();
                if (log != null)
                {
                    var p = log.Children.Where(x => x.Number == patchInfo.Number).FirstOrDefault();
                    if (p == null)
                    {
                        log.Add(new UpdateInstallerLog(patchInfo));
                    }
                }
            }
            if (buildInfo != null)
            {
                versionFile.Save();
            }
        }

        /// <summary>
        /// Forwards each FastZip progress callback, passing the entry name as user state.
        /// </summary>
        private static void OnUnzipProgress(object sender, ICSharpCode.SharpZipLib.Core.ProgressEventArgs e)
        {
            if (InstallProgress != null)
            {
                InstallProgress(sender, new ProgressChangedEventArgs(0, e.Name));
            }
        }

        public static DateTime GetExeDateByFileName(string fileName)
        {
            // Relative names resolve against the entry assembly's folder, not the current
            // directory.
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), fileName);
            return RetrieveLinkerTimestamp(path);
        }

        public static DateTime GetExeDateByFilePath(string filePath)
        {
            return RetrieveLinkerTimestamp(filePath);
        }

        // http://stackoverflow.com/questions/1600962/displaying-the-build-date
        private static DateTime RetrieveLinkerTimestamp(string filePath)
        {
            // A missing file yields DateTime.MinValue instead of an exception.
            if (!File.Exists(filePath))
                return DateTime.MinValue;
            byte[] header = new byte[2048];
            Stream stream = null;

            try
            {
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // Only the first 2048 bytes are read; if the file is shorter, the rest of the
                // buffer stays zero.
                stream.Read(header, 0, 2048);
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // Offset 0x3C holds the PE header position. The header starts with a 4-byte signature,
            // a 2-byte machine field and a 2-byte section count, so +8 is the 32-bit link
            // timestamp. A PE offset above 2036 makes ToInt32 throw, because the read would run
            // past the buffer.
            int peHeaderOffset = BitConverter.ToInt32(header, 0x3c);
            int secondsSince1970 = BitConverter.ToInt32(header, peHeaderOffset + 0x8);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // The stamp is UTC seconds since 1970; for example, 3600 gives one hour past the
            // epoch. Only the whole-hour part of the local UTC offset is added, so a +5:30 zone
            // shifts the result by 5 hours.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }
    }

    /// <summary>
    /// Loads the log once at construction into a list of build nodes and writes the whole list back
    /// on Save; changes between those calls live only in memory.
    /// </summary>
    public class UpdateInstallerLogFile
    {
        private List<UpdateInstallerLog> _Versions;
        public IEnumerable<UpdateInstallerLog> Versions { get { return _Versions; } }

        private string LocalPath { get { return Path.Combine(Program.ConfigDir, "InstallLog.xml"); } }
        private string AppPath {
            get
            {
                var dir = Program.AppDir;
                // Applies the same redirection as GetNetworkShareFolder, so the app-side log
                // follows the shared application folder.
                if (dir.ToUpper() == Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\app").ToUpper())
                {
                    try
                    {
                        dir = XElement.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Legislator\app\apppath.xml")).Value.Trim();
                    }
                    catch
                    {
                    }
                }
                return Path.Combine(dir, "InstallLog.xml");
            }
        }

        private string GetPath()
        {
            // Reads from the app-side copy when the FileExists check on it passes, otherwise from
            // the configuration directory.
            if (AppPath.FileExists())
            {
                return AppPath;
            }
            else
            {
                return LocalPath;
            }
        }

        public UpdateInstallerLogFile()
        {
            _Versions = new List<UpdateInstallerLog>();
            string path = GetPath();
            if (File.Exists(path))
            {
                XElement root = XElement.Load(path);
                // Each child of the root becomes one build; when no file exists, the list stays
                // empty.
                foreach (XElement item in root.Elements())
                {
                    _Versions.Add(new UpdateInstallerLog(item));
                }
            }
        }

        public void Add(IUpdateInfo info)
        {
            _Versions.Add(new UpdateInstallerLog(info));
        }

        public void Save()
        {
            XElement root = new XElement("versions");
            foreach(var v in _Versions)
            {
                root.Add(v.GetXml());
            }
            // The configuration copy is written first and its failures propagate. The app-side
            // copy is best effort, so a read-only shared folder does not fail the save.
            root.Save(LocalPath);
            try
            {
                root.Save(AppPath);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// One node of the log tree: a build, with its patches held as child nodes of the same type.
    /// </summary>
    public class UpdateInstallerLog : IUpdateInfo
    {
        private List<UpdateInstallerLog> _Children;
        public string Number { get; private set; }
        public string Url { get; private set; }
        public DateTime Date { get; private set; }
        public UpdateInfoBuildPatchTarget Target { get; private set; }

        public IEnumerable<UpdateInstallerLog> Children { get { return _Children; } }

        /// <summary>
        /// Every constructor chains here, so _Children is never null.
        /// </summary>
        private UpdateInstallerLog()
        {
            _Children = new List<UpdateInstallerLog>();
        }

        public UpdateInstallerLog(XElement e) : this()
        {
            LoadXml(e);
        }

        public UpdateInstallerLog(IUpdateInfo e) : this()
        {
            // A null source leaves default values, giving an entry whose number is null.
            if (e != null)
            {
                this.Number = e.Number;
                this.Url = e.Url;
                this.Date = e.Date;
                this.Target = e.Target;
            }
        }

        public void Add(UpdateInstallerLog patch)
        {
            _Children.Add(patch);
        }

        public void LoadXml(XElement e)
        {
            if (e != null)
            {
                _Children.Clear();
                // Only the exact text ApplicationDir maps to ApplicationDir; any other text
                // becomes ConfigurationDir. A missing target, number, url or date element throws
                // NullReferenceException.
                this.Target = e.Element("target").Value == UpdateInfoBuildPatchTarget.ApplicationDir.ToString() ? UpdateInfoBuildPatchTarget.ApplicationDir : UpdateInfoBuildPatchTarget.ConfigurationDir;
                this.Number = e.Element("number").Value;
                this.Url = e.Element("url").Value;
                this.Date = e.Element("date").Value.ToDateTime();
                var patches = e.Element("patches");
                if (patches != null)
                {
                    foreach (var item in patches.Elements())
                    {
                        _Children.Add(new UpdateInstallerLog(item));
                    }
                }
            }
        }

        public XElement GetXml()
        {
            // The date is written with ToShortDateString, so the time of day is dropped and the
            // format follows the current culture. LoadXml reads elements by name, so their order
            // does not matter.
            XElement result = new XElement("log", new XElement("target", this.Target.ToString()), new XElement("date", this.Date.ToShortDateString()), new XElement("number", this.Number), new XElement("url", this.Url));
            // The patches element is written only when children exist, which matches the null
            // check in LoadXml.
            if (_Children.Count > 0)
            {
                var children = new XElement("patches");
                _Children.Each(x => { if (x != null) { children.Add(x.GetXml()); } });
                result.Add(children);
            }
            return result;
        }
    }
}
