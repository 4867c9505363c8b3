/*
 * Downloads a build or patch zip into the configuration directory with one reused WebClient. Each
 * public Download call records which package it fetches, clears the other kind, sets FileName and
 * starts an asynchronous download. Progress is relayed through DownloadProgressChanged. On
 * completion the bytes are written to FileName before DownloadFileCompleted fires; on error the
 * error is shown and passed on in that event.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace Legislator.Updater.Common
{
    public class UpdatePackageDownloader
    {
        private DownloadWebClient client;

        public string FileName { get; private set; }
        public UpdateInfo UpdateInfo { get; private set; }
        public UpdateInfo BuildInfo { get; set; }
        public UpdateInfoBuildPatch PatchInfo { get; private set; }
        public int PatchIndex { get; set; }
        public DateTime ExeDate { get; set; }
        public UpdateInstallerLog VersionInfo { get; set; }

        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        public event AsyncCompletedEventHandler DownloadFileCompleted;

        public void Download(UpdateInfo info)
        {
            if (info != null)
            {
                UpdateInfo = info;
                PatchInfo = null;
                // A full build always uses the same file name, so a new download replaces the
                // previous zip.
                FileName = Path.Combine(Program.ConfigDir, "legislator_update.zip");

                Download(info.Url, "Pobieranie wersji " + info.Number + "...");
            }
        }

        public void Download(UpdateInfoBuildPatch patch, int patchIndex)
        {
            if (patch != null)
            {
                PatchInfo = patch;
                PatchIndex = patchIndex;
                UpdateInfo = null;
                // Patch files are named by patch number; for example, number 3 gives patch3.zip.
                FileName = Path.Combine(Program.ConfigDir, $"patch{patch.Number}.zip");

                Download(patch.Url, "Pobieranie wersji v." + patch.Number + "...");
            }
        }

        private void Download(string url, string text)
        {
            // When the URL check fails, no download starts and neither event is raised.
            if (url.IsNotNullOrEmpty())
            {
                // delete existing
                if (File.Exists(FileName))
                {
                    File.Delete(FileName);
                }

                // The client is created once and reused, so its handlers are attached only once
                // and later downloads do not duplicate them.
                if (client == null)
                {
                    client = new DownloadWebClient();
                    client.Headers.Add("User-Agent", @"Mozilla/5.0 (compatible; MSIE 11.0)");
                    client.OpenReadCompleted += new OpenReadCompletedEventHandler(client_OpenReadCompleted);
                    client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(client_DownloadProgressChanged);
                    client.DownloadDataCompleted += new DownloadDataCompletedEventHandler(client_DownloadDataCompleted);
                }

                // The proxy is fetched anew for every download, and the controller is disposed
                // right after handing it over.
                using (ProxyController proxy = new ProxyController())
                {
                    client.Proxy = proxy.GetProxy();
                }

                // The status text travels as user state and comes back in the progress and
                // completion event args.
                client.DownloadDataAsync(new Uri(url), text);
            }
        }

        private void client_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.ShowException(e.Error);
                if (DownloadFileCompleted != null)
                {
                    DownloadFileCompleted(sender, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
                }
                return;
            }

            // The file is written before listeners are told, so a handler can open FileName at
            // once; a null result raises no event.
            if (e.Result != null)
            {
                File.WriteAllBytes(FileName, e.Result);
                if (DownloadFileCompleted != null)
                {
                    DownloadFileCompleted(sender, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
                }
            }
        }

        private void client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Program.ShowException(e.Error);
            }
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(sender, e);
            }
        }
    }

    class DownloadWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest r = base.GetWebRequest(address);
            // Every request made by this client gets a 5000 ms timeout.
            r.Timeout = 5000;
            return r;
        }
    }
}
