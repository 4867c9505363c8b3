/*
 * Appends severity-filtered entries to a text log file and switches to a newly named file after
 * each midnight. Settings are read lazily from appSettings the first time Threshold or
 * SendErrorMessage is used, then cached in static fields. Threshold falls back to None, meaning
 * nothing is logged, when its setting is missing or unrecognised. Each public Log overload checks
 * the level through ToBeLog. It then takes one shared lock, opens the file from FilePath and
 * writes a header, the exception and message blocks and two blank lines. Any failure is swallowed,
 * so callers are never interrupted by logging.
 */
using Solmeren.Common.Responses;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
/// <summary>
/// How to use:
/// This library has to folowing setting in Web.config
///   <appSettings>
///      <add key="loggerLevel" value="None" />
///      <add key="loggerPath" value="Log" />
///   </appSettings>
/// </summary>
namespace Solmeren.Common.Logger
{
    public class SolmerenLogger
    {
        /// <summary>
        /// Serialises every append and the read in ErrorIsLoged, since all writers share one file
        /// path.
        /// </summary>
        private static object lockObject = new object();
        private static string path = null;
        private static ErrorLevels? threshold = null;
        /// <summary>
        /// Holds the midnight after the moment the current path was built; once DateTime.Now passes
        /// it, FilePath builds a new path.
        /// </summary>
        private static DateTime newLogDate = DateTime.MinValue;
        private static bool? sendErrorMessage = null;

        /// <summary>
        /// A non-empty value overrides the loggerPath setting, but it only takes effect the next
        /// time SetPath runs.
        /// </summary>
        public static string DirectoryPath { get; set; }

        public static ErrorLevels? Threshold
        {
            get
            {
                if (threshold == null)
                    SetLevel();
                // SetLevel assigns a value on every path, so reading .Value cannot fail here.
                return threshold.Value;
            }
            set
            {
                threshold = value;
            }
        }

        public static string FilePath
        {
            get
            {
                // A null path means first use in this process, so each process start gets its own
                // file, as well as each new day.
                if (path == null || newLogDate < DateTime.Now)
                    SetPath();
                return path;
            }
        }

        public static bool SendErrorMessage
        {
            get
            {
                if (sendErrorMessage == null)
                    SetSendErrorMessage();
                return sendErrorMessage.Value;
            }
            set
            {
                sendErrorMessage = value;
            }
        }

        private static void SetLevel()
        {
            try
            {
                // A missing key makes ToLower throw on null, and the catch turns that into None.
                string loggerLevel = ConfigurationManager.AppSettings["loggerLevel"].ToLower();

                // The comparison ignores case, and Enum.GetNames also returns the alias
                // Information, so both "info" and "information" select level 0.
                foreach (string name in Enum.GetNames(typeof(ErrorLevels)))
                {
                    if (name.ToLower() == loggerLevel)
                    {
                        threshold = (ErrorLevels)Enum.Parse(typeof(ErrorLevels), name);
                        break;
                    }
                }

                if (threshold == null)
                    threshold = ErrorLevels.None;
            }
            catch
            {
                threshold = ErrorLevels.None;
            }
        }

        private static void SetPath()
        {
            try
            {
                //ustawienie tomorow daty
                DateTime tomorow = DateTime.Now.AddDays(1);
                // Truncating to the date gives the next midnight, the rollover point checked by
                // FilePath.
                newLogDate = new DateTime(tomorow.Year, tomorow.Month, tomorow.Day);

                DirectoryInfo logDir;

                if (string.IsNullOrEmpty(DirectoryPath))
                    logDir = new DirectoryInfo(ConfigurationManager.AppSettings["loggerPath"]);
                else
                    logDir = new DirectoryInfo(DirectoryPath);

                //utworzenie direcotrium
                if (!logDir.Exists)
                    logDir.Create();

                //ustawienie sciezki
                String fileName = string.Format("Logger.{0}.txt", DateTime.Now.ToString().Replace("-", "").Replace(":", "").Replace(" ", "").Replace("\\", "").Replace("/", ""));
                // The file name is the local time in the current culture's default format with
                // dashes, colons, spaces, slashes and backslashes removed, so its exact shape
                // depends on culture; a relative directory resolves against the working directory.
                path = Path.Combine(logDir.FullName, fileName);
            }
            catch
            {
                // Any failure in the config lookup, directory creation or path building surfaces
                // as this one exception; the Log overloads catch it, so the entry is dropped.
                throw new Exception("Brakuje ścieżki docelowej logowania plików!");
            }
        }

        private static void SetSendErrorMessage()
        {
            try
            {
                // Only the text "true", in any letter case, enables this; a missing key throws on
                // ToLower and falls back to false.
                sendErrorMessage = ConfigurationManager.AppSettings["loggerAutomaticSendingErrorMessages"].ToLower() == "true";
            }
            catch
            {
                sendErrorMessage = false;
            }
        }

