/*
 * Appends one error entry to a text log, creating the file if it is missing. The private writer
 * formats the entry, and any failure while opening or writing is swallowed, so logging never
 * throws to the caller.
 */
using System;
using System.IO;

namespace LegislatorWord.AddIn.Behaviour {
    public static class ErrorLog {
        public static void LogException(string message, Exception ex, string logPath) {
            try {
                if (!File.Exists(logPath)) {
                    using (StreamWriter w = File.CreateText(logPath))
                        logException(message, ex, w);
                } else {
                    using (StreamWriter w = File.AppendText(logPath))
                        logException(message, ex, w);
                }
            } catch { }
        }

        private static void logException(string message, Exception ex, StreamWriter w) {
            // A blank separator line and a date/time stamp begin the entry only when an exception
            // is given.
            if (ex != null) {
                w.WriteLine();
                w.WriteLine(string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()));
            }
            if (!string.IsNullOrEmpty(message))
                w.WriteLine(message);
            if (ex != null) {
                w.WriteLine(ex.Message);
                w.WriteLine(ex.InnerException);
                w.WriteLine(ex.StackTrace);
            }
            w.Close();
        }
    }
}
