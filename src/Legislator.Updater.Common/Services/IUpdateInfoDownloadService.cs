/*
 * Contract for fetching and parsing the update description, raising download events, and resolving
 * the configured application directory.
 */
using Legislator.Updater.Common.Model;
using System;
using System.ComponentModel;
using System.Net;

namespace Legislator.Updater.Common.Services
{
    interface IUpdateInfoDownloadService : IDisposable
    {
        event DownloadProgressChangedEventHandler DownloadProgressChanged;
        event AsyncCompletedEventHandler DownloadFileCompleted;

        IUpdateInfo Download();

        String GetAppDirPath();
    }

}
