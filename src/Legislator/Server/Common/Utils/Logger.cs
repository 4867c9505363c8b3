/*
 * Writes timestamped lines and exception reports to a log file named after the application. The
 * file sits in a folder under the machine-wide common application data directory. Each write opens
 * the file, creating it when absent, then writes, flushes and closes it. Log and LogException
 * swallow every error, so they never throw into callers. Clear can still throw from its final
 * write.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Legislator.Server.Common.Utils
{
    public static class Logger
    {
        public static string ApplicationStartupPath
        {
            get { return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); }
        }

        public static string LogFilePath
        {
            get
            {
                // This is recomputed on every access. It tries the entry assembly, then the
                // calling assembly, then the executing assembly, and the first one that is not
                // null names the file: an assembly named Server gives Server.log.
                var appAssembly = Assembly.GetEntryAssembly();
                if (appAssembly == null)
                    appAssembly = Assembly.GetCallingAssembly();
                if (appAssembly == null)
                    appAssembly = Assembly.GetExecutingAssembly();
                var logDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SolmerenAnon");
                logDirPath.DirectoryCreate();
                var logFileName = appAssembly.GetName().Name + ".log";
                return Path.Combine(logDirPath, logFileName);
            }
        }

        public static void Log(string message)
        {
            try
            {
                // The branch only chooses between CreateText and AppendText. LogFilePath is
                // evaluated again in each call.
                if (!File.Exists(LogFilePath))
                {
                    using (var w = File.CreateText(LogFilePath))
                        log(message, w);
                }
                else
                {
                    using (var w = File.AppendText(LogFilePath))
                        log(message, w);
                }
            }
            catch { }
        }

        public static void LogException(Exception ex)
        {
            LogException(ex, LogFilePath);
        }

        public static void LogException(Exception ex, string logPath)
        {
            // A null message makes logException skip the optional message line.
            LogException(null, ex, logPath);
        }

        private static void LogException(string message, Exception ex, string logPath)
        {
            try
            {
                if (!File.Exists(logPath))
                {
                    using (var w = File.CreateText(logPath))
                        logException(message, ex, w);
                }
                else
                {
                    using (var w = File.AppendText(logPath))
                        logException(message, ex, w);
                }
            }
            catch { }
        }

        public static void Clear()
        {
            try
            {
                // A failed delete is ignored. The write below sits outside the try, so its
                // exceptions reach the caller, and success leaves an empty file.
                File.Delete(LogFilePath);
            }
            catch { }
            File.WriteAllText(LogFilePath, string.Empty);
        }

        private static void trace(string message, StreamWriter w)
        {
            w.WriteLine(message);
            w.Flush();
        }

        private static void log(string message, StreamWriter w)
        {
            // Writes "date time - message". The short date and time follow the current culture,
            // for example "... 14:05 - Started".
            w.WriteLine(string.Format("{0} {1} - {2}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(), message));
            w.Flush();
        }

        private static void logException(string message, Exception ex, StreamWriter w)
        {
            // A blank line and a SERVER marker set each exception block apart in the shared file.
            w.WriteLine();
            w.WriteLine("-- SERVER --");
            w.WriteLine(string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
            if (!string.IsNullOrEmpty(message))
                w.WriteLine(message);
            w.WriteLine(ex.Message);
            if (ex.InnerException != null)
                w.WriteLine(ex.InnerException.ToString());
            // StackTrace is null for an exception that was never thrown. WriteLine then writes
            // only a line break.
            w.WriteLine(ex.StackTrace);
            w.Flush();
        }
    }
}
