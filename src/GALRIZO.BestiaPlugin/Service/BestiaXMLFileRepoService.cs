/*
 * Moves files between the editor's currently open zipx document and the temp directory, and every
 * read from or write into the package goes through the editor controller. The Bestia XML is read
 * from the package under a fixed name or, if it is not there, chosen in a file dialog.
 * IsBestiaFileSavedInZipx records which of the two happened, and SaveBestaXMLInZipxFile embeds the
 * XML only when it came from outside. Attachments are added by converting RTF text to docx or by
 * appending Excel files; the matching entries in the package's Properties\internal.xml are then
 * patched and that file is appended back. Temp files get GUID names so they do not collide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using GALRIZO.BestiaPlugin.Actions.Wizzards;
using GALRIZO.BestiaPlugin.Utils;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Service
{
    public class BestiaXMLFileRepoService : IBestiaXMLFileRepoService
    {
        private readonly IFileDialogComunicationService fileDialogComunicationService;
        public const string file_NAME_BESTIA_XML = "uchwalabestia.xml";
        /// <summary>
        /// Set to true only when the XML was found inside the package, and nothing in this class
        /// sets it back to false, so one instance remembers it across calls.
        /// </summary>
        public bool IsBestiaFileSavedInZipx { get; set; }

        public IController PluginApiController { get; }

        public BestiaXMLFileRepoService(IController bestiaApiController)
        {
            this.PluginApiController = bestiaApiController;
            this.fileDialogComunicationService = new FileDialogComunicationServiceImp();

        }

        /// <summary>
        /// Returns a temp copy of the XML embedded in the current document, or else the path from
        /// the open-file dialog, which is an empty string when the user cancels. Unlike
        /// GetBestiaXmlFileFormZipx, it does not reject an unsaved document.
        /// </summary>
        public string GetPathToBestiaXML()
        {
            var zipxDocumentPath = this.PluginApiController.GetCurrentDocumentPath();
            var tempFolder = this.PluginApiController.GetDefaultTempDirectory();
            var tempBestiaXml = this.PluginApiController.GetCustomFile(zipxDocumentPath, file_NAME_BESTIA_XML);

            // A null payload and a zero-length payload both mean that no XML is embedded.
            if (tempBestiaXml != null && tempBestiaXml.Length > 0)
            {
                // The temp file name is a bare GUID with no .xml extension.
                var path = Path.Combine(tempFolder, Guid.NewGuid().ToString());

                ExtensionStream.ToFile(path, tempBestiaXml);
                this.IsBestiaFileSavedInZipx = true;
                return path;
            }
            else
            {
                return GetPathToBestiaXMLShowDialog();
            }
        }

        /// <summary>
        /// Does the same extraction as GetPathToBestiaXML, but an unsaved document (empty path)
        /// throws, and a missing embedded file returns an empty string instead of opening a dialog.
        /// </summary>
        public string GetBestiaXmlFileFormZipx()
        {
            var zipxDocumentPath = this.PluginApiController.GetCurrentDocumentPath();

            if (string.IsNullOrEmpty(zipxDocumentPath))
            {
                throw new Exception("Dodatek Bestia wymaga zapisania dokumentu edytora przez wygenerowaniem raportu. Proszę zapisać dokument");
            }

            var tempFolder = this.PluginApiController.GetDefaultTempDirectory();
            var tempBestiaXml = this.PluginApiController.GetCustomFile(zipxDocumentPath, file_NAME_BESTIA_XML);

            if (tempBestiaXml != null && tempBestiaXml.Length > 0)
            {
                var path = Path.Combine(tempFolder, Guid.NewGuid().ToString());

                ExtensionStream.ToFile(path, tempBestiaXml);
                this.IsBestiaFileSavedInZipx = true;
                return path;
            }
            else
            {
                return string.Empty;
            }
        }

        public string GetPathToBestiaXMLShowDialog()
        {
            return this.fileDialogComunicationService.OpenXmlFileDialog();
        }

        /// <summary>
        /// Embeds the chosen XML only if it did not already come from the package, and only when
        /// both the document and the XML file exist on disk; otherwise it returns without doing
        /// anything.
        /// </summary>
        public void SaveBestaXMLInZipxFile(string pathToXmlFile)
        {

            if (!this.IsBestiaFileSavedInZipx)
            {
                var zipxFilePath = this.PluginApiController.GetCurrentDocumentPath();
                if (File.Exists(zipxFilePath) && File.Exists(pathToXmlFile))
                {
                    SaveBestiaXMLInZipxFile(zipxFilePath, pathToXmlFile);
                }
            }
        }

        internal void SaveBestiaXMLInZipxFile(string zipxFilePath, string pathToXmlFile)
        {
            // The copy sits in its own GUID folder so that it can carry the fixed name
            // uchwalabestia.xml, the name the package entry is read back under, without clashing
            // with other temp files.
            var pathTempDir = Path.Combine(this.PluginApiController.GetDefaultTempDirectory(), Guid.NewGuid().ToString());
            var pathTempfileBestia = Path.Combine(pathTempDir, file_NAME_BESTIA_XML);

            if (!Directory.Exists(pathTempDir))
            {
                Directory.CreateDirectory(pathTempDir);
            }

            File.Copy(pathToXmlFile, pathTempfileBestia);
            this.PluginApiController.AppendCustomFile(zipxFilePath, pathTempfileBestia);

            // Cleanup runs after the append; a failed delete is swallowed, so the embed still
            // counts as done.
            try
            {
                File.Delete(pathTempfileBestia);
                Directory.Delete(pathTempDir);
            }
            catch
            {
                //Nie cutować - nie mam możliwości usuniecia pliku. 
                //Najprawdopodobniej zostanie zamknięty z systemu lub odpowiedni proces/opreacja na nim zachodzi.
                //Minimalne ryzyko martwego pliku
            }
        }

        /// <summary>
        /// Only checks that the document exists on disk and throws if it does not; it never saves
        /// the document itself.
        /// </summary>
        public void RequestDocumentSaving()
        {
            var zipxFilePath = this.PluginApiController.GetCurrentDocumentPath();

            if (!File.Exists(zipxFilePath))
            {
                throw new Exception("Dokument nie został zapisany! Do wygenerowania raportu plik ZIPX musi być zapisany. Przejdź do menu 'Plik' i wybierz opcję 'Zapisz'.");
            }
        }

        public string SaveRtfTextToFile(string fileContent)
        {
            // The text is turned into bytes with StringExtensions.ToByteArray and written to a
            // GUID-named .rtf file in temp, and the path is returned for the caller.
            var fileName = string.Format("{0}.rtf", Guid.NewGuid().ToString());
            var fileTmpemPath = Path.Combine(this.PluginApiController.GetDefaultTempDirectory(), fileName);

            ExtensionStream.ToFile(fileTmpemPath, StringExtensions.ToByteArray(fileContent));
            return fileTmpemPath;
        }

        public string SaveGeneratedLegalActXMLToTempFolder(XElement actXml)
        {
            var fileName = string.Format("{0}.xml", Guid.NewGuid().ToString());
            var fileTmpemPath = Path.Combine(this.PluginApiController.GetDefaultTempDirectory(), fileName);

            actXml.Save(fileTmpemPath);
            return fileTmpemPath;
        }

        /// <summary>
        /// Only builds a unique .zipx path in temp; no file is created.
        /// </summary>
        public string GetTempSaveFilePath()
        {
            var fileName = string.Format("{0}.zipx", Guid.NewGuid().ToString());

            var fileTmpemPath = Path.Combine(this.PluginApiController.GetDefaultTempDirectory(), fileName);

            return fileTmpemPath;
        }

        /// <summary>
        /// Throws when the user cancels, so callers need no empty-path check.
        /// </summary>
        public string GetSaveFilePath()
        {

            var saveDialog = new SaveFileDialog();
            saveDialog.Filter = "*.zipx|*.zipx";
            if (saveDialog.ShowDialog() == DialogResult.OK)
            {
                return saveDialog.FileName;
            }
            else
            {
                throw new Exception("Nie wybrano pliku do zapisu");
            }
        }

        /// <summary>
        /// Converts the RTF text to docx through the controller and copies it into a GUID folder
        /// under attachmentFileName, so the package entry gets that name. It then appends the file
        /// to the package's Content folder and sets GenerateSimpleXml on its internal.xml entry.
        /// </summary>
        internal void AddRftAttachmentToZipx(string rftContent, string zipxFilePath, string attachmentFileName)
        {
            var rftPath = SaveRtfTextToFile(rftContent);
            var docxPath = Path.Combine(this.PluginApiController.GetDefaultTempDirectory(), string.Format("{0}.docx", Guid.NewGuid().ToString()));
            var tempFolderOperaton = Path.Combine(this.PluginApiController.GetDefaultTempDirectory(), Guid.NewGuid().ToString());

            Directory.CreateDirectory(tempFolderOperaton);
            this.PluginApiController.ConvertRtfFileToDocx(rftPath, docxPath);

            // If the conversion produced no docx, nothing is added and no error is raised; the
            // temp folder and the .rtf file stay behind.
            if (File.Exists(docxPath))
            {
                var pathToAttachmentDocumentTempFile = Path.Combine(tempFolderOperaton, attachmentFileName);
                File.Copy(docxPath, pathToAttachmentDocumentTempFile);
                this.PluginApiController.AppendFile(zipxFilePath, pathToAttachmentDocumentTempFile, "Content");
                AddRftAttachmentMetadataToZipx(zipxFilePath, attachmentFileName, tempFolderOperaton);
                try
                {
                    File.Delete(docxPath);
                    File.Delete(pathToAttachmentDocumentTempFile);
                    Directory.Delete(tempFolderOperaton);
                }
                catch
                {
                    //Nie cutować - nie mam możliwości usuniecia pliku. 
                    //Najprawdopodobniej zostanie zamknięty z systemu lub odpowiedni proces/opreacja na nim zachodzi.
                    //Minimalne ryzyko martwego pliku
                }
            }
        }

        /// <summary>
        /// Appends each Excel file without a target folder, then writes all their titles and flags
        /// into internal.xml in one pass. An empty list changes nothing.
        /// </summary>
        internal void AddExcelFilesToZipx(string zipxFilePath, List<ExcelResponseModel> filesExcel)
        {

            if (filesExcel.Count == 0)
            {
                return;
            }

            foreach (var itemExcel in filesExcel)
            {
                this.PluginApiController.AppendFile(zipxFilePath, itemExcel.FilePath);
            }

            this.AddInternalPropertiesMetadata(zipxFilePath, filesExcel);
        }

        private void AddInternalPropertiesMetadata(string zipxFilePath, List<ExcelResponseModel> filesExcel)
        {

            if (filesExcel.Count == 0)
            {
                return;
            }

            var internalXml = this.PluginApiController.GetFile(zipxFilePath, "Properties\\internal.xml");

            if (internalXml != null)
            {
                var internalXmlModified = XElement.Load(new MemoryStream(internalXml));

                foreach (var item in filesExcel)
                {
                    // Entries are matched on FileName among the direct children of the root. Every
                    // child must have a FileName element or the lookup throws, and files with no
                    // matching entry are skipped.
                    var fileElement = internalXmlModified.Elements().Where(x => x.Element(XName.Get("FileName", x.Name.NamespaceName)).Value == item.FileName).FirstOrDefault();

                    if (fileElement != null)
                    {
                        fileElement.Element(XName.Get("RelationType", fileElement.Name.NamespaceName)).Value = item.RelationType;
                        fileElement.Element(XName.Get("Title", fileElement.Name.NamespaceName)).Value = item.Title;
                        fileElement.Element(XName.Get("DrawBinaryTitle", fileElement.Name.NamespaceName)).Value = item.DrawBinaryTitle.ToString();
                        fileElement.Element(XName.Get("DrawBinaryHeader", fileElement.Name.NamespaceName)).Value = item.DrawBinaryHeader.ToString();
                    }
                }

                // The patched file is saved directly in the temp directory as internal.xml, so the
                // appended entry keeps that name.
                var tempFolderOperaton = Path.Combine(this.PluginApiController.GetDefaultTempDirectory(), "internal.xml");

                internalXmlModified.Save(tempFolderOperaton);
                this.PluginApiController.AppendFile(zipxFilePath, tempFolderOperaton, "Properties");
            }
        }

        private void AddRftAttachmentMetadataToZipx(string zipxFilePath, string attachmentFileName, string tempFolderOperaton)
        {
            var internalXml = this.PluginApiController.GetFile(zipxFilePath, "Properties\\internal.xml");

            if (internalXml != null)
            {
                var internalXmlModified = XElement.Load(new MemoryStream(internalXml));

                // Unlike the Excel path, this searches all descendants named Item, and
                // internal.xml is rewritten only when the attachment is found there.
                var fileElement = internalXmlModified.Descendants().Where(x => x.Name.LocalName == "Item" && x.Element(XName.Get("FileName", x.Name.NamespaceName)).Value == attachmentFileName)
                    .FirstOrDefault();

                if (fileElement != null)
                {
                    fileElement.Element(XName.Get("GenerateSimpleXml", fileElement.Name.NamespaceName)).Value = "true";
                    var tempFolderOperatonInter = Path.Combine(tempFolderOperaton, "internal.xml");

                    internalXmlModified.Save(tempFolderOperatonInter);
                    this.PluginApiController.AppendFile(zipxFilePath, tempFolderOperatonInter, "Properties");
                }
            }
        }
    }
}
