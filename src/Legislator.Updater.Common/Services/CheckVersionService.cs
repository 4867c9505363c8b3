/*
 * Decides whether an update is needed by downloading the update description and comparing its
 * latest date with the link time stamped into an installed executable. Download events from the
 * inner download service are relayed unchanged through this service's own events. An update is
 * reported only when a description was obtained and its latest date is strictly later than that
 * timestamp.
 */
using Legislator.Updater.Common.Model;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace Legislator.Updater.Common.Services
{
    class CheckVersionService : ICheckVersionService
    {
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        public event AsyncCompletedEventHandler DownloadFileCompleted;

        public bool ApplicationRequiredAnUpdate()
        {
            using (var svc = new UpdateInfoDownloadService())
            {
                svc.DownloadFileCompleted += Service_DownloadFileCompleted;
                svc.DownloadProgressChanged += Service_DownloadProgressChanged;

                IUpdateInfo updateInfo = svc.Download();
                if (updateInfo != null)
                {
                    // A missing executable yields MinValue, so any update date later than MinValue
                    // counts as newer.
                    DateTime applicationVersion = RetrieveLinkerTimestamp(Path.Combine(svc.GetAppDirPath(), "VELVENEX.UI.exe"));
                    if (updateInfo.LatestDate > applicationVersion)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the first 2048 bytes and follows the PE layout. The 32-bit value at offset 60
        /// gives the position of the PE header, and the linker time stamp sits 8 bytes past it,
        /// after the signature, machine and section-count fields.
        /// </summary>
        private DateTime RetrieveLinkerTimestamp(String filePath)
        {
            if (!File.Exists(filePath))
            {
                return DateTime.MinValue;
            }
            int peHeaderOffset = 60;
            int linkerTimestampOffset = 8;
            byte[] b = new byte[2048];
            Stream s = null;
            try
            {
                s = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(b, peHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(b, i + linkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            // The stamp counts seconds since the Unix epoch; for example, 86400 lands one day
            // after it.
            dt = dt.AddSeconds(secondsSince1970);
            // Converts to local time by adding only the whole-hour part of the current UTC offset.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);

            return dt;
        }

        private void Service_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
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
