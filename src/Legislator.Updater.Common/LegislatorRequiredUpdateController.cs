/*
 * Answers the update question by creating a fresh version-check service on each call and relaying
 * that service's download events to this controller's own subscribers. The service is disposed
 * when the call returns, so events reach subscribers only while ApplicationRequiredAnUpdate is
 * running. The executable path is built from the application directory that the download service
 * reads from the local configuration file.
 */
using Legislator.Updater.Common.Services;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace Legislator.Updater.Common
{
    public class LegislatorRequiredUpdateController : ILegislatorRequiredUpdateController
    {
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        public event AsyncCompletedEventHandler DownloadFileCompleted;

        public bool ApplicationRequiredAnUpdate()
        {
            using (ICheckVersionService checkVersionService = new CheckVersionService())
            {
                checkVersionService.DownloadFileCompleted += Service_DownloadFileCompleted;
                checkVersionService.DownloadProgressChanged += Service_DownloadProgressChanged;

                return checkVersionService.ApplicationRequiredAnUpdate();
            }
        }

        public String GetLegislatorApplicationFileName()
        {
            using (IUpdateInfoDownloadService updateInfoDownloadService = new UpdateInfoDownloadService())
            {
                // When no local configuration file exists, GetAppDirPath returns null and
                // Path.Combine throws ArgumentNullException.
                return Path.Combine(updateInfoDownloadService.GetAppDirPath(), "Legislator.exe");
            }
        }

        private void Service_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Relaying is skipped when nothing is subscribed. The sender passed on is still the
            // WebClient that raised the event, not this controller.
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(sender, e);
            }
        }

        private void Service_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (DownloadFileCompleted != null)
            {
                DownloadFileCompleted(sender, e);
            }
        }

        public void Dispose()
        {

        }
    }
}
