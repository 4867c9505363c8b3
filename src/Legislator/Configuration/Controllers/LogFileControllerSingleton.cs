/*
 * Writes plain lines, timestamped lines and exception dumps to Legislator.log in the config
 * controller's DefaultDirectory. It also forwards errors to the database logger when that logger
 * is enabled for errors. Each write opens the file for that call alone, creates it if it is
 * missing and swallows IO failures. InitLogFile keeps only the text after the last separator line
 * and puts a new header in front of it.
 */
using Solmeren.Common.Extensions;
using System;
using System.IO;

namespace Legislator.Configuration.Controllers
{
    public class LogFileControllerSingleton : ILogFileControllerSingleton
    {
        private const string DEFAULT_DIRECTORY_NAME = "Legislator";
        private const string DEFAULT_LOG_FILE_NAME = "Legislator.log";
        /// <summary>
        /// InitLogFile looks for the last occurrence of this exact string to decide where to cut
        /// the file.
        /// </summary>
        public const string LINE = "==================================================================================";

        public string FilePath { get; private set; }

        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        public IDbLogControllerSingleton DbLogController { get; private set; }

        public LogFileControllerSingleton(IConfigFileControllerSingleton configFileController, IDbLogControllerSingleton dbLogController)
        {
            ConfigFileController = configFileController;

            DbLogController = dbLogController;

            // The path is fixed at construction. Reading DefaultDirectory creates that folder if
            // it is missing.
            FilePath = Path.Combine(ConfigFileController.DefaultDirectory, DEFAULT_LOG_FILE_NAME);
        }

        public void Trace(string message)
        {
            _Trace(message, FilePath);
        }

        public void Log(string message)
        {
            _Log(message, FilePath);
        }

        /// <summary>
        /// The message is written first as a plain line, then the exception block. The database
        /// check dereferences ConfigFile outside any try, so a config must already be loaded. Rows
        /// are forwarded only when DbLogType is Errors.
        /// </summary>
        public void LogException(Exception ex, string message = null)
        {
            if (message.IsNotNullOrEmpty())
            {
                _Trace(message, FilePath);
            }

            if (ex.IsNotNull())
            {
                // No message is passed here, so the text already traced above is not repeated
                // inside the exception block.
                _LogException(ex, FilePath);
            }

            if (ConfigFileController.IsNotNull() && ConfigFileController.ConfigFile.Administrative.DbLog.DbLogEnabled && ConfigFileController.ConfigFile.Administrative.DbLog.DbLogType == DbLogType.Errors)
            {
                if (message.IsNotNullOrEmpty())
                {
                    DbLogController.LogInfo(message);
                }

                if (ex.IsNotNull())
                {
                    DbLogController.LogError(ex);
                }
            }
        }

        public void ClearLog()
        {
            _Clear(this.FilePath);
        }

        /// <summary>
        /// Example: a file holding "A", the separator, then "B" becomes initText followed by "B",
        /// with no separator added between them. A file without a separator is kept whole, and
        /// initText is put in front of it.
        /// </summary>
        public void InitLogFile(string initText)
        {
            if (!FilePath.FileExists())
            {
                string.Empty.Save(FilePath);
            }

            if (FilePath.FileExists())
            {
                var logFileContents = FilePath.FileReadText();

                var separatorPos = logFileContents.LastIndexOf(LINE);

                if (separatorPos != -1)
                {
                    logFileContents = logFileContents.Substring(separatorPos + LINE.Length).Trim();
                }

                logFileContents = logFileContents.Insert(0, initText);

                logFileContents.Save(FilePath);
            }
        }

        private void _Trace(string message, string logPath)
        {
            try
            {
                // CreateText is used for a missing file and AppendText otherwise, so earlier
                // entries are kept.
                using (StreamWriter w = (!File.Exists(logPath)) ? File.CreateText(logPath) : File.AppendText(logPath))
                {
                    trace(message, w);
                }
            }
            catch
            {
            }
        }

        private void _Log(string message, string logPath)
        {
            try
            {
                using (StreamWriter w = (!File.Exists(logPath)) ? File.CreateText(logPath) : File.AppendText(logPath))
                {
                    log(message, w);
                }
            }
            catch
            {
            }
        }

        private void _LogException(Exception ex, string logPath, string message = null)
        {
            try
            {
                using (StreamWriter w = (!File.Exists(logPath)) ? File.CreateText(logPath) : File.AppendText(logPath))
                {
                    logException(message, ex, w);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the write methods, this has no try, so IO errors reach the caller.
        /// </summary>
        private void _Clear(string logPath)
        {
            logPath.FileDelete();

            File.WriteAllText(logPath, string.Empty);
        }

        /// <summary>
        /// Closes the writer itself. The caller's using then disposes it again, which StreamWriter
        /// allows.
        /// </summary>
        private void trace(string message, StreamWriter w)
        {
            w.WriteLine(message);

            w.Close();
        }

        /// <summary>
        /// The date is formatted by ToShortDateStringPL and the time by the current culture's short
        /// time format.
        /// </summary>
        private void log(string message, StreamWriter w)
        {
            w.WriteLine(string.Format("{0} {1} - {2}", DateTime.Now.ToShortDateStringPL(), DateTime.Now.ToShortTimeString(), message));

            w.Close();
        }

        /// <summary>
        /// Writes a blank line and a timestamp, then the optional message, the exception message,
        /// the inner exception and the stack trace. A null inner exception produces an empty line.
        /// </summary>
        private void logException(string message, Exception ex, StreamWriter w)
        {
            w.WriteLine();
            w.WriteLine(string.Format("{0} {1}", DateTime.Now.ToShortDateStringPL(), DateTime.Now.ToShortTimeString()));

            if (!string.IsNullOrEmpty(message))
            {
                w.WriteLine(message);
            }

            w.WriteLine(ex.Message);
            w.WriteLine(ex.InnerException);
            w.WriteLine(ex.StackTrace);

            w.Close();
        }
    }
}
