/*
 * Appends log entries to a text file and returns true only when an entry is written. Each entry is
 * two blank lines, a header, the local short date and time, an optional version line from
 * ApplicationInfo, then the message. A new writer is opened and released for every entry, so
 * nothing stays open between calls. Any exception is swallowed and makes Execute return false.
 */
using Legislator.Common.Models;
using System;
using System.IO;
using System.Text;

namespace Legislator.Common.Controllers
{
    public abstract class BaseLogController : IDisposable
    {
        /// <summary>
        /// Null when the parameterless constructor is used; the version line is then left out.
        /// </summary>
        private ApplicationInfo appInfo;

        public BaseLogController() { }

        public BaseLogController(ApplicationInfo appInfo)
        {
            this.appInfo = appInfo;
        }

        public virtual void Dispose()
        {
        
        }

        public virtual bool Execute(String message, String logPath = null)
        {
            bool result = false;

            // Any failure inside this block, such as a missing folder or no write access, is
            // caught, and Execute returns false.
            try
            {
                // With no path given, the default file under the local application data folder is
                // used. Its folder must already exist, or opening the writer throws.
                if (String.IsNullOrEmpty(logPath))
                {
                    logPath = GetLogFilePath();
                }
                else if (!File.Exists(logPath))
                {
                    File.WriteAllText(logPath, String.Empty, Encoding.UTF8);
                }

                if (!String.IsNullOrEmpty(logPath))
                {
                    // The true argument opens the file in append mode, so earlier entries are
                    // kept.
                    using (StreamWriter logFileStream = new StreamWriter(logPath, true))
                    {
                        logFileStream.WriteLine();
                        logFileStream.WriteLine();
                        logFileStream.WriteLine("---------------- Legislator 4G ---------------- ");
                        logFileStream.WriteLine($"{DateTime.Now.ToShortDateString()} {DateTime.Now.ToShortTimeString()}");

                        if (appInfo != null)
                        {
                            logFileStream.WriteLine("Wersja: " + appInfo.Version);
                        }

                        logFileStream.WriteLine(message);

                        logFileStream.Close();

                        result = true;
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        private String GetLogFilePath()
        {
            String logPath = @"Legislator\Legislator.log";

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), logPath);
        }
    }
}
