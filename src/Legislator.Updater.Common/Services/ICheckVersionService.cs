/*
 * Contract for a disposable update check that reports whether an update is needed and forwards
 * download events.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace Legislator.Updater.Common.Services
{
    interface ICheckVersionService : IDisposable
    {
        event DownloadProgressChangedEventHandler DownloadProgressChanged;
        event AsyncCompletedEventHandler DownloadFileCompleted;

        bool ApplicationRequiredAnUpdate();
    }

}
