using System;
using System.Windows.Forms;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// The editor's API as the Word add-ins reach it (through VELVENEX.Editor.Word.API.ControllerFactory): the plug-in
    /// controller with the editions, messages, the document's mark and the files of a .zipx.
    /// </summary>
    public interface ILegislatorApiController : IController
    {
        bool IsFreeVersion();

        bool IsDemoVersion();

        DialogResult ShowInformation(string message);

        DialogResult ShowWarning(string message);

        DialogResult ShowQuestion(string message);

        DialogResult ShowWarningQuestion(string message);

        DialogResult ShowException(Exception ex);

        MarkInfo GetMarkInfo(string zipxFilePath);

        void SetMarkInfo(string zipxFilePath, MarkInfo markInfo);

        LegislativeBodyInfo[] GetLegislativeBodies();

        void GetLegislativeNameFromConfiguration(string text, out string nameNominative, out string nameGenetive);

        string GetVoivodeshipSymbol();

        XElement GetXmlFromZipx(string zipxFilePath);

        XElement RemoveFragmentsFromXml(XElement xml);

        byte[] GetInternalFile(string zipxFilePath, string internalFileName);

        byte[] GetFileDataFromArchive(string filePath, string internalPath);

        void SetFileDataToArchive(string filePath, string internalPath, byte[] data);

        ArchiveItem[] GetFilesFromArchive(string filePath, string internalDirectory, string extension);

        bool FileExistsInArchive(string zipxFilePath, string internalPath);

        bool ExtractFileFromZipx(string zipxFilePath, string internalPath, string destinationFilePath);

        void AppendFileAs(string zipxFilePath, string filePath, string internalPath);

        void AppendFileAs(string zipxFilePath, byte[] data, string internalPath);

        void AppendFiles(string zipxFilePath, string xmlFilePath, string[] attachmentFilePaths);

        void ClearAttachments(string zipxFilePath);

        bool IsBlocked(string zipxFilePath);

        bool IsSigned(string zipxFilePath);

        bool IsSignedPartial(string zipxFilePath);

        void SignPdfPades(DateTime signingDate, string pdfFilePath);

        /// <summary>
        /// The PDF of the act of a .zipx, made from its XML and attachments; returns the PDF's path. The Word add-in
        /// opens the file itself, so it asks with <paramref name="openFile"/> false.
        /// </summary>
        string CreatePdfFile(string zipxFilePath, bool openFile);

        /// <summary>Whether signing keeps a JALTAVEL copy of the act in its .zipx (a setting of the editor).</summary>
        bool GetJaltavelMagicEnabled();

        bool CreateFirstPageJpgImage(string docxFilePath, string jpgFilePath);

        string GetCommandLinePrefferedFilePath(string commandLineFilePath);

        void SaveCommandLineFilePath(string commandLineFilePath, string zipxFilePath, bool documentClosed);

        /// <summary>
        /// Tells the editor that Word saved the document of a .zipx. <paramref name="legislatorInfo"/> is the add-in's
        /// LegislatorWord.Configuration.LegislatorInfo and <paramref name="attributes"/> its list of document attributes
        /// (LegislatorWord.DocTree.Logic.IDocGroupAttribute), types of the add-ins' assemblies above this one.
        /// </summary>
        void OnWordDocumentSave(object legislatorInfo, object attributes, bool autoSave);

        void SaveZipxEditorFile(string zipxFilePath, bool finish, bool close);

        void ShowDocumentOptionsEditForm(string zipxFilePath);

        void ShowSimilarLegalActsDialog(SolmerenLegalBasisAct act, SolmerenLegalBasisUnit unit, SolmerenSimilarLegalActUnit similarLegalActUnit);
    }
}