        public static void Log(Exception ex)
        {
            try
            {
                // This overload always uses Error, so it writes whenever the threshold is Info,
                // Warning or Error.
                if (ToBeLog(ErrorLevels.Error))
                {
                    lock (lockObject)
                    {

                        // File.AppendText creates the file if it is absent, and the using block
                        // closes it before the lock is released.
                        using (StreamWriter w = File.AppendText(FilePath))
                        {
                            SetLogHeader(ErrorLevels.Error, w);
                            SetLog(ex, w);
                            SetLog(ex.Message, w);
                            SetLogClose(w);
                        }
                        SendNotyfication(ErrorLevels.Error);
                    }
                }
            }
            catch { }
        }

        public static void Log(ErrorLevels level, Exception ex)
        {
            try
            {
                if (ToBeLog(level))
                {
                    lock (lockObject)
                    {
                        using (StreamWriter w = File.AppendText(FilePath))
                        {
                            SetLogHeader(level, w);
                            SetLog(ex, w);
                            SetLog(ex.Message, w);
                            SetLogClose(w);
                        }
                        SendNotyfication(level);
                    }
                }
            }
            catch { }
        }
        public static void Log(ErrorLevels level, string message, Exception ex)
        {
            try
            {
                if (ToBeLog(level))
                {
                    lock (lockObject)
                    {
                        using (StreamWriter w = File.AppendText(FilePath))
                        {
                            SetLogHeader(level, w);
                            // The exception block comes first, then ex.Message, then the caller's
                            // message, each message in its own dashed block.
                            SetLog(ex, w);
                            SetLog(ex.Message, w);
                            SetLog(message, w);
                            SetLogClose(w);
                        }
                        SendNotyfication(level);
                    }
                }
            }
            catch { }
        }

        public static void Log(ErrorLevels level, ActionResult result)
        {
            try
            {
                if (ToBeLog(level))
                {
                    lock (lockObject)
                    {
                        using (StreamWriter w = File.AppendText(FilePath))
                        {
                            SetLogHeader(level, w);
                            SetLog(result.Exception, w);
                            SetLog(result.Message, w);
                            SetLogClose(w);
                        }
                        SendNotyfication(level);
                    }
                }
            }
            catch { }
        }
        private static void SetLogClose(StreamWriter w)
        {
            // Two blank lines separate consecutive entries in the file.
            w.WriteLine();
            w.WriteLine();
        }

        private static void SetLog(Exception ex, StreamWriter w)
        {
            w.WriteLine("Source: " + ex.Source);
            // TargetSite can be null, for example for an exception that was never thrown, hence
            // the null-conditional.
            w.WriteLine("Method: " + ex.TargetSite?.ToString());
            w.WriteLine();
            w.WriteLine("Inner Exception:");
            // WriteLine(object) writes the inner exception's ToString text, or an empty line when
            // there is none.
            w.WriteLine(ex.InnerException);
            w.WriteLine();
            w.WriteLine("Stack Trace:");
            w.WriteLine(ex.StackTrace);
        }

        private static void SetLog(string message, StreamWriter w)
        {
            w.WriteLine("----");
            w.WriteLine(message);
            w.WriteLine("----");
        }

        public static void Log(ErrorLevels level, string msg)
        {
            try
            {
                if (ToBeLog(level))
                {
                    lock (lockObject)
                    {
                        using (StreamWriter w = File.AppendText(FilePath))
                        {
                            SetLogHeader(level, w);
                            SetLog(msg, w);
                            SetLogClose(w);
                        }
                        SendNotyfication(level);
                    }
                }
            }
            catch { }
        }

        public static bool ErrorIsLoged()
        {
            lock (lockObject)
            {
                // Reading FilePath here may roll over to a new day's name, so only entries in the
                // current file are searched.
                FileInfo fileInfo = new FileInfo(FilePath);
                if (fileInfo.Exists)
                {
                    using (StreamReader r = File.OpenText(FilePath))
                    {
                        string file = r.ReadToEnd();
                        // Matches the header SetLogHeader writes for Error, since it upper-cases
                        // the level name; CRITICAL headers do not match, while any message text
                        // containing ERROR does.
                        return file.Contains("ERROR");
                    }
                }
            }
            return false;
        }

        private static void SendNotyfication(ErrorLevels level)
        {
        }

        private static void SetLogHeader(ErrorLevels level, StreamWriter w)
        {
            w.WriteLine("-----------------------");
            // Only the time of day is written, because FilePath already fixes the date per file.
            w.WriteLine(string.Format("{0} ({1})", level.ToString().ToUpper(), DateTime.Now.ToString("HH:mm:ss")));
            w.WriteLine("-----------------------");
        }

        private static bool ToBeLog(ErrorLevels level)
        {
            // A threshold of None turns logging off entirely, whatever level is passed.
            if (Threshold == ErrorLevels.None)
                return false;

            // Enum values compare numerically: with a Warning (50) threshold, Warning, Error and
            // Critical pass, while Info (0) and None (-1) do not.
            if (level >= Threshold)
                return true;
            else
                return false;
        }
    }
}
