using System;

namespace Legislator.Configuration.Controllers
{    
    /// <summary>
    /// The kinds of entries written to the database log.
    /// </summary>
    public enum DbLogOperationType { Start, Error, Info, Stop }
    /// <summary>
    /// Writes application start, stop, errors and informational messages to the database log.
    /// </summary>
    public interface IDbLogControllerSingleton : IDisposable
    {
        IConfigFileControllerSingleton ConfigFileController { get; }
        void ApplicationStarts();
        void ApplicationStops();
        void LogError(Exception ex);
        void LogInfo(string message);
    }
}
