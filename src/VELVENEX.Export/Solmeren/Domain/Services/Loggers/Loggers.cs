using System;
using Solmeren.Common.Logger;

namespace Solmeren.Domain.Services.Loggers
{
    /// <summary>
    /// A logger of the export services: messages by level, an error with its exception.
    /// </summary>
    public interface ILoggerService
    {
        void Trace(string format, params object[] args);
        void Debug(string message);
        void Info(string message);
        void Warn(string message);
        void Error(string message, Exception ex);
    }

    /// <summary>
    /// Writes to the suite's file log (SolmerenLogger, 052), which keeps the threshold and path of its settings; that log
    /// has no trace or debug level, so those messages go in as information.
    /// </summary>
    public class NLogService : ILoggerService
    {
        public void Trace(string format, params object[] args) => SolmerenLogger.Log(ErrorLevels.Info, string.Format(format, args));

        public void Debug(string message) => SolmerenLogger.Log(ErrorLevels.Info, message);

        public void Info(string message) => SolmerenLogger.Log(ErrorLevels.Info, message);

        public void Warn(string message) => SolmerenLogger.Log(ErrorLevels.Warning, message);

        public void Error(string message, Exception ex) => SolmerenLogger.Log(ErrorLevels.Error, message, ex);
    }
}
