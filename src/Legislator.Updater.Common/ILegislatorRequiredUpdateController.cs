/*
 * Contract for asking whether the application needs an update, following that check's download
 * events, and finding the application executable's path.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace Legislator.Updater.Common
{
    public interface ILegislatorRequiredUpdateController : IDisposable
    {
        event DownloadProgressChangedEventHandler DownloadProgressChanged;
        event AsyncCompletedEventHandler DownloadFileCompleted;

        bool ApplicationRequiredAnUpdate();

        String GetLegislatorApplicationFileName();
    }
}
