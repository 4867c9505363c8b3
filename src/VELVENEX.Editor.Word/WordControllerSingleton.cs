/*
 * Checks the licence, the installed Word version and Word's PDF export support before the add-in
 * may start, and runs its setup when needed. Also turns ZIPX archives into Word documents and
 * stores edited documents back into them, and builds new documents and templates from .docx, .rtf
 * or .doc sources. New documents are built in a temporary folder and stamped with a LegislatorInfo
 * custom XML block by AddLegislatorInfoToWordDocument, then opened through the shell. On save,
 * OnWordDocumentSave writes the edited .docx, forced formatting options and mark metadata taken
 * from template attributes into the archive. The detected Word version and export add-in state are
 * cached in fields, so CanMagicStart detects them only once per instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using CommonShared;
using CommonShared.Extensions;
using CommonShared.Enumerations;
using VELVENEX.Export;
using VELVENEX.Editor.Word.Forms;
using VELVENEX.Editor.Word.Magic;
using Ionic.Zip;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;
using Legislator.Magic.Setup.Controllers.AddinInstallerControllers;
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using LegislatorWord.Configuration;
using LegislatorWord.Common.Configuration;
using LegislatorWord.DocTree.Logic;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Templates;
using MagicGovernment = Solmeren.Zipx.Legislator.Magic.Government;
using VELVENEX.Editor.Word.Properties;
namespace VELVENEX.Editor.Word
{
    /// <summary>
    /// Contols main system tasks
    /// </summary>
    public class WordControllerSingleton : IWordControllerSingleton, IDisposable
    {
        #region Konstruktor

        /// <summary>
        /// Controls application
        /// </summary>
        /// <param name="messageBoxController">Message box controller</param>
        public WordControllerSingleton(
            IMessageBoxControllerSingleton messageBoxController
            , ILicenseKeyValidatorControllerSingleton licenseKeyValidatorController
            , IZipxConfigurationControllerSingleton zipxConfigurationController)
        {
            // Only three controllers are passed in; the log and config controllers are read from
            // the message box controller's chain, so all of them share the same logging and
            // configuration instances.
            this.MessageBoxController = messageBoxController;
            this.LogFileController = this.MessageBoxController.LogFileController;
            this.ConfigFileController = this.LogFileController.ConfigFileController;
            this.LicenseKeyValidatorController = licenseKeyValidatorController;
            this.ZipxConfigurationController = zipxConfigurationController;
        }

        #endregion

        #region Właściwości

        /// <summary>
        /// Current command line path
        /// </summary>
        public string CurrentCommandLineFilePath { get; set; }

        /// <summary>
        /// Message box
        /// </summary>
        public IMessageBoxControllerSingleton MessageBoxController { get; private set; }

        /// <summary>
        /// Log controller
        /// </summary>
        public ILogFileControllerSingleton LogFileController { get; private set; }

        /// <summary>
        /// App configuration
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// License key controller
        /// </summary>
        public ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; private set; }

        /// <summary>
        /// Zipx conf controller
        /// </summary>
        public IZipxConfigurationControllerSingleton ZipxConfigurationController { get; private set; }

        #endregion
        /// <summary>
        /// Null until CanMagicStart first checks for the PDF/XPS export add-in; after that the
        /// stored answer is reused, so a missing add-in raises the same error on every later call
        /// without checking the disk again.
        /// </summary>
        private Boolean? IsPdfXpsPluginInstalled;
        /// <summary>
        /// Attribute symbols that setMarkInfo looks for among template attributes to fill the
        /// mark's legislative bodies, number, date and title.
        /// </summary>
        private const string LEGISLATIVE_BODY_SYMBOL = "organ_wydajacy";
        private const string DOC_NUMBER_SYMBOL = "nr_dokumentu";
        private const string DOC_DATE_SYMBOL = "data_dokumentu";
        private const string DOC_TITLE_SYMBOL = "przedmiot_regulacji";
        /// <summary>
        /// Messages thrown by CanMagicStart when the PDF export add-in or a supported Word is
        /// missing.
        /// </summary>
        private const string ERROR_PLUGIN = "Nie zainstalowano wymaganego dodatku programu Word do zapisywania plików PDF! Doinstaluj wymagany dodatek.";
        private const string ERROR_WORD = "Nie zainstalowano wymaganego programu Microsoft Office Word w wersji 2007 lub nowszej!";
        private object missing = System.Reflection.Missing.Value;
        /// <summary>
        /// None means not yet detected. CanMagicStart replaces it with the result of
        /// GetInstalledWordVersion on first use and keeps it, including NotInstalled, which then
        /// throws on each later call.
        /// </summary>
        private WordVersion CurrentWordVersion = WordVersion.None;
        #region Metody
        /// <summary>
        /// Decides whether the add-in may start, in a fixed order: licence first, then Word, then
        /// the PDF export add-in, and only then installation of the right add-in variant. A failed
        /// licence returns Success false, while a missing Word or export add-in throws. Any setup
        /// run is synchronous, so this method blocks until the setup process exits.
        /// </summary>
        public ICanStartMagicResult CanMagicStart()
        {
            bool canStart = false;

            if (!this.IsValidPluginLicence())
            {
                return new CanStartMagicResult
                {
                    Success = false
                };
            }

            if (CurrentWordVersion == WordVersion.None)
            {
                // Detection is costly because its last stage launches Word, so it runs only while
                // the cached value is still None.
                CurrentWordVersion = GetInstalledWordVersion();
            }

            if (CurrentWordVersion == WordVersion.NotInstalled)
            {
                throw new Exception(ERROR_WORD);
            }

            if (IsPdfXpsPluginInstalled.IsNull())
            {
                // First call: the export add-in is checked and the answer cached before deciding;
                // both branches throw the same error when it is missing.
                IsPdfXpsPluginInstalled = PdfXpsPluginInstalled(CurrentWordVersion);
                if (!IsPdfXpsPluginInstalled.Value)
                {
                    throw new Exception(ERROR_PLUGIN);
                }
            }
            else
            {
                if (!IsPdfXpsPluginInstalled.Value)
                {
                    throw new Exception(ERROR_PLUGIN);
                }
            }

            bool IsGovernment = false;

            // The default institution's tax id decides between the government and the standard
            // add-in; the checker is disposed right after this one lookup.
            using (var IsCurrentInstGov = new MagicGovernment.WhetherCurrentInstitutionIsGovernmentDepartmentOrCentralOffice())
            {
                IsGovernment = IsCurrentInstGov.GetWhetherCurrentInstitutionIsGovernmentDepartmentOrCentralOffice(this.ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId);
            }

            // The wait form is closed here, before the setup process below can be started and
            // waited on.
            WaitForm.Hide();

            if (IsGovernment)
            {
                using (var controllerMagicGovAddinInstaller = new MagicGovAddInInstaller())
                {
                    // Not installed runs the government setup, installed but outdated runs it with
                    // the update switch, and otherwise the add-in is ready. After a setup run,
                    // success means its exit code was zero.
                    if (!controllerMagicGovAddinInstaller.IsInstalled())
                    {
                        canStart = this.CanStartLegislatorMagic("Legislator.Magic.Setup.exe", "-gov");
                    }
                    else if (!controllerMagicGovAddinInstaller.CurrentVersionIsInstalled())
                    {
                        canStart = this.CanStartLegislatorMagic("Legislator.Magic.Setup.exe", "-update -gov");							  
                    }
                    else
                    {
                        canStart = true;
                    }
                }
            }
            else
            {
                // The same three cases for the standard add-in, using no arguments for a first
                // install and -update for an outdated one.
                using (var controllerMagicAddinInstaller = new MagicAddInInstaller())
                {
                    if (!controllerMagicAddinInstaller.IsInstalled())
                    {
                        canStart = this.CanStartLegislatorMagic("Legislator.Magic.Setup.exe");
                    }
                    else if (!controllerMagicAddinInstaller.CurrentVersionIsInstalled())
                    {
                        canStart = this.CanStartLegislatorMagic("Legislator.Magic.Setup.exe", "-update");
                    }
                    else
                    {
                        canStart = true;
                    }
                }
            }

            // Type is ForGovernment only for government institutions; for all others the enum's
            // default value is reported.
            return new CanStartMagicResult {
                Success = canStart,
                Type = IsGovernment ? LegislatorMagicAddinType.ForGovernment : default(LegislatorMagicAddinType)
            };
        }

        /// <summary>
        /// Checks if plugin license is valid
        /// </summary>
        /// <returns>Whether plugin license is valid</returns>
        public bool IsValidPluginLicence()
        {
            // Free and demo configurations pass without a key. With a key, the answer is
            // MagicKey.Valid(), and an invalid key is reported to the user. Without a key, a
            // marker file in the default directory or passing a fixed cut-off moment ends the free
            // period.
            bool result = true;
            if (this.ConfigFileController.ConfigFile.Register.IsFreeVersion)
            {
                return result;
            }

            if (this.IsDemoVersion())
            {
                return result;
            }

            string magicKey = this.ConfigFileController.ConfigFile.MagicKey.Key;

            if (magicKey.IsNotNullOrEmpty())
            {
                bool? isValid = this.ConfigFileController.ConfigFile.MagicKey.IsValid;
                // Valid() decides on its own; a failing key shows an error dialog and the method
                // returns false.
                if (this.ConfigFileController.ConfigFile.MagicKey.Valid())
                {
                    return true;
                }
                else
                {
                    this.MessageBoxController.ShowException("Wprowadzony klucz licencyjny do Legislator Magic nie jest poprawny!");
                }
                return false;
            }
            else
            {
                // The marker file records that the free period has ended: once it is written, this
                // test fails on every later call even if the system clock is set back before the
                // cut-off.
                string freeVersionFile = Path.Combine(this.ConfigFileController.DefaultDirectory, "Legislator.logn");
                if (freeVersionFile.FileExists() || DateTime.Now > new DateTime(2014, 06, 30))
                {
                    if (!freeVersionFile.FileExists())
                    {
                        // The single space only makes the file exist; its content is never read
                        // here.
                        File.WriteAllText(freeVersionFile, " ");
                    }

                    string message = "Okres bezpłatnego użytkownika Legislator Magic został zakończony. Skorzystaj z naszej oferty dostępnej na stronie www.vendor.example/magic. Czy otworzyć teraz witrynę systemu Legislator Magic?";
                    string url = "http://www.vendor.example/edytor";
                    // The user may open the offer page in the default browser; the answer does not
                    // change the false result.
                    if (this.MessageBoxController.ShowQuestion(message) == DialogResult.Yes)
                    {
                        Process.Start(url);
                    }

                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Tries to convert Zipx file to Word document with Magic Addin
        /// </summary>
        /// <param name="zipxFilePath">Zipx file path</param>
        /// <param name="docxFilePath">Output Word document path</param>
        /// <param name="prefferedFilePath">Preffered file path if file will be saved as new one</param>
        /// <remarks>File will be saved in Zipx archive directory</remarks>
        /// <returns>Zipx file path or null if not successfull or null if not supported</returns>
        public string ConvertZipxToWordDocument(string zipxFilePath, out string docxFilePath, string prefferedFilePath = null)
        {
            // docxFilePath stays null when the source file is missing and when the archive is
            // already a Word ZIPX.
            docxFilePath = null;
            if (zipxFilePath.FileExists())
            {
                string originalZipxFilePath;
                // The working copy goes either to the preferred path or beside the source, named
                // from the source's FileGetShortName plus .Magic.zipx.
                if (prefferedFilePath.IsNotNullOrEmpty())
                {
                    // Preffered file path is choosen
                    originalZipxFilePath = prefferedFilePath;
                }
                else
                {
                    // Create advanced copy of file
                    // The new name of file
                    originalZipxFilePath = Path.Combine(zipxFilePath.GetDirectory(), zipxFilePath.FileGetShortName() + ".Magic.zipx");
                }

                // The overwrite flag replaces any earlier copy at that path. All later changes go
                // to the copy, so the source archive is not modified.
                File.Copy(zipxFilePath, originalZipxFilePath, true);
            
                using (var zipx = ZipxFileController.Open(originalZipxFilePath))
                {
                    // A Word ZIPX needs no conversion: the copy is deleted and the source archive
                    // itself is opened through its shell association and returned.
                    if (zipx.IsWordZipx())
                    {
                        // Optymalne zachowywanie dokumentu Word - przywrócenie oryginału
                        originalZipxFilePath.FileDelete();
                        Process.Start(zipxFilePath);
                        return zipxFilePath;
                    }

                    // Only archives holding a REDACTION part or flagged as blocked may be
                    // imported; otherwise an exception stops the import before anything is
                    // converted.
                    if (!zipx.FileExists(ZipxFiles.REDACTION) && !zipx.IsBlocked)
                    {
                        throw new Exception("Ponieważ plik ZIPX nie jest zablokowany ani podpisany, nie można zaimportować go jako nowy dokument Legislator Magic! Podpisz lub zablokuj dokument i spróbuj ponownie.");
                    }

                    var legislatorInfoKey = zipx.GetMark().Id;

                    // The .docx goes into a temp subfolder named after the mark id, e.g.
                    // TempDirectory\<id>\<name>.docx, where name is FileGetName of the working
                    // copy's path.
                    docxFilePath = Path.Combine(this.ConfigFileController.TempDirectory, legislatorInfoKey + "\\" + originalZipxFilePath.FileGetName() + ".docx");

                    string templateId = string.Empty;

                    using (var converter = new ControllerLegislator())
                    {
                        // The archive's configuration is loaded once; its DocumentOptions drive
                        // the PDF export and its InternalRelations are renamed below.
                        var zipxInfo = this.ZipxConfigurationController.LoadZipxConf(zipx);

                        // Each binary attachment whose extension is not pdf is converted; PDF
                        // attachments stay as they are.
                        var binaryAttachments = zipx.GetBinaryAttachments().Where(x => x.FileName.FileGetExt(true) != "pdf");
                        // The archive's XML and configuration are saved back only when at least
                        // one non-PDF attachment exists.
                        if (binaryAttachments.Count() > 0)
                        {
                            var zipxElement = zipx.GetXml();

                            foreach (var binaryAttachment in binaryAttachments)
                            {
                                string filePath = zipx.GetFilePath(binaryAttachment);
                                // The PDF is written beside the extracted attachment under the
                                // same short name. A stale PDF of that name is deleted first, so
                                // the existence check below reflects this export only.
                                string destFilePath = Path.Combine(filePath.GetDirectory(), filePath.FileGetShortName() + ".pdf");
                                if (destFilePath.FileExists())
                                {
                                    destFilePath.FileDelete();
                                }

                                if (filePath.FileExists())
                                {
                                    using (var export = new ControllerLegislator())
                                    {
                                        export.ExportFileToPdf(filePath, destFilePath, zipxInfo.DocumentOptions);
                                    }
                                    // Only a successful export replaces the attachment: the
                                    // original part is removed, the PDF is stored, and both the
                                    // zalacznik_bin element's nazwa attribute and the matching
                                    // internal relation are renamed. Archive, XML and
                                    // configuration thus keep pointing at the same file; e.g. an
                                    // attachment with short name S becomes S.pdf in all three.
                                    if (destFilePath.FileExists())
                                    {
                                        // Usuń stary załącznik i dodaj nowy zapisany jako PDF
                                        zipx.FileDelete(binaryAttachment);

                                        // Zapisz nowy plik i opisz go w XML
                                        zipx.Save(binaryAttachment.FileName.FileGetShortName() + ".pdf", destFilePath, false);

                                        var binaryAttachmentXml = zipxElement.Descendants().Where(x => x.Name.LocalName == "zalacznik_bin" && x.Attribute("nazwa").Value == binaryAttachment.FileName).FirstOrDefault();
                                        if (binaryAttachmentXml.IsNotNull())
                                        {
                                            binaryAttachmentXml.Attribute("nazwa").Value = binaryAttachment.FileName.FileGetShortName() + ".pdf";
                                        }

                                        var pdfRelation = zipxInfo.InternalRelations.Where(x => x.FileName == binaryAttachment.FileName).FirstOrDefault();
                                        if (pdfRelation.IsNotNull())
                                        {
                                            pdfRelation.FileName = binaryAttachment.FileName.FileGetShortName() + ".pdf";
                                        }
                                    }
                                }
                            }

                            // Zapisz pliki ZIPX i XML
                            zipxInfo.AddToZipx(zipx, false);
                            zipx.Save(ZipxFiles.XML, zipxElement, false);
                        }

                        // templateId stays empty here. CommandLineFilePath carries the path the
                        // application was started with, if any, into the document's info block.
                        var info = new LegislatorInfo
                        {
                            DocxFilePath = docxFilePath,
                            ZipxFilePath = originalZipxFilePath,
                            IsTemplate = false,
                            TemplateId = templateId,
                            CommandLineFilePath = this.CurrentCommandLineFilePath
                        };

                        // The converter receives the archive, its configuration and the info XML
                        // that links the document to docxFilePath and to the working copy.
                        converter.AppendMagicDocument(zipx, zipxInfo, info.GetXml());
                    }

                    // Saving follows the converter block, so the archive is written once with all
                    // changes before the shell opens the working copy.
                    zipx.SaveAll();
                    Process.Start(originalZipxFilePath);
                    this.ActivateAddIn();
                    return originalZipxFilePath;
                }
            }

            // A missing source file returns null.
            return null;
        }

        /// <summary>
        /// Creates new Word template document
        /// </summary>
        /// <param name="template">Created template attributes</param>
        /// <param name="parent">Parent window</param>
        /// <returns>Word template file path</returns>
        public string CreateWordTemplate(out XElement template, IWin32Window parent)
        {
            // New templates are created under Templates\UserTemplates in the default directory,
            // named szablon plus a generated id.
            string docxFilePath = Path.Combine(this.ConfigFileController.DefaultDirectory, "Templates\\UserTemplates\\szablon" + String.Empty.GenerateId() + ".docx");
            Microsoft.Office.Interop.Word.Document createdDocument = null;


            // The wait form is hidden in finally, so an exception from CreateTemplate2 does not
            // leave it on screen; the exception still propagates.
            try
            {
                WaitForm.Show("Trwa tworzenie nowego szablonu...");
                using (LegislatorInfoControllerImp controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController))
                {
                    LegislatorInfo info = new LegislatorInfo
                    {
                        ZipxFilePath = string.Empty,
                        IsTemplate = true,
                        DocxFilePath = docxFilePath,
                        TemplateId = string.Empty,
                        TemplateInfo = new LegislatorTemplateInfo
                        {
                            Favourite = true,
                            Author = Environment.UserName,
                            CreateDate = DateTime.Now,
                            ModifiedBy = Environment.UserName,
                            ModifiedDate = DateTime.Now,
                            Type = CommonShared.Enumerations.LegalActType.ustawa.GetDescription(),
                            Name = string.Empty,
                            Category = string.Empty,
                            Description = string.Empty,
                            ShortDescription = string.Empty,
                            Predefined = false
                        }
                    };

                    // CreateTemplate2 builds the document with fresh template info: the current
                    // user as author and modifier, the current time, favourite set, not
                    // predefined, and the ustawa act type description. Name, category and
                    // descriptions start empty for the dialog to fill.
                    createdDocument = controller.CreateTemplate2(info);
                }
            }
            finally
            {
                WaitForm.Hide();
            }

            // The metadata dialog works on the created document and returns the template
            // attributes through template; on cancel the new .docx is deleted and null is
            // returned.
            if (AttributesController.SetTemplateMetadataDialog2(createdDocument, true, true, out template, parent))
            {
                return docxFilePath;
            }

            docxFilePath.FileDelete();

            return null;
        }

        /// <summary>
        /// This method creates new template from file
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>File path or null if not Word FileType</returns>
        public string CreateWordTemplateFrom(string filePath, IWin32Window parent)
        {
            XElement template;
            // A missing source file returns null without touching the disk.
            if (filePath.FileExists())
            {
                // The copy is named by a bare generated id, unlike the szablon prefix used by the
                // other creators, and is marked as a template before the dialog opens.
                string docxFilePath = Path.Combine(this.ConfigFileController.DefaultDirectory, "Templates\\UserTemplates\\" + String.Empty.GenerateId() + ".docx");
                filePath.FileCopy(docxFilePath);

                try
                {
                    WaitForm.Show("Trwa tworzenie nowego szablonu...");
                    using (LegislatorInfoControllerImp controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController))
                    {
                        controller.SetLegislatorInfo(docxFilePath, new LegislatorInfo
                        {
                            ZipxFilePath = string.Empty,
                            IsTemplate = true,
                            DocxFilePath = docxFilePath
                        });
                    }
                }
                finally
                {
                    WaitForm.Hide();
                }

                // When the dialog is cancelled, the copy is removed and null returned, so no
                // unfinished template stays in the folder.
                if (AttributesController.SetTemplateMetadataDialog(docxFilePath, true, true, out template, parent))
                {
                    return docxFilePath;
                }
                
                docxFilePath.FileDelete();
            }

            return null;
        }

        /// <summary>
        /// This method creates new template from file
        /// </summary>
        /// <param name="fromTemplatePath">From template path</param>
        /// <returns>File path or null if not Word template</returns>
        public string CreateWordTemplateFrom(string fromTemplatePath, out XElement template, IWin32Window parent)
        {
            // The same generated id names the file and becomes the template's Id, keeping file and
            // template info paired.
            var newId = String.Empty.GenerateId();
            var newDir = Path.Combine(this.ConfigFileController.DefaultDirectory, "Templates\\UserTemplates\\");

            // The target folder is created first so the copy below has a place to write.
            newDir.DirectoryCreate();

            string docxFilePath = Path.Combine(newDir, "Szablon" + newId + ".docx");
            // A failed copy throws instead of returning null.
            if (!fromTemplatePath.FileCopy(docxFilePath))
            {
                throw new Exception("Błąd kopiowania szablonu!");
            }

            // Template info is read from the source, not the copy. When present it is reused with
            // the new Id and Predefined cleared, so a copy of a predefined template becomes a user
            // template; without it the copy gets an info block with no template info.
            var info = GetCustomXml(fromTemplatePath);

            var templateInfo = info.IsNotNull() ? info.TemplateInfo : null;
            if (templateInfo.IsNotNull())
            {
                templateInfo.Id = newId;
                templateInfo.Predefined = false;
            }

            try
            {
                WaitForm.Show("Trwa tworzenie nowego szablonu...");
                using (LegislatorInfoControllerImp controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController))
                {
                    controller.SetLegislatorInfo(docxFilePath, templateInfo.IsNull() ? new LegislatorInfo
                        {
                            ZipxFilePath = string.Empty,
                            IsTemplate = true,
                            DocxFilePath = docxFilePath
                        } : new LegislatorInfo
                        {
                            ZipxFilePath = string.Empty,
                            IsTemplate = true,
                            DocxFilePath = docxFilePath,
                            TemplateInfo = templateInfo
                        });
                }
            }
            finally
            {
                WaitForm.Hide();
            }

            // Same ending as the other creators: cancel deletes the copy and returns null.
            if (AttributesController.SetTemplateMetadataDialog(docxFilePath, true, true, out template, parent))
            {
                return docxFilePath;
            }

            docxFilePath.FileDelete();

            return null;
        }

        /// <summary>
        /// Creates new Word document from template
        /// </summary>
        /// <param name="templateFilePath">Template file path</param>
        /// <param name="templateId">Template id</param>
        /// <param name="openFile">Specifies whether output file is to be opened</param>
        /// <param name="showTemplateAttributesForm">Specifies whether show attributes form</param>
        /// <returns>Word document file output path</returns>
        public string CreateWordDocumentFromTemplate(string templateFilePath, string templateId, bool openFile, bool showTemplateAttributesForm, IWin32Window parent)
        {
            // Returns null when the template is missing, when the attribute form is cancelled, or
            // when the template has no attribute list.
            string filePath = null;

            if (templateFilePath.FileExists())
            {
                if (showTemplateAttributesForm)
                {
                    // With the form, the user fills attribute values and the template file itself
                    // is used as the source.
                    filePath = this.createWordDocumentFromTemplateUsingAttributes(templateFilePath, templateId, openFile, parent, filePath);
                }
                else
                {
                    // Without the form, a copy in the system temp folder is the source.
                    // CreateWordDocument copies it again into its own folder, so deleting this
                    // copy in finally does not affect the result.
                    string tempDocxFilePath = Path.Combine(Path.GetTempPath(), String.Empty.GenerateId() + ".docx");

                    try
                    {
                        WaitForm.Show("Pobieranie listy atrybutów szablonu...");

                        string templateTitle = string.Empty;
                        List<IDocGroupAttribute> attributes = null;

                        WaitForm.Show("Przygotowanie dokumentu...");

                        if (templateFilePath.FileCopy(tempDocxFilePath))
                        {
                            // attributes is null here and the copy ends in .docx, so
                            // CreateWordDocument skips both the import and the attribute steps and
                            // reaches its extension check against docx.
                            filePath = this.CreateWordDocument(true, false, tempDocxFilePath, templateId, openFile, attributes);
                        }
                        else
                        {
                            throw new Exception("Błąd podczas tworzenia kopii szablonu!");
                        }
                    }
                    finally
                    {
                        // Usuń plik tymczasowy
                        tempDocxFilePath.FileDelete();
                        WaitForm.Hide();
                    }
                }
            }

            return filePath;
        }

        /// <summary>
        /// Creates new Word document from template
        /// </summary>
        /// <param name="onTemplate">Created on template</param>
        /// <param name="importFromOpenOffice">Whether file is to be imported from OpenOffice, Rtf or Doc</param>
        /// <param name="templateFilePath">Template file path</param>
        /// <param name="templateId">Template id</param>
        /// <param name="openFile">Specifies whether file is to be opened</param>
        /// <param name="attributes">Custom attributes values</param>
        /// <returns>Word document output file path</returns>
        public string CreateWordDocumentWithWaitForExitProccess(bool onTemplate, bool importFromOpenOffice, string templateFilePath, string templateId, bool openFile, List<IDocGroupAttribute> attributes)
        {
            // Mirrors CreateWordDocument step by step; the differences are in the opening stage
            // and in that CommandLineFilePath is never set in the info blocks built here.
            WaitForm.Show(onTemplate ? "Tworzenie nowego dokumentu na podstawie szablonu..." : templateFilePath.IsNotNullOrEmpty() ? "Importowanie dokumentu..." : "Tworzenie pustego aktu...");
            // commonId names both files, while the folder gets its own id: e.g.
            // TempDirectory\<id2>\<id1>.docx paired with TempDirectory\<id1>.zipx. The .zipx is
            // only a path at this point; OnWordDocumentSave creates it when it is missing.
            string commonId = String.Empty.GenerateId();
            string zipxFilePath = Path.Combine(this.ConfigFileController.TempDirectory, commonId + ".zipx");
            string tempDirectory = Path.Combine(this.ConfigFileController.TempDirectory, String.Empty.GenerateId());
            var di = new DirectoryInfo(tempDirectory);
            di.Create();

            if (templateFilePath.IsNotNullOrEmpty()) 
            {
                var fi = new FileInfo(templateFilePath);
                if (fi.Extension.EndsWith("rtf") || fi.Extension.EndsWith("doc"))
                {
                    importFromOpenOffice = true;
                }
            }
            string docxFilePath = Path.Combine(tempDirectory, commonId + ".docx");

            if (importFromOpenOffice)
            {
                if (templateFilePath.FileGetExt(true) == "docx")
                {
                    this.SaveDocxAsNewDocument(templateFilePath, docxFilePath, templateId, zipxFilePath);
                }
                else
                {
                    if (!ControllerLegislator.ConvertToDocxApi(templateFilePath, docxFilePath))
                    {
                        // A failed conversion returns null at once, before the attribute step,
                        // with the wait form still shown.
                        return null;
                    }
                }
            }

            if (importFromOpenOffice || attributes.IsNotNull() && attributes.Count > 0)
            {
                AttributesController.CreateDocumentWithAttributes(importFromOpenOffice, docxFilePath, attributes, templateFilePath, new LegislatorInfo
                {
                    DocxFilePath = docxFilePath,
                    ZipxFilePath = zipxFilePath,
                    IsTemplate = false,
                    TemplateId = templateId
                });
            }
            else if (templateFilePath.IsNull())
            {
                using (var controller = new ControllerLegislator())
                {
                    controller.CreateEmptyDocument(docxFilePath);
                }

                var info = new LegislatorInfo
                {
                    DocxFilePath = docxFilePath,
                    ZipxFilePath = zipxFilePath,
                    IsTemplate = false,
                    TemplateId = templateId
                };
                this.AddLegislatorInfoToWordDocument(info, docxFilePath);
            }
            else if (templateFilePath.FileGetExt(true) == "docx")
            {
                this.SaveDocxAsNewDocument(templateFilePath, docxFilePath, templateId, zipxFilePath);
            }

            if (docxFilePath.FileExists())
            {
                if (openFile)
                {
                    WaitForm.Show("Otwieranie dokumentu…");
                    try
                    {
                        var proc = new Process();
                        proc.StartInfo.FileName = docxFilePath;
                        bool started = proc.Start();
                        this.ActivateAddIn();

                        // Unlike CreateWordDocument, this blocks until the process started for the
                        // docx exits, when the shell started a new one.
                        if (started)
                        {
                            proc.WaitForExit();
                        }
                    }
                    finally
                    {
                        WaitForm.Hide();
                    }
                }

                return docxFilePath;
            }

            return null;
        }

        /// <summary>
        /// Creates new Word document from template
        /// </summary>
        /// <param name="onTemplate">Created on template</param>
        /// <param name="importFromOpenOffice">Whether file is to be imported from OpenOffice, Rtf or Doc</param>
        /// <param name="templateFilePath">Template file path</param>
        /// <param name="templateId">Template id</param>
        /// <param name="openFile">Specifies whether file is to be opened</param>
        /// <param name="attributes">Custom attributes values</param>
        /// <param name="commandLineFilePath">Command line startup path</param>
        /// <returns>Word document output file path</returns>
        public string CreateWordDocument(bool onTemplate, bool importFromOpenOffice, string templateFilePath, string templateId, bool openFile, List<IDocGroupAttribute> attributes, string commandLineFilePath= null)
        {
            WaitForm.Show(onTemplate ? "Tworzenie nowego dokumentu na podstawie szablonu..." : templateFilePath.IsNotNullOrEmpty() ? "Importowanie dokumentu..." : "Tworzenie pustego aktu...");
            // One generated id names both the .docx and the .zipx so the pair can be matched; the
            // temp folder holding the .docx gets a separate id.
            string commonId = String.Empty.GenerateId();
            string zipxFilePath = Path.Combine(this.ConfigFileController.TempDirectory, commonId + ".zipx");
            string tempDirectory = Path.Combine(this.ConfigFileController.TempDirectory, String.Empty.GenerateId());
            var di = new DirectoryInfo(tempDirectory);
            di.Create();

            if (templateFilePath.IsNotNullOrEmpty())
            {
                var fi = new FileInfo(templateFilePath);
                // Extension includes the dot, so .rtf and .doc match while .docx does not. E.g.
                // act.doc gives .doc and is imported by conversion whatever the caller passed;
                // act.docx gives .docx and is not.
                if (fi.Extension.EndsWith("rtf") || fi.Extension.EndsWith("doc"))
                {
                    importFromOpenOffice = true;
                }
            }
            string docxFilePath = Path.Combine(tempDirectory, commonId + ".docx");

            // Import path: a .docx is copied as it is with the info block added, and anything else
            // goes through ConvertToDocxApi; a failed conversion returns null at once.
            if (importFromOpenOffice)
            {
                if (templateFilePath.FileGetExt(true) == "docx")
                {
                    this.SaveDocxAsNewDocument(templateFilePath, docxFilePath, templateId, zipxFilePath);
                }
                else
                {
                    if (!ControllerLegislator.ConvertToDocxApi(templateFilePath, docxFilePath))
                    {
                        return null;
                    }
                }
            }

            // && binds tighter than ||, so this reads import or non-empty attributes. Both cases
            // go through CreateDocumentWithAttributes, which receives the info block itself.
            if (importFromOpenOffice || attributes.IsNotNull() && attributes.Count > 0)
            {
                AttributesController.CreateDocumentWithAttributes(importFromOpenOffice, docxFilePath, attributes, templateFilePath, new LegislatorInfo
                {
                    DocxFilePath = docxFilePath,
                    ZipxFilePath = zipxFilePath,
                    IsTemplate = false,
                    TemplateId = templateId,
                    CommandLineFilePath = commandLineFilePath
                });
            }
            else if (templateFilePath.IsNull())
            {
                // Only a null path creates an empty act; an empty string skips this branch and
                // reaches the extension test below.
                using (var controller = new ControllerLegislator())
                {
                    controller.CreateEmptyDocument(docxFilePath);
                }

                var info = new LegislatorInfo
                {
                    DocxFilePath = docxFilePath,
                    ZipxFilePath = zipxFilePath,
                    IsTemplate = false,
                    TemplateId = templateId,
                    CommandLineFilePath = commandLineFilePath
                };
                this.AddLegislatorInfoToWordDocument(info, docxFilePath);
            }
            else if (templateFilePath.FileGetExt(true) == "docx")
            {
                // A .docx template without attributes is copied and stamped; for any other
                // extension nothing is written here, and the existence check below returns null.
                this.SaveDocxAsNewDocument(templateFilePath, docxFilePath, templateId, zipxFilePath);
            }
            
            // Success is judged by the .docx on disk, not by which branch ran.
            if (docxFilePath.FileExists())
            {
                if (openFile)
                {
                    WaitForm.Show("Otwieranie dokumentu…");
                    try
                    {
                        // Opens the document through its shell association and returns without
                        // waiting for it.
                        Process.Start(docxFilePath);
                        this.ActivateAddIn();
                    }
                    finally
                    {
                        WaitForm.Hide();
                    }
                }

                return docxFilePath;
            }

            return null;
        }

        /// <summary>
        /// Creates new best Word document from best macro
        /// </summary>
        /// <param name="bestiaMacroDefinition">Best macro definition</param>
        /// <returns>Output file path</returns>
        public string CreateWordBestiaDocument(string bestiaMacroDefinition)
        {
            // Uses the same temp layout as CreateWordDocument. The macro definition is stored as
            // an extra document property named bestiaReportName, and the file is stamped but not
            // opened; its path is returned without checking that it exists.
            string commonId = String.Empty.GenerateId();
            string zipxFilePath = Path.Combine(this.ConfigFileController.TempDirectory, commonId + ".zipx");
            string tempDirectory = Path.Combine(this.ConfigFileController.TempDirectory, String.Empty.GenerateId());
            var di = new DirectoryInfo(tempDirectory);
            di.Create();

            string docxFilePath = Path.Combine(tempDirectory, commonId + ".docx");

            using (var controller = new ControllerLegislator())
            {
                var additionalProperties = new Dictionary<string, string>();
                additionalProperties.Add("bestiaReportName", bestiaMacroDefinition);
                controller.CreateEmptyDocument(docxFilePath, additionalProperties);
            }

            var info = new LegislatorInfo
            {
                DocxFilePath = docxFilePath,
                ZipxFilePath = zipxFilePath,
                IsTemplate = false,
                TemplateId = "",
                CommandLineFilePath = null
            };

            this.AddLegislatorInfoToWordDocument(info, docxFilePath);

            return docxFilePath;
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// Gets installed version of Microsoft Word
        /// </summary>
        /// <returns>Installed version of Microsoft Word</returns>
        public WordVersion GetInstalledWordVersion()
        {
            // The log collects every miss and is written only when all four stages fail; a hit at
            // any stage returns early without logging.
            string log = "Nie znaleziono aplikacji Word\r\n";

            string path64 = null;
            string path86 = null;
            // Mono names no Program Files folder (an empty path, which DirectoryInfo refuses); the paths under it are
            // then tried as they are.
            string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            var programFilesDirectory = programFiles.IsNotNullOrEmpty() ? new DirectoryInfo(programFiles) : null;
            if (programFilesDirectory.IsNotNull() && programFilesDirectory.Exists)
            {
                // Both patterns are built from the parent of the Program Files folder, so the
                // plain and the (x86) folder on that drive are both tried.
                var windowsDir = programFilesDirectory.Parent;
                if (windowsDir.Exists)
                {
                    path86 = Path.Combine(windowsDir.FullName, "Program Files\\Microsoft Office\\Office{NUMBER}\\Winword.exe");
                    path64 = Path.Combine(windowsDir.FullName, "Program Files (x86)\\Microsoft Office\\Office{NUMBER}\\Winword.exe");
                }
            }
            else
            {
                // When Program Files is unavailable, the special folders are combined directly.
                path64 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft Office\\Office{NUMBER}\\Winword.exe");
                path86 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft Office\\Office{NUMBER}\\Winword.exe");
            }


            // Stage one: classic Office folders, with {NUMBER} filled in per version by
            // GetWordVersion.
            var version = GetWordVersion(path64, path86, ref log);
            if (version != WordVersion.NotInstalled)
                return version;

            // Stage two: the same pattern under a root folder of the Office installation.
            path64 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Microsoft Office\\root\\Office{NUMBER}\\Winword.exe");
            path86 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86), "Microsoft Office\\root\\Office{NUMBER}\\Winword.exe");

            version = GetWordVersion(path64, path86, ref log);
            if (version != WordVersion.NotInstalled)
            {
                return version;
            }
            
            // Stage three: the registry InstallRoot key for each version, whose key segment comes
            // from the version's category. A Path value naming a folder that contains Winword.exe
            // wins; an error on one key is logged and the next version is tried.
            foreach (WordVersion versionEnum in System.EnumExtensions.GetEnumValues<WordVersion>())
            {
                if (versionEnum != WordVersion.NotInstalled && versionEnum != WordVersion.None)
                {
                    try
                    {
                        string officeKey = "SOFTWARE\\Microsoft\\Office\\" + CommonShared.Extensions.EnumExtensions.GetCategory(versionEnum) + "\\Common\\InstallRoot";
                        log += "Sprawdzam klucz rejestru " + officeKey + "\r\n";
                        object path = RegistryHelpers.GetRegistryValue(officeKey, "Path");

                        if (path.IsNotNull())
                        {
                            string installRoot = path.ToString();

                            if (Path.Combine(installRoot, "Winword.exe").FileExists())
                            {
                                return versionEnum;
                            }
                            else
                            {
                                log += "Nie znaleziono na ścieżce " + installRoot + "\r\n";
                            }
                        }
                        else
                        {
                            log += "Nie znaleziono wartości Path dla klucza rejestru " + officeKey + "\r\n";
                        }
                    }
                    catch(Exception ex)
                    {
                        log += ex.ToString()+ "\r\n";
                    }    
                }
            }

            // Stage four starts Word itself through GetOfficeVersion; the finally hides the wait
            // form whether that succeeds or throws.
            try
            {
                var officeVersion = this.GetOfficeVersion();
                if (officeVersion != WordVersion.NotInstalled)
                {
                    return officeVersion;
                }
                else
                {
                    log +=  "Nie udało się zainstancjonować Worda\r\n";
                }
            }
            catch (Exception ex)
            {
                log += ex.ToString() + "\r\n";
            }
            finally
            {
                WaitForm.Hide();
            }

            this.LogFileController.Log(log);

            return WordVersion.NotInstalled;
        }
        public bool PdfXpsPluginInstalled(WordVersion version)
        {
            // Word 2013 and 2016 are taken to have PDF export without a file check, and
            // NotInstalled returns false.
            if (version == WordVersion.Word2013 || version == WordVersion.Word2016)
            {
                return true;
            }
            else if (version == WordVersion.NotInstalled)
            {
                return false;
            }

            string path64 = null;
            string path86 = null;
            // Otherwise the shared Office folder named after the version's description is searched
            // on both Program Files trees, first for EXP_XPS.DLL and then for EXP_PDF.dll; any hit
            // returns true.
            var programFilesDirectory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
            if (programFilesDirectory.Exists)
            {
                var windowsDir = programFilesDirectory.Parent;
                if (windowsDir.Exists)
                {
                    path86 = Path.Combine(windowsDir.FullName, "Program Files\\Common Files\\Microsoft Shared\\OFFICE" + CommonShared.Extensions.EnumExtensions.GetDescription(version) + "\\EXP_XPS.DLL");
                    path64 = Path.Combine(windowsDir.FullName, "Program Files (x86)\\Common Files\\Microsoft Shared\\OFFICE" + CommonShared.Extensions.EnumExtensions.GetDescription(version) + "\\EXP_XPS.DLL");
                    if (path86.FileExists())
                    {
                        return true;
                    }
                    else if (path64.FileExists())
                    {
                        return true;
                    }

                    path86 = Path.Combine(windowsDir.FullName, "Program Files\\Common Files\\Microsoft Shared\\OFFICE" + CommonShared.Extensions.EnumExtensions.GetDescription(version) + "\\EXP_PDF.dll");
                    path64 = Path.Combine(windowsDir.FullName, "Program Files (x86)\\Common Files\\Microsoft Shared\\OFFICE" + CommonShared.Extensions.EnumExtensions.GetDescription(version) + "\\EXP_PDF.dll");
                    if (path86.FileExists())
                    {
                        return true;
                    }
                    else if (path64.FileExists())
                    {
                        return true;
                    }
                }
            }

            // A logging failure is swallowed, so the check still returns false.
            try
            {
                this.LogFileController.Log("Nie znaleziono dodatku dla PDF na ścieżce " + path86 + " i " + path64);
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// This method creates image from Word file
        /// </summary>
        /// <param name="filePath">Word file</param>
        /// <returns>Image</returns>
        public WordThumbnailInfo ExtractWordThumbnail(string filePath, string destImageDir = null)
        {
            // Both images go to destImageDir when given, otherwise to the temp directory, under
            // fresh ids so repeated calls do not overwrite earlier results.
            if (filePath.FileExists())
            {
                string imageFilePath = string.Empty;
                string orginalFilePath = string.Empty;
                var smallImageName = "Thumbnail" + String.Empty.GenerateId() + ".png";
                var originalImageName = String.Empty.GenerateId() + ".png";

                if (destImageDir.IsNotNullOrEmpty())
                {
                    imageFilePath = Path.Combine(destImageDir, smallImageName);
                    orginalFilePath = Path.Combine(destImageDir, originalImageName);
                }
                else
                {
                    // Domyślny - jak metoda bez katalogu docelowego
                    imageFilePath = Path.Combine(this.ConfigFileController.TempDirectory, smallImageName);
                    orginalFilePath = Path.Combine(this.ConfigFileController.TempDirectory, originalImageName);
                }

                // The package's docProps/thumbnail.emf part is saved as a full-size PNG, then read
                // back and scaled by ScaleImage with 154 and 300 for the small image. Without that
                // part, the built-in empty images are written instead.
                if (ArchiveHelper.FileExists(filePath, "docProps/thumbnail.emf"))
                {
                    byte[] data = ArchiveHelper.GetFileData(filePath, "docProps/thumbnail.emf");
                    if (data.IsNotNull())
                    {
                        Image empf = Image.FromStream(new MemoryStream(data));
                        if (empf.IsNotNull())
                        {
                            empf.Save(orginalFilePath, ImageFormat.Png);

                            Image image = Image.FromFile(orginalFilePath);
                            Image smallImage = image.ScaleImage(154, 300);
                            smallImage.Save(imageFilePath);
                        }
                    }
                }
                else
                {
                    Resources.Empty.Save(orginalFilePath, ImageFormat.Png);
                    Resources.EmptyMin.Save(imageFilePath, ImageFormat.Png);
                }

                // Info is returned only if the small image was written; a thumbnail part whose
                // data came back null yields null.
                if (imageFilePath.FileExists())
                {
                    return new WordThumbnailInfo
                    {
                        SmallImagePath = imageFilePath,
                        OrginalImagePath = orginalFilePath
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Root folder searched recursively by GetTemplates and checked by RemoveXmlAndThumnails
        /// before it clears the index directory.
        /// </summary>
        public string GetTemplatesDir()
        {
            return Path.Combine(this.ConfigFileController.DefaultDirectory, "Templates");
        }

        /// <summary>
        /// Gets list of templates
        /// </summary>
        /// <returns>List of templates path</returns>
        public IEnumerable<String> GetTemplates()
        {
            string templatesDir = this.GetTemplatesDir();

            // All subfolders are searched. Names beginning with ~ are skipped, which leaves out
            // Word's ~$ owner files that sit beside open documents.
            string[] templates = templatesDir.DirectoryGetFiles("*.docx", System.IO.SearchOption.AllDirectories);

            List<string> initialList = templates.ToList();

            List<string> output = new List<string>();

            foreach (string item in initialList)
            {
                var nameFromPath = new FileInfo(item).Name;
                if (nameFromPath.StartsWith("~"))
                {
                    continue;
                }
                output.Add(item);
            }

            return output;
        }

        /// <summary>
        /// This method extracts core xml document from Word file
        /// </summary>
        /// <param name="filePath">Word file</param>
        /// <returns>Word core info</returns>
        public WordCoreInfo ExtractWordCoreInfo(string filePath)
        {
            // Returns null when the file or its docProps/core.xml part is missing, or when the
            // data does not load as XML.
            if (filePath.FileExists() && ArchiveHelper.FileExists(filePath, "docProps/core.xml"))
            {
                byte[] data = ArchiveHelper.GetFileData(filePath, "docProps/core.xml");
                if (data.IsNotNull())
                {
                    var xml = data.ToXElement();
                    if (xml.IsNotNull())
                    {
                        var wordCoreInfo = new WordCoreInfo();

                        wordCoreInfo.Title = xml.GetChildElement("title").Value();
                        wordCoreInfo.Subject = xml.GetChildElement("subject").Value();
                        // _x000d_ is the OOXML escape for a carriage return; it is replaced by an
                        // HTML line break so multi-line descriptions keep their breaks.
                        wordCoreInfo.Description = xml.GetChildElement("description").Value().Replace("_x000d_", "<br/>");
                        wordCoreInfo.Keywords = xml.GetChildElement("keywords").Value();
                        wordCoreInfo.Category = xml.GetChildElement("category").Value();
                        wordCoreInfo.Creator = xml.GetChildElement("creator").Value();

                        return wordCoreInfo;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Activates plugin
        /// </summary>
        /// <returns>Whether plugin was successfully activated</returns>
        public bool ActivateAddIn()
        {
            return false;
        }

        /// <summary>
        /// Deletes template from XML
        /// </summary>
        /// <param name="fileName">Template file name</param>
        /// <returns>Wheather file was sucessfully removed</returns>
        public bool DeleteTemplateFromXml(string fileName)
        {
            // The lookup compares a name relative to the templates folder, so the root path and
            // then a leading backslash are stripped; e.g. <root>\UserTemplates\a.docx becomes
            // UserTemplates\a.docx.
            fileName = fileName.Remove(LegislatorUtils.LegislatorTemplatesPath);
            fileName = fileName.RemoveFirstChar("\\");

            string xmlFilePath = LegislatorUtils.LegislatorTemplatesXMLFilePath;
            if (xmlFilePath.FileExists())
            {
                var xml = XElement.Load(xmlFilePath);
                // Only the first entry whose FileName child matches is removed, and the file is
                // saved only then; false means either no index file or no matching entry.
                var item = xml.Elements().Where(x => x.Element(XName.Get("FileName", x.Name.NamespaceName)).Value == fileName).FirstOrDefault();
                if (item.IsNotNull())
                {
                    item.Remove();
                    xml.Save(xmlFilePath);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Saves templates to XML
        /// </summary>
        public void SaveTemplatesToXML()
        {
            // Rebuilds the index from scratch: the index file and every file in the index
            // directory are deleted, then each template .docx on disk is read again. With no
            // templates found, the method returns right after clearing.
            WaitForm.Show("Aktualizacja listy szablonów...");

            var favourites = this.RememberFavourites();
            this.RemoveXmlFile();
            this.RemoveXmlAndThumnails();
            var templates = this.GetTemplates();
            if (templates.Count() == 0)
            {
                return;
            }

            int i = 1;
            string total = templates.Count().ToString();
            // Progress counts templates, e.g. the second of five shows 2/5. A template that fails
            // is reported and skipped, and the loop goes on with the next one.
            foreach (var template in templates)
            {
                WaitForm.Show("Aktualizacja listy szablonów " + i.ToString() + "/" + total + "...");
                try
                {
                    if (File.Exists(template))
                    {
                        WaitForm.Show("Aktualizacja listy szablonów " + i.ToString() + "/" + total + "...");

                        LegislatorTemplateInfo templateInfo = null;

                        // Only files carrying custom XML with template info are written to the
                        // index; other .docx files in the folder are left out.
                        LegislatorInfo info = this.GetCustomXml(template);
                        if (info.IsNotNull())
                        {
                            templateInfo = info.TemplateInfo;
                        }

                        if (templateInfo.IsNotNull())
                        {
                            using (var controller = new LegislatorInfoControllerImp(LegislatorInfoController.ApiController))
                            {
                                controller.SaveToXml(templateInfo, template, true);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBoxController.ShowException(ex, "Błąd podczas pobierania danych szablonu: " + template +"\r"+ ex.Message);
                }
                i++;
            }
        }

        /// <summary>
        /// On save document
        /// </summary>
        /// <param name="info">Document info</param>
        /// <param name="attributes">New attributes</param>
        /// <param name="autoSave">Wheather is auto save</param>
        public void OnWordDocumentSave(LegislatorInfo info, List<IDocGroupAttribute> attributes, bool autoSave)
        {
            // A null info does nothing. Otherwise the archive at ZipxFilePath is first created if
            // it does not exist.
            if (info.IsNotNull())
            {
                if (!info.ZipxFilePath.FileExists())
                {
                    ZipxFileController.Create(info.ZipxFilePath);
                }
                try
                {
                    // The archive is opened and closed at once as a probe. If that fails with an
                    // error whose HelpLink names ZipException, the file is deleted and recreated
                    // empty, losing its old content; other probe errors are ignored here and
                    // surface from the next Open.
                    using (var zipx = ZipxFileController.Open(info.ZipxFilePath))
                    {
                    }
                }
                catch (Exception ex)
                {
                    if (ex.HelpLink == typeof(ZipException).Name)
                    {
                        info.ZipxFilePath.FileDelete();
                        ZipxFileController.Create(info.ZipxFilePath);
                    }
                }

                using (var zipx = ZipxFileController.Open(info.ZipxFilePath))
                {
                    // Continuous footnote numbering is forced in the archive before the document
                    // is stored.
                    SetContinuousNumbering(zipx);
                    // The document's bytes are stored from a temp copy rather than from the
                    // original path; the copy is deleted after SaveAll.
                    var docxFilePath = Path.Combine(ConfigFileController.TempDirectory, String.Empty.GenerateId() + ".docx");
                    info.DocxFilePath.FileCopy(docxFilePath);

                    // Attribute metadata is applied only on explicit saves; autosaves store just
                    // the document and the mark's directory.
                    if (!autoSave)
                    {
                        this.setZipxMetadata(docxFilePath, attributes, zipx);
                    }
                    zipx.Save(ZipxFiles.WORD_EDIT, docxFilePath.FileGetBytes(), false);

                    var mark = zipx.GetMark();
                    if (mark.IsNotNull())
                    {
                        // The mark records the document's temp directory, so the mark part is
                        // rewritten on every save that finds a mark.
                        mark.WordDirectory = info.DocxTempDirectory;
                        var data = mark.GetXml().ToByteArray(false);
                        zipx.Save(ZipxFiles.MARK, data, false);
                    }

                    zipx.SaveAll();
                    docxFilePath.FileDelete();
                }
            }
        }

        /// <summary>
        /// Event saves zipx metadata
        /// </summary>
        /// <param name="docxFilePath">Docx file path</param>
        /// <param name="attributes">Collection of attributes</param>
        /// <param name="zipx">Zipx</param>
        public void OnWordSaveZipxMetadata(string docxFilePath, List<IDocGroupAttribute> attributes, IZipxFileController zipx)
        {
            // The first attribute flagged as document type supplies the act type; with none, or
            // with an empty value, nothing is changed. E.g. a value Ustawa is lower-cased to
            // ustawa before it reaches setEmptyMetadata.
            string docType = string.Empty;
            foreach (IDocGroupAttribute attribute in attributes)
            {
                if (attribute.DocumentTypeAttribute)
                {
                    docType = attribute.ValueInDocument;
                    break;
                }
            }

            if (docType.IsNotNullOrEmpty() && attributes.Count > 0)
            {
                // setEmptyMetadata runs first and may replace the full title with placeholders;
                // setMarkInfo then fills bodies, date, number and title from the attributes. Each
                // one reads the mark and saves it back.
                this.setEmptyMetadata(docType.RemovePolishChars().ToLower(), zipx);
                this.setMarkInfo(attributes, zipx);
            }
        }

        /// <summary>
        /// Gets custom xml from document
        /// </summary>
        /// <param name="filePath">Word document file path</param>
        /// <returns>Element with custom xml</returns>
        public LegislatorInfo GetCustomXml(string filePath)
        {
            // Each XML part under customXml is checked, and the first whose root element is in the
            // namespace tested below is loaded; later matching parts are ignored. Returns null
            // when none matches.
            var ia = ArchiveHelper.GetFiles(filePath, "customXml", "xml");
            foreach (var item in ia)
            {
                var xml = item.FileData.ToXElement();
                if (xml.IsNotNull() && xml.Name.NamespaceName == "http://schemas.microsoft.com/vsto/legislator")
                {
                    return new LegislatorInfo().LoadXml(xml);
                }
            }

            return null;
        }

        /// <summary>
        /// Closes all opened Word documents
        /// </summary>
        /// <returns>Whether closed</returns>
        public bool CloseAllWordDocuments()
        {
            // Returns false only when Word has documents open, after warning the user; nothing is
            // closed in that case. No running Word counts as success.
            try
            {
                Microsoft.Office.Interop.Word.Application wordApp = (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("Word.Application");
                if (wordApp.IsNull())
                {
                    return true;
                }
                if (wordApp.Documents.Count > 0)
                {
                    this.MessageBoxController.ShowWarning("Nie można zainstalować nowej wersji Legislator Magic, ponieważ istnieją otwarte dokumenty Word. Zamknij otwarte dokumenty Word i spróbuj ponownie.");
                    return false;
                }

                // Word is looked up again; documents present at this point are closed without
                // saving before Word quits. Errors closing a single document are ignored.
                wordApp = (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("Word.Application");

                if (wordApp.IsNull())
                {
                    return true;
                }

                object saveOption = Microsoft.Office.Interop.Word.WdOriginalFormat.wdOriginalDocumentFormat;
                object routeDocument = false;
                object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;

                if (wordApp.Documents.Count > 0)
                {
                    foreach (Microsoft.Office.Interop.Word.Document item in wordApp.Documents)
                    {
                        try
                        {
                            item.Close(ref saveChanges, ref saveOption, ref routeDocument);
                        }
                        catch
                        {
                        }
                    }
                }

                wordApp.Quit(ref saveChanges, ref saveOption, ref routeDocument);

                return true;
            }
            catch(Exception ex)
            {
                // GetActiveObject fails with MK_E_UNAVAILABLE when no Word is running, which
                // counts as closed. A message containing HRESULT is treated the same, and other
                // errors are rethrown.
                if (ex.Message.Contains("MK_E_UNAVAILABLE"))
                {
                    return true;
                }
                else if (ex.Message.Contains("HRESULT"))
                {
                    return true;
                }
                throw ex;
            }
        }

        /// <summary>
        /// Whether the running Word has the document open; it is activated when asked.
        /// </summary>
        /// <returns>False also when no Word runs</returns>
        public bool WordDocumentIsOpen(string path, bool activateDocumentIfOpen)
        {
            // Any failure, including no running Word, ends in false. Matching is against each
            // document's FullName, case-insensitively, so path must be a full path.
            try
            {
                foreach (Microsoft.Office.Interop.Word.Document document in this.GetWordObject().Documents)
                {
                    if (string.Equals(document.FullName, path, StringComparison.OrdinalIgnoreCase))
                    {
                        if (activateDocumentIfOpen)
                        {
                            document.Activate();
                        }
                        return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }
        #endregion
        public void SetTemplateToExistingWordDocument(string docx)
        {
            // Delegates to SetTemplateToExistingWordDocumentController, which is disposed when
            // done.
            using (var controller = new SetTemplateToExistingWordDocumentController())
            {
                controller.Execute(docx);
            }
        }

        private bool IsDemoVersion()
        {
            // Demo status comes from validating the standard key against the default institution's
            // tax id for the Demo licence type.
            return LicenseKeyValidatorController.IsValid(ConfigFileController.ConfigFile.StandardKey.Key, ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId, LicenseType.Demo);
        }

        private bool CanStartLegislatorMagic(string exeFileName)
        {
            return this.CanStartLegislatorMagic(exeFileName, string.Empty);
        }
        /// <summary>
        /// Starts the named executable from the application folder through the shell and blocks
        /// until it exits; an exit code of zero means success.
        /// </summary>
        private bool CanStartLegislatorMagic(string exeFileName, string arguments)
        {
            bool canStart = false;
            ProcessStartInfo proccessStartInfo = new ProcessStartInfo
            {
                FileName = Path.Combine(Application.StartupPath, exeFileName),
                UseShellExecute = true
            };

            if (!string.IsNullOrEmpty(arguments))
            {
                proccessStartInfo.Arguments = arguments; 
            }

            var proccess = Process.Start(proccessStartInfo);
            proccess.WaitForExit();
            canStart = proccess.ExitCode == 0;

            return canStart;
        }

        private string createWordDocumentFromTemplateUsingAttributes(string templateFilePath, string templateId, bool openFile, IWin32Window parent, string filePath)
        {
            // Reads the template's core properties and attribute list for the form. When no
            // attribute list is found, the incoming filePath, null from
            // CreateWordDocumentFromTemplate, is returned unchanged.
            WaitForm.Show("Pobieranie metadanych szablonu...");
            var coreInfo = ExtractWordCoreInfo(templateFilePath);

            WaitForm.Show("Pobieranie listy atrybutów szablonu...");
            string templateTitle = string.Empty;
            var attributes = AttributesController.GetAttributesOfTemplate(templateFilePath, out templateTitle, true);

            if (attributes.IsNotNull())
            {
                using (var form = new TemplateAttributesForm())
                {
                    form.LoadAttributes(attributes);
                    form.LoadWordCoreInfo(coreInfo);
                    // On OK, the form's values together with the template title build the document
                    // directly from the template file; cancel leaves filePath unchanged. The wait
                    // form shown during creation is hidden in finally.
                    if (form.ShowDialog(parent) == DialogResult.OK)
                    {
                        try
                        {
                            filePath = this.CreateWordDocument(true, false, templateFilePath, templateId, openFile, form.GetAttributes(templateTitle));
                        }
                        finally
                        {
                            WaitForm.Hide();
                        }
                    }
                }
            }

            return filePath;
        }
        private Microsoft.Office.Interop.Word.Application GetWordApplication()
        {
            Microsoft.Office.Interop.Word.Application app = null;

            try
            {
                app = (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("Word.Application");
                if (!app.Visible)
                {
                    app.Visible = true;
                }
            }
            catch
            {
            }

            if (app.IsNull())
            {
                try
                {
                    var wordApp = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046")));
                    wordApp.Visible = true;
                    app = wordApp;
                }
                catch
                {
                }
            }
            return app;
        }
        private void SaveDocxAsNewDocument(string sourceFilePath, string destFilePath, string templateId, string zipxFilePath)
        {
            // A missing source does nothing and a failed copy throws. The copy gets an info block
            // carrying the current command line path.
            if (sourceFilePath.FileExists())
            {
                if (sourceFilePath.FileCopy(destFilePath))
                {
                    var info = new LegislatorInfo
                    {
                        DocxFilePath = destFilePath,
                        ZipxFilePath = zipxFilePath,
                        IsTemplate = false,
                        TemplateId = templateId,
                        CommandLineFilePath= this.CurrentCommandLineFilePath
                    };
                    this.AddLegislatorInfoToWordDocument(info, destFilePath);

                    // Once a document has taken the command line path, the field is cleared if
                    // that path exists, so the next document created does not inherit it.
                    if (this.CurrentCommandLineFilePath.FileExists())
                    {
                        CurrentCommandLineFilePath = null;
                        return;
                    }
                }
                else
                {
                    throw new Exception("Nie udało się skopiować szablonu!");
                }
            }
        }
        private void AddLegislatorInfoToWordDocument(LegislatorInfo info, string fileName)
        {
            // Skips without error when the file is missing or info is null.
            if (fileName.FileExists() && info.IsNotNull())
            {
                using (var controller = new ControllerLegislator())
                {
                    controller.AddLegislatorInfoToWordDocument(info.GetXml(), fileName);
                }
            }
        }
        // Use early binding
        private WordVersion GetOfficeVersion()
        {
            // Starts a hidden Word instance only to read its Version string, and quits it in
            // finally whatever happens. E.g. 15.0 maps to Word2013; a version outside the four
            // listed strings returns NotInstalled even though Word started.
            Microsoft.Office.Interop.Word.Application word = null;
            try
            {
                WaitForm.Show("Sprawdzanie wersji Microsoft Word...");
                word = new Microsoft.Office.Interop.Word.Application();
                word.Visible = false;

                string version = word.Version;
                switch (version)
                {
                    case "12.0":
                        return WordVersion.Word2007;

                    case "14.0":
                        return WordVersion.Word2010;

                    case "15.0":
                        return WordVersion.Word2013;

                    case "16.0":
                        return WordVersion.Word2016;
                    
                    default:
                        break;
                }
            }
            finally
            {
                if (word.IsNotNull())
                {
                    word.Quit();
                }
                WaitForm.Hide();
            }

            return WordVersion.NotInstalled;
        }

        private WordVersion GetWordVersion(string path64, string path86, ref string log)
        {
            // Versions are tried in the order GetEnumValues yields them, skipping NotInstalled and
            // None. For each version, the path64 pattern is tried before path86 and the first
            // existing file wins; e.g. ...\Office{NUMBER}\Winword.exe with description D becomes
            // ...\OfficeD\Winword.exe. Every miss is appended to log.
            foreach (WordVersion versionEnum in System.EnumExtensions.GetEnumValues<WordVersion>())
            {
                if (versionEnum != WordVersion.NotInstalled && versionEnum != WordVersion.None)
                {
                    var wordPath64 = path64.Replace("{NUMBER}", CommonShared.Extensions.EnumExtensions.GetDescription(versionEnum));
                    if (wordPath64.FileExists())
                    {
                        return versionEnum;
                    }
                    else
                    {
                        log += "Nie znaleziono na ścieżce " + wordPath64 +"\r\n";
                    }

                    var wordPath86 = path86.Replace("{NUMBER}", CommonShared.Extensions.EnumExtensions.GetDescription(versionEnum));
                    if (wordPath86.FileExists())
                    {
                        return versionEnum;
                    }
                    else
                    {
                        log += "Nie znaleziono na ścieżce " + wordPath86 + "\r\n";
                    }
                }
            }

            return WordVersion.NotInstalled;
        }


        private IEnumerable<LegislatorTemplateInfo> RememberFavourites()
        {
            return TemplateClass.LoadTemplates().Where(x => x.Favourite).ToArray();
        }

        private string RemoveXmlFile()
        {
            // Deletes the template index file if it exists.
            string templatesListXmlPath = LegislatorUtils.LegislatorTemplatesXMLFilePath;
            if (File.Exists(templatesListXmlPath))
            {
                File.Delete(templatesListXmlPath);
            }
            return templatesListXmlPath;
        }

        private void RemoveXmlAndThumnails()
        {
            // Deletes every file in the index directory, but only when the templates folder
            // exists; files that cannot be deleted, and any other error, are ignored.
            try
            {
                if (System.IO.Directory.Exists(this.GetTemplatesDir()))
                {
                    var di = new DirectoryInfo(LegislatorUtils.LegislatorTemplatesXMLDirectoryPath);
                    foreach (var item in di.EnumerateFiles())
                    {
                        try
                        {
                            item.Delete();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void SetContinuousNumbering(IZipxFileController zipx)
        {
            // Continuous footnote numbering is ensured in the archive's formatting part. Without
            // that part, the application's configured formatting is the starting point. The part
            // is written only when the flag had to be switched on, and errors are logged rather
            // than thrown, so the save goes on.
            try
            {
                if (!zipx.FileExists(ZipxFiles.FORMATTING))
                {
                    // Zgodnie z domyślnymi
                    var options = this.ConfigFileController.ConfigFile.Formatting;
                    if (!options.TrescPrzypisow.ContinuousNumbering)
                    {
                        options.TrescPrzypisow.ContinuousNumbering = true;
                        zipx.Save(ZipxFiles.FORMATTING, options.SaveAsNode().ToByteArray(false), false);
                    }
                }
                else
                {
                    var options = zipx.GetConfigFile<Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData>();
                    if (!options.TrescPrzypisow.ContinuousNumbering)
                    {
                        options.TrescPrzypisow.ContinuousNumbering = true;
                        zipx.Save(ZipxFiles.FORMATTING, options.SaveAsNode().ToByteArray(false), false);
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogFileController.LogException(ex);
            }
        }

        private void setZipxMetadata(string docxFilePath, List<IDocGroupAttribute> attributes, IZipxFileController zipx)
        {
            // Same document-type logic as OnWordSaveZipxMetadata, except that a null list does
            // nothing.
            if (attributes.IsNotNull())
            {
                string docType = string.Empty;
                foreach (IDocGroupAttribute attribute in attributes)
                {
                    if (attribute.DocumentTypeAttribute)
                    {
                        docType = attribute.ValueInDocument;
                        break;
                    }
                }

                if (docType.IsNotNullOrEmpty() && attributes.Count > 0)
                {
                    this.setEmptyMetadata(docType.RemovePolishChars().ToLower(), zipx);
                    this.setMarkInfo(attributes, zipx);
                }
            }
        }

        private void setMarkInfo(List<IDocGroupAttribute> attributes, IZipxFileController zipx)
        {
            var mark = zipx.GetMark();
            // Nothing changes when the archive has no mark.
            if (mark.IsNotNull())
            {
                var legislativeBodyAttributes = attributes.Where(x => x.Symbol == LEGISLATIVE_BODY_SYMBOL);
                // When any legislative-body attribute exists, the mark's bodies are rebuilt from
                // scratch. Each attribute's template value is matched to a configured body by
                // genitive name, ignoring case and outer spaces, and the match is added with its
                // nominative and genitive names; values without a match, or null ones, add
                // nothing.
                if (legislativeBodyAttributes.Count() > 0)
                {
                    if (mark.FullTitle.LegislativeBodies.IsNull())
                    {
                        mark.FullTitle.LegislativeBodies = new MarkLegislativeBodies();
                    }
                    else
                    {
                        mark.FullTitle.LegislativeBodies.Clear();
                    }

                    foreach (var legislativeBody in legislativeBodyAttributes)
                    {
                        var legislativeBodyRoot = legislativeBody.ValueFromTemplate != null ? this.ConfigFileController.ConfigFile.LegislativeBodies.Where(x => x.NameGenitive.ToLower().Trim() == legislativeBody.ValueFromTemplate.ToLower().Trim()).FirstOrDefault() : null;
                        if (legislativeBodyRoot.IsNotNull())
                        {
                            mark.FullTitle.LegislativeBodies.Add(legislativeBodyRoot.NameNominative, legislativeBodyRoot.NameGenitive);
                        }
                    }
                }

                // Only the first attribute per symbol counts for date, number and title. The date
                // text is trimmed and parsed by GetDateByName, and a null value is parsed as an
                // empty string.
                IDocGroupAttribute attributeDate = attributes.Where(x => x.Symbol == DOC_DATE_SYMBOL).FirstOrDefault();
                if (attributeDate.IsNotNull())
                {
                    string vfttrim = attributeDate.ValueFromTemplate != null ? attributeDate.ValueFromTemplate : "";
                    mark.FullTitle.Date = vfttrim.Trim().GetDateByName();
                }

                IDocGroupAttribute attributeNumber = attributes.Where(x => x.Symbol == DOC_NUMBER_SYMBOL).FirstOrDefault();
                if (attributeNumber.IsNotNull())
                {
                    // Numbers is replaced by a single Default number, dropping any earlier
                    // numbers.
                    mark.FullTitle.Numbers = new MarkNumbers();
                    mark.FullTitle.Numbers.Add(new MarkNumber
                    {
                        Number = attributeNumber.ValueFromTemplate,
                        Type = MarkNumberType.Default
                    });
                }

                IDocGroupAttribute attributeTitle = attributes.Where(x => x.Symbol == DOC_TITLE_SYMBOL).FirstOrDefault();
                if (attributeTitle.IsNotNull())
                {
                    // A null template value clears the title.
                    mark.FullTitle.Title = attributeTitle.ValueFromTemplate != null ? attributeTitle.ValueFromTemplate.Trim() : null;
                }

                zipx.Save(ZipxFiles.MARK, mark.GetXml().ToByteArray(false), false);
            }
        }

        private void setEmptyMetadata(string docType, IZipxFileController zipx)
        {
            var mark = zipx.GetMark();
            if (mark.IsNotNull())
            {
                var fullTitle = mark.FullTitle;
                // A missing full title, or one of type none, is replaced by placeholders: the act
                // type from docType, the current time, a placeholder body, an empty default number
                // and an empty title. An existing typed title keeps its contents and only its type
                // changes.
                if (fullTitle.IsNull() || fullTitle.Type == LegalActType.none)
                {
                    mark.FullTitle = new MarkFullTitle();
                    mark.FullTitle.Type = docType.GetEnumByValue<LegalActType>();
                    mark.FullTitle.Date = DateTime.Now;
                    mark.FullTitle.LegislativeBodies.Add("empty", "empty2");
                    mark.FullTitle.SetDefaultNumber("");
                    mark.FullTitle.Title = "";
                }
                else
                {
                    mark.FullTitle.Type = docType.GetEnumByValue<LegalActType>();
                }

                zipx.Save(ZipxFiles.MARK, mark.GetXml().ToByteArray(false), false);
            }
        }
        private Microsoft.Office.Interop.Word.Application quitWordApplication(Microsoft.Office.Interop.Word.Application app)
        {
            object saveChanges = false;
            app.Quit(ref saveChanges, ref missing, ref missing);
            if (app != null)
            {
                Marshal.ReleaseComObject(app);
            }
            app = null;
            GC.Collect();
            return app;
        }
        private Microsoft.Office.Interop.Word.Application GetWordObject()
        {
            // Returns the running Word instance and throws when none is running;
            // WordDocumentIsOpen catches that and returns false.
            return (Microsoft.Office.Interop.Word.Application)Marshal.GetActiveObject("Word.Application");
        }
    }
}
