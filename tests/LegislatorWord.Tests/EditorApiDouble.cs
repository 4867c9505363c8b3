// Test double of the editor's plug-in API (ILegislatorApiController), which LegislatorWord reaches through
// LegislatorInfoController.ApiController: the members the tested paths call answer, every other one throws.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using Ionic.Zip;
using Legislator.Security.Models;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using VELVENEX.Editor.Plugins.Core.API;

/// <summary>
/// Members the tested paths reach return fixed answers or record their input. Every throwing member
/// puts its own name in the exception message, so a failing test shows which editor call it made.
/// </summary>
public class EditorApiDouble : ILegislatorApiController
{
    /// <summary>
    /// This field backs GetMarkInfo and SetMarkInfo, and both ignore the package path, so one mark
    /// serves every path. A test sets it before a save so the save has a mark to fill and reads it
    /// afterwards; left null, GetMarkInfo returns null.
    /// </summary>
    public MarkInfo MarkInfo;
    /// <summary>
    /// Holds every text passed to ShowInformation or ShowWarning, in call order; nothing clears it,
    /// so it grows for the life of the instance.
    /// </summary>
    public readonly List<string> Messages = new List<string>();

    /// <summary>
    /// Returns the process's temp folder, so anything the add-in puts in the editor's temp
    /// directory lands there.
    /// </summary>
    public string GetDefaultTempDirectory() { return System.IO.Path.GetTempPath(); }
    public string GetDefaultConfigurationDirectory() { throw new NotSupportedException("GetDefaultConfigurationDirectory"); }
    public string GetCurrentDocumentPath() { throw new NotSupportedException("GetCurrentDocumentPath"); }
    public string GetSkin() { throw new NotSupportedException("GetSkin"); }
    public void ClearMemory() { throw new NotSupportedException("ClearMemory"); }
    public void LogException(Exception ex) { throw new NotSupportedException("LogException"); }
    public ILicenseKeyInfo ValidateLicenseKey(string key, int licenseType) { throw new NotSupportedException("ValidateLicenseKey"); }
    public IEnumerable<ILegalActAuthor> GetAuthors() { throw new NotSupportedException("GetAuthors"); }
    public IEnumerable<string> GetLegalActTypes() { throw new NotSupportedException("GetLegalActTypes"); }
    public ILegalActMetadata GetLegalActMetadata(string zipxFilePath) { throw new NotSupportedException("GetLegalActMetadata"); }
    /// <summary>
    /// Creating a document or changing its metadata throws, so a tested path that builds a package
    /// through the editor fails here.
    /// </summary>
    public void CreateDocument(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title) { throw new NotSupportedException("CreateDocument"); }
    public void CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath) { throw new NotSupportedException("CreateDocumentBasedOnXmlFile"); }
    public XElement CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata) { throw new NotSupportedException("CreateXmlBasedOnRtfFile"); }
    public void ConvertRtfFileToDocx(string rtfFilePath, string docxFilePath) { throw new NotSupportedException("ConvertRtfFileToDocx"); }
    public void ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title) { throw new NotSupportedException("ChangeDocumentMetadata"); }
    public void ChangeDateAndNumber(string zipxFilePath, IDocumentBasicMetadata metadata) { throw new NotSupportedException("ChangeDateAndNumber"); }
    /// <summary>
    /// Loading a package and every archive write in this run of members throw, so a path that needs
    /// the package on disk cannot run against this double.
    /// </summary>
    public void LoadZipxFile(string zipxFilePath) { throw new NotSupportedException("LoadZipxFile"); }
    public void AppendFile(string zipxFilePath, string filePath) { throw new NotSupportedException("AppendFile"); }
    public void AppendFile(string zipxFilePath, string filePath, string internalDirectory) { throw new NotSupportedException("AppendFile"); }
    public void AppendCustomFile(string zipxFilePath, string filePath) { throw new NotSupportedException("AppendCustomFile"); }
    public void AppendCustomFile(string zipxFilePath, string fileName, byte[] data) { throw new NotSupportedException("AppendCustomFile"); }
    public byte[] GetCustomFile(string zipxFilePath, string fileName) { throw new NotSupportedException("GetCustomFile"); }
    public byte[] GetFile(string zipxFilePath, string internalPath) { throw new NotSupportedException("GetFile"); }
    public void RemoveFile(string zipxFilePath, string internalPath) { throw new NotSupportedException("RemoveFile"); }
    public void ReloadFootnotes() { throw new NotSupportedException("ReloadFootnotes"); }
    public void AppendDocumentContent(string content, DocumentContentType contentType, DocumentPositionType position) { throw new NotSupportedException("AppendDocumentContent"); }
    public void AppendDocumentBreak(DocumentBreakType breakType, DocumentPageKindType pageKind, bool landscape) { throw new NotSupportedException("AppendDocumentBreak"); }
    public void FullSaveCurrentDocument() { throw new NotSupportedException("FullSaveCurrentDocument"); }
    /// <summary>
    /// Signing, requests and publishing throw; none of them has an answer here.
    /// </summary>
    public void SignDocument(string zipxFilePath, bool withoutDate) { throw new NotSupportedException("SignDocument"); }
    public void CreateRequest(string[] zipxFilePaths) { throw new NotSupportedException("CreateRequest"); }
    public void PublishInSOLLALOR(string zipxFilePath) { throw new NotSupportedException("PublishInSOLLALOR"); }
    public string SerializeObject(object value) { throw new NotSupportedException("SerializeObject"); }
    public T DeserializeObject<T>(string json) { throw new NotSupportedException("DeserializeObject"); }
    /// <summary>
    /// Both edition checks throw, so any path that asks which licence edition runs fails instead of
    /// taking a free or demo branch.
    /// </summary>
    public bool IsFreeVersion() { throw new NotSupportedException("IsFreeVersion"); }
    public bool IsDemoVersion() { throw new NotSupportedException("IsDemoVersion"); }
    /// <summary>
    /// Both message members record the text and answer OK at once, so a path that only informs or
    /// warns the user goes on as if the box were closed.
    /// </summary>
    public DialogResult ShowInformation(string message) { Messages.Add(message); return System.Windows.Forms.DialogResult.OK; }
    public DialogResult ShowWarning(string message) { Messages.Add(message); return System.Windows.Forms.DialogResult.OK; }
    /// <summary>
    /// The question members throw rather than pick an answer, so a tested path that asks the user
    /// anything fails instead of branching on a made-up reply.
    /// </summary>
    public DialogResult ShowQuestion(string message) { throw new NotSupportedException("ShowQuestion"); }
    public DialogResult ShowWarningQuestion(string message) { throw new NotSupportedException("ShowWarningQuestion"); }
    public DialogResult ShowException(Exception ex) { throw new NotSupportedException("ShowException"); }
    /// <summary>
    /// The path argument is ignored; see MarkInfo.
    /// </summary>
    public MarkInfo GetMarkInfo(string zipxFilePath) { return MarkInfo; }
    /// <summary>
    /// Replaces the stored mark with the one given and keeps no earlier value.
    /// </summary>
    public void SetMarkInfo(string zipxFilePath, MarkInfo markInfo) { MarkInfo = markInfo; }
    public LegislativeBodyInfo[] GetLegislativeBodies() { throw new NotSupportedException("GetLegislativeBodies"); }
    public void GetLegislativeNameFromConfiguration(string text, out string nameNominative, out string nameGenetive) { throw new NotSupportedException("GetLegislativeNameFromConfiguration"); }
    public string GetVoivodeshipSymbol() { throw new NotSupportedException("GetVoivodeshipSymbol"); }
    /// <summary>
    /// Reading the act's XML back out of a package throws; only the fragment-removing call on an
    /// element in memory has an answer.
    /// </summary>
    public XElement GetXmlFromZipx(string zipxFilePath) { throw new NotSupportedException("GetXmlFromZipx"); }
    /// <summary>
    /// Hands back the same element untouched, so an export that removes fragments keeps everything
    /// the tree wrote.
    /// </summary>
    public XElement RemoveFragmentsFromXml(XElement xml) { return xml; }
    public byte[] GetInternalFile(string zipxFilePath, string internalFileName) { throw new NotSupportedException("GetInternalFile"); }
    public byte[] GetFileDataFromArchive(string filePath, string internalPath) { throw new NotSupportedException("GetFileDataFromArchive"); }
    public void SetFileDataToArchive(string filePath, string internalPath, byte[] data) { throw new NotSupportedException("SetFileDataToArchive"); }
    public ArchiveItem[] GetFilesFromArchive(string filePath, string internalDirectory, string extension) { throw new NotSupportedException("GetFilesFromArchive"); }
    public bool FileExistsInArchive(string zipxFilePath, string internalPath) { throw new NotSupportedException("FileExistsInArchive"); }
    public bool ExtractFileFromZipx(string zipxFilePath, string internalPath, string destinationFilePath) { throw new NotSupportedException("ExtractFileFromZipx"); }
    public void AppendFileAs(string zipxFilePath, string filePath, string internalPath) { throw new NotSupportedException("AppendFileAs"); }
    public void AppendFileAs(string zipxFilePath, byte[] data, string internalPath) { throw new NotSupportedException("AppendFileAs"); }
    public void AppendFiles(string zipxFilePath, string xmlFilePath, string[] attachmentFilePaths) { throw new NotSupportedException("AppendFiles"); }
    public void ClearAttachments(string zipxFilePath) { throw new NotSupportedException("ClearAttachments"); }
    public bool IsBlocked(string zipxFilePath) { throw new NotSupportedException("IsBlocked"); }
    public bool IsSigned(string zipxFilePath) { throw new NotSupportedException("IsSigned"); }
    public bool IsSignedPartial(string zipxFilePath) { throw new NotSupportedException("IsSignedPartial"); }
    public void SignPdfPades(DateTime signingDate, string pdfFilePath) { throw new NotSupportedException("SignPdfPades"); }
    public string CreatePdfFile(string zipxFilePath, bool openFile) { throw new NotSupportedException("CreatePdfFile"); }
    /// <summary>
    /// The feature flag throws as well, so a path that checks it fails instead of assuming either
    /// value.
    /// </summary>
    public bool GetJaltavelMagicEnabled() { throw new NotSupportedException("GetJaltavelMagicEnabled"); }
    public bool CreateFirstPageJpgImage(string docxFilePath, string jpgFilePath) { throw new NotSupportedException("CreateFirstPageJpgImage"); }
    public string GetCommandLinePrefferedFilePath(string commandLineFilePath) { throw new NotSupportedException("GetCommandLinePrefferedFilePath"); }
    public void SaveCommandLineFilePath(string commandLineFilePath, string zipxFilePath, bool documentClosed) { throw new NotSupportedException("SaveCommandLineFilePath"); }
    /// <summary>
    /// Does nothing, so the save notification accepts any legislator info and attributes, null
    /// among them, without a check.
    /// </summary>
    public void OnWordDocumentSave(object legislatorInfo, object attributes, bool autoSave) { }
    /// <summary>
    /// Saving and closing the package throws, unlike the save notification above it.
    /// </summary>
    public void SaveZipxEditorFile(string zipxFilePath, bool finish, bool close) { throw new NotSupportedException("SaveZipxEditorFile"); }
    public void ShowDocumentOptionsEditForm(string zipxFilePath) { throw new NotSupportedException("ShowDocumentOptionsEditForm"); }
    public void ShowSimilarLegalActsDialog(SolmerenLegalBasisAct act, SolmerenLegalBasisUnit unit, SolmerenSimilarLegalActUnit similarLegalActUnit) { throw new NotSupportedException("ShowSimilarLegalActsDialog"); }
}
