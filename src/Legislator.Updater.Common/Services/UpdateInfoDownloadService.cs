/*
 * Downloads the update description into a per-user folder under local application data and parses
 * it into an UpdateInfo. The URL comes from an UpdateFileUrl setting in the application's .config
 * file, found through a local configuration file that records the application path; a built-in
 * fallback is used when no setting is found. The file is fetched under a temporary .dat name. It
 * is copied over the cached .xml only when the download succeeded and is non-empty, so a failed
 * download leaves the previous cache in place for parsing.
 */
using Legislator.Updater.Common.Model;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Legislator.Updater.Common.Services
{
    class UpdateInfoDownloadService : IUpdateInfoDownloadService
    {
        public event DownloadProgressChangedEventHandler DownloadProgressChanged;
        public event AsyncCompletedEventHandler DownloadFileCompleted;

        public IUpdateInfo Download()
        {
            String updateFileUrl = GetUpdateFileUrl();
            String updateFilePath = Path.Combine(GetConfigDirPath(), "CheckUpdate.xml");
            String updateFilePathTemp = Path.Combine(GetConfigDirPath(), "CheckUpdate.dat");
            // A leftover temporary file from an earlier run is removed so the size check below
            // cannot accept stale content.
            if (File.Exists(updateFilePathTemp))
            {
                File.Delete(updateFilePathTemp);
            }
            using (WebClient client = new WebClient())
            {
                client.DownloadProgressChanged += client_DownloadProgressChanged;
                client.DownloadFileCompleted += client_DownloadFileCompleted;
                bool downloadFailed = false;
                bool downloadCompleted = false;
                // This handler is attached after the relaying handler and records the outcome that
                // the wait loop and the copy step depend on.
                client.DownloadFileCompleted += (s, e) => { downloadFailed = e.Error != null || e.Cancelled; downloadCompleted = true; };
                client.DownloadFileAsync(new Uri(updateFileUrl), updateFilePathTemp);
                // IsBusy turns false before the completed event is raised, so the loop also waits
                // for the event that tells whether the download failed.
                while (client.IsBusy || !downloadCompleted)
                {
                    Thread.Sleep(50);
                    // Pumping Windows Forms messages lets the completion event, which WebClient
                    // posts to the calling thread's synchronization context, actually run on a UI
                    // thread. Without it, such a caller would never see downloadCompleted become
                    // true.
                    Application.DoEvents();
                }
                if (!downloadFailed && File.Exists(updateFilePathTemp) && new FileInfo(updateFilePathTemp).Length > 0)
                {
                    File.Copy(updateFilePathTemp, updateFilePath, true);
                }

                if (File.Exists(updateFilePathTemp))
                {
                    File.Delete(updateFilePathTemp);
                }

                // This branch is reached even after a failed download when an older cache exists.
                // Download returns null only when no cached file has ever been written.
                if (File.Exists(updateFilePath))
                {
                    return new UpdateInfo(updateFilePath);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the application's .config file as plain XML and takes the value of the first add
        /// element, in any namespace, whose key attribute is UpdateFileUrl.
        /// </summary>
        String GetUpdateFileUrl()
        {
            String appDirPath = GetAppDirPath();
            if (appDirPath != null)
            {
                String configFilePath = Path.Combine(appDirPath, "Legislator.exe.config");
                if (File.Exists(configFilePath))
                {
                    var xml = XElement.Load(configFilePath);
                    var el = xml.Descendants().Where(x => x.Name.LocalName == "add" && x.Attribute("key") != null && x.Attribute("key").Value == "UpdateFileUrl").FirstOrDefault();
                    if (el != null)
                    {
                        return el.Attribute("value").Value;
                    }
                }
            }
            return "http://files.example/download/legislator/update2.xml";
        }

        /// <summary>
        /// Reads the ApplicationPath attribute from the root element of the local configuration
        /// file. It returns null when that file is absent, which makes GetUpdateFileUrl fall back
        /// to its built-in URL.
        /// </summary>
        public String GetAppDirPath()
        {
            string filePath = GetConfigFilePath();
            if (File.Exists(filePath))
            {
                return XElement.Load(filePath).Attribute("ApplicationPath").Value;
            }
            return null;
        }

        String GetConfigDirPath()
        {
            string dirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator");
            if (!Directory.Exists(dirPath))
            {
                Directory.CreateDirectory(dirPath);
            }
            return dirPath;
        }

        /// <summary>
        /// A ChooseConfigurationFile.xml in the per-user folder redirects to another configuration
        /// file, whose path is the root element's text. Otherwise the default Legislator.Data.conf
        /// in the same folder is used.
        /// </summary>
        String GetConfigFilePath()
        {
            String chooseConfigFilePath = Path.Combine(GetConfigDirPath(), "ChooseConfigurationFile.xml");
            if (File.Exists(chooseConfigFilePath))
            {
                return XElement.Load(chooseConfigFilePath).Value;
            }
            return Path.Combine(GetConfigDirPath(), "Legislator.Data.conf");
        }

        /// <summary>
        /// Passes on the WebClient's sender and arguments unchanged, so subscribers higher up can
        /// read Error and Cancelled themselves.
        /// </summary>
        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (DownloadFileCompleted != null)
            {
                DownloadFileCompleted(sender, e);
            }
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (DownloadProgressChanged != null)
            {
                DownloadProgressChanged(sender, e);
            }
        }

        public void Dispose()
        {

        }

    }

}
