/*
 * Saves the document open in the editor and uploads it to ZSI from a visible ribbon button.
 * Execute applies the same plugin-switch gate as the request action. sendZipxToZSI reads the
 * current path and stops if an existing file lacks a readable SaveFileInfo.json. It then saves,
 * re-reads the path if there was none, and uploads using the configuration stored inside that same
 * .zipx.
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
    public class SendZipxToZSIAction : ZsiActionBase, IPluginLegislatorAction
    {
        #region IPluginLegislatorAction

        public ActionButtonLocation ButtonLocation => ActionButtonLocation.Ribbon;

        public int ButtonOrder => 0;

        public string Caption => "Zapisz";

        public string Description => "Zapisz zmiany w ZSI";

        public bool Enabled => true;

        public Bitmap Icon16 => Resources.SendZIPXToZSI16;

        public Bitmap Icon32 => Resources.SendZIPXToZSI32;

        public Bitmap Icon48 => Resources.SendZIPXToZSI32;

        public string MoreInfoUrl => "http://www.vendor.example/";

        public bool Visible => true;

        public void Dispose()
        {
        }

        public object Execute()
        {
            if (Plugin.ThisPlugin.UsePlugin)
            {
                sendZipxToZSI();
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

        private void sendZipxToZSI()
        {
            string currentDocumentPath = Plugin.ControllerInstance.GetCurrentDocumentPath();

            // w przypadku pliku ZIPX sprawdzenie czy jest to plik ZSI
            if (!string.IsNullOrEmpty(currentDocumentPath) && GetSaveFileInfo(currentDocumentPath) == null)
            {
                // A file that is not a ZSI file is neither saved nor uploaded, and no message is
                // shown.
                return;
            }

            // Przed wysłaniem należy zapisać plik
            if (!Plugin.ThisPlugin.FromEvent)
            {
                // Event-triggered calls skip this save, so only user-initiated runs write the
                // document before reading it.
                Plugin.ControllerInstance.FullSaveCurrentDocument();
            }

            // A document that has never been saved has no path before the save above. The path is
            // therefore fetched again, and the ZSI check is deferred to the GetSaveFileInfo call
            // below.
            if (string.IsNullOrEmpty(currentDocumentPath))
            {
                currentDocumentPath = Plugin.ControllerInstance.GetCurrentDocumentPath();
            }

            if (!File.Exists(currentDocumentPath))
            {
                throw new Exception("Plik ZIPX nie istnieje!");
            }

            SaveFileInfo saveFileInfo = GetSaveFileInfo(currentDocumentPath);
            // If no configuration is found, nothing is uploaded and nothing is reported.
            if (saveFileInfo != null)
            {
                UploadFile(currentDocumentPath, saveFileInfo);
            }
        }
    }
}
