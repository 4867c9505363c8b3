/*
 * Declares a logging contract: a file path, trace, plain and exception entries, clearing and
 * initialisation, plus the configuration and database-log controllers it exposes.
 */
using System;

namespace Legislator.Configuration.Controllers
{
    public interface ILogFileControllerSingleton
    {
        string FilePath { get; }
        IConfigFileControllerSingleton ConfigFileController { get; }
        IDbLogControllerSingleton DbLogController { get; }

        void Trace(string message);
        void Log(string message);
        void LogException(Exception ex, string message = null);
        void ClearLog();
        void InitLogFile(string initText);
    }
}
