using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Solmeren.StandIns;

namespace Legislator.Updater.Tests
{
    /// <summary>
    /// One run of the installed updater, as a user starts it: a copy of Legislator.exe in an install folder of its own,
    /// with LocalApplicationData (XDG_DATA_HOME), TEMP and HOME in temp folders, and the update file server's stand-in
    /// serving the folder Updates on a free port, which the installed Legislator.exe.config names.
    /// </summary>
    public sealed class UpdaterRun : IDisposable
    {
        public static readonly string SuiteBin = FindSuiteBin();

        private readonly string root = Path.Combine(Path.GetTempPath(), "LegislatorUpdaterTests", Path.GetRandomFileName());
        private readonly SmallHttpServer server;

        public UpdaterRun(bool withSuite = false)
        {
            Directory.CreateDirectory(App);
            Directory.CreateDirectory(Updates);
            Directory.CreateDirectory(Temp);
            Directory.CreateDirectory(ConfigDir);
            foreach (string file in Directory.GetFiles(SuiteBin).Where(x => withSuite ? !x.EndsWith(".pdb") : Path.GetFileName(x).StartsWith("Legislator.exe")))
                File.Copy(file, Path.Combine(App, Path.GetFileName(file)));
            server = new SmallHttpServer(0, null, request => Solmeren.StandIns.UpdateFileServer.Program.Serve(Updates, request));
            PointAt(server.BaseUrl + "update.xml");
        }

        public string App => Path.Combine(root, "app");
        public string Updates => Path.Combine(root, "updates");
        public string Temp => Path.Combine(root, "tmp");
        public string DataHome => Path.Combine(root, "data");
        public string ConfigDir => Path.Combine(DataHome, "Legislator");
        public string Url => server.BaseUrl;
        public string Output { get; private set; }
        public string Errors { get; private set; }
        public bool Exited { get; private set; }

        /// <summary>An error text after which the run presses Enter on the updater's windows, as a user answers its message box.</summary>
        public string Dismiss { get; set; }

        /// <summary>Sets UpdateFileUrl in the installed Legislator.exe.config.</summary>
        public void PointAt(string url)
        {
            string config = Path.Combine(App, "Legislator.exe.config");
            File.WriteAllText(config, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(config), "key=\"UpdateFileUrl\" value=\"[^\"]*\"", "key=\"UpdateFileUrl\" value=\"" + url + "\""));
        }

        /// <summary>The update list in the format UpdateInfo reads: builds, each with its date, number, package and patches.</summary>
        public void WriteUpdateList(string date, string number, string package, params string[] patches)
        {
            File.WriteAllText(Path.Combine(Updates, "update.xml"), "<updates><builds><build><date>" + date + "</date><number>" + number + "</number><base>" + Url + package + "</base>"
                + (patches.Length > 0 ? "<patches>" + string.Concat(patches) + "</patches>" : "") + "</build></builds></updates>");
        }

        public string Patch(string date, string number, string package, string target)
        {
            return "<patch><date>" + date + "</date><number>" + number + "</number><url>" + Url + package + "</url><target>" + target + "</target></patch>";
        }

