/*
 * Shared ZSI plumbing for the save actions. It reads and writes the SaveFileInfo.json entry inside
 * a .zipx through the editor controller and uploads a file to the LegislatorWS SOAP service. The
 * read helpers swallow every exception and return null, so callers treat missing, unreadable and
 * malformed configuration the same way. UploadFile creates the remote document on the first upload
 * and stores the returned Id, and later uploads save over that Id.
 */
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using VELVENEX.Editor.Plugins.Core;
using EllaNix.Model;
using EllaNix.ZsiServices;

namespace EllaNix.Actions
{
    public abstract class ZsiActionBase
    {
        protected ProgressForm WaitForm { get; set; }

        protected int ProgressPercentage { get; set; }

        protected SaveFileInfo GetSaveFileInfo(string zipxFilePath)
        {
            try
            {
                byte[] jsonData = Plugin.ControllerInstance.GetCustomFile(zipxFilePath, "SaveFileInfo.json");
                return GetSaveFileInfo(jsonData);
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Serializes the configuration through the controller and appends it to the archive under
        /// SaveFileInfo.json. It returns false on null data or on any exception, and UploadFile
        /// ignores this result.
        /// </summary>
        protected bool SaveSaveFileInfo(SaveFileInfo saveFileInfo, string zipxFilePath)
        {
            try
            {
                byte[] data = Plugin.ControllerInstance.SerializeObject(saveFileInfo).ToByteArray();
                if (data != null)
                {
                    Plugin.ControllerInstance.AppendCustomFile(zipxFilePath, "SaveFileInfo.json", data);
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// A null array makes Encoding.GetString throw, and the catch block turns that into a null
        /// result.
        /// </summary>
        protected SaveFileInfo GetSaveFileInfo(byte[] jsonData)
        {
            try
            {
                string jsonString = Encoding.UTF8.GetString(jsonData);
                return Plugin.ControllerInstance.DeserializeObject<SaveFileInfo>(jsonString);
            }
            catch
            {
            }
            return null;
        }

        protected void UploadFile(string filePath, SaveFileInfo saveFileInfo)
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            // 20,000,000 × 10 gives a 200,000,000-byte limit on replies, far above the
            // BasicHttpBinding default of 65,536.
            binding.MaxReceivedMessageSize = 20_000_000L * 10;

            // The endpoint is taken from the file's configuration and a fresh binding is built for
            // each call, so no application config file is involved.
            EndpointAddress endpointAddress = new EndpointAddress(saveFileInfo.Url);
            using (LegislatorWSClient webServiceClient = new LegislatorWSClient(binding, endpointAddress))
            {
                // An empty Id means the document does not yet exist on the service.
                if (string.IsNullOrEmpty(saveFileInfo.Id))
                {
                    // create returns the new remote Id, which is written back into filePath's
                    // SaveFileInfo.json. The next upload of that file then takes the save branch.
                    // A failed write is not reported.
                    saveFileInfo.Id = webServiceClient.create(saveFileInfo.Token, Path.GetFileName(filePath), File.ReadAllBytes(filePath));
                    SaveSaveFileInfo(saveFileInfo, filePath);

                }
                else
                {
                    // In the service contract save is one-way, so nothing comes back to confirm
                    // it.
                    webServiceClient.save(saveFileInfo.Id, saveFileInfo.Token, Path.GetFileName(filePath), File.ReadAllBytes(filePath));
                }
            }
        }

        private void Client_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            if (WaitForm == null || WaitForm.IsDisposed)
            {
                WaitForm = new ProgressForm();
                WaitForm.SetText("Wysyłanie...");
                WaitForm.SetProgress(0);
                WaitForm.Show();
            }

            if (e.ProgressPercentage != ProgressPercentage)
            {
                ProgressPercentage = e.ProgressPercentage;
                WaitForm.SetProgress(ProgressPercentage);
            }
        }

        private void Client_UploadFileCompleted(object sender, UploadFileCompletedEventArgs e)
        {
            if (WaitForm != null && !WaitForm.IsDisposed)
            {
                WaitForm.Close();
            }
        }
    }
}
