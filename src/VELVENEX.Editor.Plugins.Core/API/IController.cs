using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Legislator.Security.Models;
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// What the editor offers its plug-ins and the programs beside it: its folders and settings, the issuing bodies and
    /// act types of the configuration, the documents (.zipx) and the files inside them, the document open in the editor,
    /// signing and the licence check. <see cref="LegislatorController"/> hands it out.
    /// </summary>
    public interface IController
    {
        string GetDefaultTempDirectory();

        string GetDefaultConfigurationDirectory();

        /// <summary>
        /// The path of the document open in the editor; empty when it was never saved.
        /// </summary>
        string GetCurrentDocumentPath();

        string GetSkin();

        void ClearMemory();

        void LogException(Exception ex);

        ILicenseKeyInfo ValidateLicenseKey(string key, int licenseType);

        IEnumerable<ILegalActAuthor> GetAuthors();

        IEnumerable<string> GetLegalActTypes();

        ILegalActMetadata GetLegalActMetadata(string zipxFilePath);

        void CreateDocument(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title);

        void CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath);

        XElement CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata);

        void ConvertRtfFileToDocx(string rtfFilePath, string docxFilePath);

        void ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title);

        void ChangeDateAndNumber(string zipxFilePath, IDocumentBasicMetadata metadata);

        /// <summary>
        /// Opens the document in the editor.
        /// </summary>
        void LoadZipxFile(string zipxFilePath);

        void AppendFile(string zipxFilePath, string filePath);

        void AppendFile(string zipxFilePath, string filePath, string internalDirectory);

        void AppendCustomFile(string zipxFilePath, string filePath);

        void AppendCustomFile(string zipxFilePath, string fileName, byte[] data);

        byte[] GetCustomFile(string zipxFilePath, string fileName);

        byte[] GetFile(string zipxFilePath, string internalPath);

        void RemoveFile(string zipxFilePath, string internalPath);

        void ReloadFootnotes();

        void AppendDocumentContent(string content, DocumentContentType contentType, DocumentPositionType position);

        void AppendDocumentBreak(DocumentBreakType breakType, DocumentPageKindType pageKind, bool landscape);

        void FullSaveCurrentDocument();

        void SignDocument(string zipxFilePath, bool withoutDate);

        void CreateRequest(string[] zipxFilePaths);

        void PublishInSOLLALOR(string zipxFilePath);

        string SerializeObject(object value);

        T DeserializeObject<T>(string json);
    }
}
