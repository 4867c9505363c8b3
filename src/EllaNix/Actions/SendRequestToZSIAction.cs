/*
 * Uploads a request file to the ZSI web service from an action whose Visible is false. Execute
 * checks the plugin switch. sendRequestToZSI then validates RequestFilePath and searches the .zipx
 * files in the same folder for a SaveFileInfo.json configuration. It passes the request file and
 * that configuration to the base class UploadFile. RequestFilePath must be set before Execute
 * runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VELVENEX.Editor.Plugins.Core;
using EllaNix.Model;
using EllaNix.Properties;
using EllaNix.ZsiServices;

namespace EllaNix.Actions
{
    public class SendRequestToZSIAction : ZsiActionBase, IPluginLegislatorAction
    {
        #region IPluginLegislatorAction

        public ActionButtonLocation ButtonLocation => default(ActionButtonLocation);

        public int ButtonOrder => 0;

        public string Caption => "Zapisz";

        public string Description => "Zapisz zmiany w ZSI";

        public bool Enabled => true;

        public Bitmap Icon16 => Resources.SendZIPXToZSI16;

        public Bitmap Icon32 => Resources.SendZIPXToZSI32;

        public Bitmap Icon48 => Resources.SendZIPXToZSI32;

        public string MoreInfoUrl => "http://www.vendor.example/";

        public bool Visible => false;

        public void Dispose()
        {
        }

        /// <summary>
        /// If plugin functions are off, the warning appears only for calls not raised by an event.
        /// When the call returns normally, FromEvent is reset so the next call counts as
        /// user-initiated unless it is set again.
        /// </summary>
        public object Execute()
        {
            if (Plugin.ThisPlugin.UsePlugin)
            {
                sendRequestToZSI();
            }
            else if (!Plugin.ThisPlugin.FromEvent)
            {
                MessageBox.Show("Funkcje dodatku nie są włączone!", Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (Plugin.ThisPlugin.FromEvent)
            {
                Plugin.ThisPlugin.FromEvent = false;
            }

            return this;
        }

        #endregion IPluginLegislatorAction

        /// <summary>
        /// Ścieżka do otwieranego wniosku
        /// </summary>
        internal string RequestFilePath { get; set; }

        /// <summary>
        /// The checks run in order and each failure throws with its own message. The configuration
        /// comes from a sibling .zipx, but the file that gets uploaded is the request file itself.
        /// </summary>
        private void sendRequestToZSI()
        {
            if (string.IsNullOrEmpty(RequestFilePath))
            {
                throw new Exception("Nie przekazano do dodatku ścieżki pliku wniosku o ogłoszenie!");
            }

            if (!File.Exists(RequestFilePath))
            {
                throw new Exception("Plik wniosku nie istnieje!");
            }

            SaveFileInfo saveFileInfo = GetSaveFileInfoFromRequest(RequestFilePath);
            if (saveFileInfo == null)
            {
                throw new Exception("W pliku ZIPX nie znaleziono pliku konfiguracyjnego SaveFileInfo.json!");
            }

            UploadFile(RequestFilePath, saveFileInfo);
        }

        /// <summary>
        /// Returns the first .zipx, in the order Directory.GetFiles lists them, whose
        /// SaveFileInfo.json entry exists and parses. Files without the entry or with unreadable
        /// JSON are skipped. The result is null when no .zipx qualifies. The GetCustomFile call
        /// here has no try block, so its exceptions reach the caller.
        /// </summary>
        private SaveFileInfo GetSaveFileInfoFromRequest(string requestFilePath)
        {
            string[] zipxFiles = Directory.GetFiles(Path.GetDirectoryName(requestFilePath), "*.zipx");
            if (zipxFiles != null && zipxFiles.Length > 0)
            {
                foreach (string zipxFile in zipxFiles)
                {
                    byte[] customFileData = Plugin.ControllerInstance.GetCustomFile(zipxFile, "SaveFileInfo.json");
                    if (customFileData != null)
                    {
                        SaveFileInfo saveFileInfo = GetSaveFileInfo(customFileData);
                        if (saveFileInfo != null)
                        {
                            return saveFileInfo;
                        }
                    }
                }
            }
            return null;
        }
    }
}