        /// <summary>A package: a zip of the given files (relative path, text).</summary>
        public void WritePackage(string name, params (string Path, string Text)[] files)
        {
            string folder = Path.Combine(root, "package-" + name);
            foreach (var file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file.Path)));
                File.WriteAllText(Path.Combine(folder, file.Path), file.Text);
            }
            new ICSharpCode.SharpZipLib.Zip.FastZip().CreateZip(Path.Combine(Updates, name), folder, true, null);
        }

        /// <summary>
        /// An installed editor whose build date is the given one: VELVENEX.UI.exe with only the PE header fields that
        /// the updater reads its link date from (the stamp is local time, as UpdateInstaller reads it back).
        /// </summary>
        public void WriteInstalledEditor(DateTime linked)
        {
            var bytes = new byte[2048];
            bytes[0] = (byte)'M';
            bytes[1] = (byte)'Z';
            BitConverter.GetBytes(0x80).CopyTo(bytes, 0x3c);
            int seconds = (int)(linked.AddHours(-TimeZone.CurrentTimeZone.GetUtcOffset(linked).Hours) - new DateTime(1970, 1, 1)).TotalSeconds;
            BitConverter.GetBytes(seconds).CopyTo(bytes, 0x80 + 8);
            File.WriteAllBytes(Path.Combine(App, "VELVENEX.UI.exe"), bytes);
        }

        /// <summary>
        /// Runs mono Legislator.exe until it ends, or until its error output holds the given text (the message box it
        /// then shows would wait for a click: the run is ended). Under Xvfb no window manager activates the window, and
        /// the updater works from its Activated event: the run activates it as a window manager does.
        /// </summary>
        public void Run(string until = null, params string[] args)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(App, "Legislator.exe") + "\" " + string.Join(" ", args.Select(x => "\"" + x + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["XDG_DATA_HOME"] = DataHome;
            start.EnvironmentVariables["TMPDIR"] = Temp;
            start.EnvironmentVariables["HOME"] = root;
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            var output = new StringBuilder();
            var errors = new StringBuilder();
            using (var process = new Process { StartInfo = start })
            {
                process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                process.ErrorDataReceived += (s, e) => { lock (errors) errors.AppendLine(e.Data); };
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                bool activated = false;
                var deadline = DateTime.Now.AddSeconds(90);
                while (!process.WaitForExit(200) && DateTime.Now < deadline)
                {
                    activated = activated || X11.Activate("Updater");
                    lock (errors)
                    {
                        if (until != null && errors.ToString().Contains(until))
                            break;
                        if (Dismiss != null && errors.ToString().Contains(Dismiss))
                            X11.PressEnter("Updater");
                    }
                }
                Exited = process.HasExited;
                if (!Exited)
                    process.Kill();
                process.WaitForExit();
            }
            Output = output.ToString();
            Errors = errors.ToString();
        }

        public void Dispose()
        {
            server.Dispose();
            try { Directory.Delete(root, true); } catch (IOException) { }
        }

        private static string FindSuiteBin()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Legislator.sln")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "bin");
        }

        /// <summary>
        /// The steps of a window manager and a user that the run needs: EWMH's _NET_ACTIVE_WINDOW on the root window, and
        /// Enter pressed on the updater's windows, which a message box takes as OK.
        /// </summary>
        private static class X11
        {
            [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr name);
            [DllImport("libX11.so.6")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
            [DllImport("libX11.so.6")] private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);
            [DllImport("libX11.so.6")] private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);
            [DllImport("libX11.so.6")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
            [DllImport("libX11.so.6")] private static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
            [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);
            [DllImport("libX11.so.6")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, IntPtr xevent);
            [DllImport("libX11.so.6")] private static extern int XFree(IntPtr data);
            [DllImport("libX11.so.6")] private static extern int XCloseDisplay(IntPtr display);

            public static bool Activate(string title)
            {
                return OnWindows(title, (display, window) => XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, ref window, 1), true);
            }

            public static void PressEnter(string title)
            {
                IntPtr xevent = Marshal.AllocHGlobal(192);
                try
                {
                    OnWindows(title, (display, window) =>
                    {
                        foreach (int type in new[] { 2, 3 }) // KeyPress, KeyRelease (XKeyEvent)
                        {
                            for (int i = 0; i < 192; i += 8)
                                Marshal.WriteInt64(xevent, i, 0);
                            Marshal.WriteInt32(xevent, 0, type);
                            Marshal.WriteIntPtr(xevent, 32, window);
                            Marshal.WriteIntPtr(xevent, 40, XDefaultRootWindow(display));
                            Marshal.WriteInt32(xevent, 84, XKeysymToKeycode(display, (IntPtr)0xff0d)); // Return
                            Marshal.WriteInt32(xevent, 88, 1);
                            XSendEvent(display, window, true, (IntPtr)type - 1, xevent); // KeyPressMask 1, KeyReleaseMask 2
                        }
                    }, false);
                }
                finally
                {
                    Marshal.FreeHGlobal(xevent);
                }
            }

            /// <summary>Does the step on the top-level windows of the title (on the first only when asked); false when there is none.</summary>
            private static bool OnWindows(string title, Action<IntPtr, IntPtr> step, bool firstOnly)
            {
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                if (display == IntPtr.Zero)
                    return false;
                bool found = false;
                try
                {
                    XQueryTree(display, XDefaultRootWindow(display), out _, out _, out IntPtr children, out int count);
                    for (int i = 0; i < count && !(found && firstOnly); i++)
                    {
                        IntPtr window = Marshal.ReadIntPtr(children, i * IntPtr.Size);
                        if (XFetchName(display, window, out IntPtr name) == 0 || name == IntPtr.Zero)
                            continue;
                        string text = Marshal.PtrToStringAnsi(name);
                        XFree(name);
                        if (text == title)
                        {
                            step(display, window);
                            found = true;
                        }
                    }
                    if (children != IntPtr.Zero)
                        XFree(children);
                    return found;
                }
                finally
                {
                    XCloseDisplay(display);
                }
            }
        }
    }
}
