/*
 * Contract for the Word integration service. It covers creating documents and templates,
 * converting zipx files to docx, and reading thumbnails, core info and custom XML from files. It
 * also checks the Word version, the PDF/XPS plugin and the licence, and tracks or closes open
 * documents. It extends IDisposable, so whoever holds it must dispose it. It also exposes the log,
 * configuration, message box, licence and zipx controllers it works with.
 */
namespace VELVENEX.Editor.Word
{
    using Solmeren.Zipx;
    using Legislator.Configuration.Controllers;
    using Legislator.Forms.Controllers;
    using Legislator.Security.Controllers;
    using LegislatorWord.Configuration;
    using LegislatorWord.DocTree.Logic;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Xml.Linq;

    public interface IWordControllerSingleton : IDisposable
    {
        string CreateWordBestiaDocument(string bestiaMacroDefinition);

        /// <summary>
        /// commandLineFilePath defaults to null, so callers that do not open from a command line
        /// can omit it.
        /// </summary>
        string CreateWordDocument(bool onTemplate, bool importFromOpenOffice, string templateFilePath, string templateId, bool openFile, List<IDocGroupAttribute> attributes, string commandLineFilePath = null);

        string CreateWordDocumentFromTemplate(string templateFilePath, string templateId, bool openFile, bool showTemplateAttributesForm, IWin32Window parent);

        string CreateWordDocumentWithWaitForExitProccess(bool onTemplate, bool importFromOpenOffice, string templateFilePath, string templateId, bool openFile, List<IDocGroupAttribute> attributes);

        /// <summary>
        /// Returns a string and also hands back the template's XML through the out parameter.
        /// </summary>
        string CreateWordTemplate(out XElement template, IWin32Window parent);

        string CreateWordTemplateFrom(string filePath, IWin32Window parent);

        string CreateWordTemplateFrom(string fromTemplatePath, out XElement template, IWin32Window parent);

        /// <summary>
        /// Reports the resulting docx path through docxFilePath in addition to the returned string;
        /// prefferedFilePath is optional and defaults to null.
        /// </summary>
        string ConvertZipxToWordDocument(string zipxFilePath, out string docxFilePath, string prefferedFilePath = null);

        WordThumbnailInfo ExtractWordThumbnail(string filePath, string destImageDir = null);

        WordCoreInfo ExtractWordCoreInfo(string filePath);

        WordVersion GetInstalledWordVersion();

        bool PdfXpsPluginInstalled(WordVersion version);

        ICanStartMagicResult CanMagicStart();

        bool IsValidPluginLicence();

        bool WordDocumentIsOpen(string path, bool activateDocumentIfOpen);

        bool ActivateAddIn();

        IEnumerable<string> GetTemplates();

        void OnWordDocumentSave(LegislatorInfo info, List<IDocGroupAttribute> attributes, bool autoSave);

        void OnWordSaveZipxMetadata(string docxFilePath, List<IDocGroupAttribute> attributes, IZipxFileController zipx);

        LegislatorInfo GetCustomXml(string filePath);

        string GetTemplatesDir();

        bool DeleteTemplateFromXml(string fileName);

        void SaveTemplatesToXML();

        bool CloseAllWordDocuments();

        void SetTemplateToExistingWordDocument(string docx);

        ILogFileControllerSingleton LogFileController { get; }

        IConfigFileControllerSingleton ConfigFileController { get; }

        IMessageBoxControllerSingleton MessageBoxController { get; }

        ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController { get; }

        IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }


        /// <summary>
        /// The only settable member, so callers can change the command-line file path after the
        /// service is created.
        /// </summary>
        string CurrentCommandLineFilePath { get; set; }

    }
}
