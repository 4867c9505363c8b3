/*
 * Declares the public, disposable controller for a zipx package: extracting or creating it,
 * reading and writing its internal files by string path or ZipxFileInfo, loading and saving typed
 * configuration parts, and handling signatures, locks and password protection. Many write and
 * delete methods take a saveToZipx or removeFromZipx flag that defaults to false. A password can
 * be set through Password or requested through the InputPasswordNeeded event.
 */
using Solmeren.Common.Responses;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common.Enumerations;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Legislator.Zipx.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Solmeren.Zipx
{
    /// <summary>
    /// Internal delegate with an IZipxFile sender; code outside this assembly cannot use it, so
    /// public subscribers get PasswordNeededEventHandler instead.
    /// </summary>
    internal delegate void ZipInputPasswordNeeded(IZipxFile sender, InputPasswordEventArgs e);

    /// <summary>
    /// Public delegate with an object sender, used by InputPasswordNeeded and by the optional
    /// callback of ProtectFile.
    /// </summary>
    public delegate void PasswordNeededEventHandler(object sender, InputPasswordEventArgs e);

    public interface IZipxFileController : IDisposable
    {
        /// <summary>
        /// Hasło umożliwiające edycję zawartości pakietu
        /// </summary>
        string Password { get; set; }

        string FilePath { get; }

        string Directory { get; }

        XElement CurrentXml { get; set; }

        bool IsSigned { get; }

        bool IsSignedPartial { get; }

        bool IsSignedInFull { get; }

        bool HasInitials { get; }

        bool IsFrozen { get; }

        bool IsBlocked { get; }

        bool IsFinally { get; }

        event PasswordNeededEventHandler InputPasswordNeeded;

        /// <summary>
        /// Every optional parameter defaults to false or null, so a bare call with a path asks for
        /// no validation, no forced extraction and no exception on a bad password.
        /// </summary>
        bool ExtractAll(string filePath, bool throwExceptionOnBadPassword = false, bool validate = false, bool forceExtractAll = false, string dir = null);

        bool SaveAll();

        /// <summary>
        /// The three CreateNew overloads start from a path, a Mark or an IZipxConfiguration; only
        /// the last can skip the XML file through createXmlFile.
        /// </summary>
        void CreateNew(string filePath);

        void CreateNew(Mark mark, string filePath = null, string legislativeBodyFootnoteText = null);

        void CreateNew(IZipxConfiguration zipxConf, string filePath = null, bool createXmlFile = true, string legislativeBodyFootnoteText = null);

        /// <summary>
        /// Save takes content as bytes, as a source file path or, with a ZipxFileInfo target only,
        /// as an XElement.
        /// </summary>
        void Save(string internalPath, byte[] fileData, bool saveToZipx = false);

        void Save(ZipxFileInfo internalPath, byte[] fileData, bool saveToZipx = false);

        void Save(ZipxFileInfo internalPath, XElement xml, bool saveToZipx = false);

        /// <summary>
        /// The new() constraint lets SaveConfig and GetConfigFile work with any IProducesXml part
        /// that has a parameterless constructor.
        /// </summary>
        void SaveConfig<T>(T config, bool saveToZipx = false) where T : IProducesXml, new();

        bool SaveAs(ZipxFileInfo internalPath, string destFilePath);

        bool SaveAs(string internalPath, string destFilePath);

        void SaveAttachmentsTo(string directory);

        void Save(ZipxFileInfo internalPath, string filePath, bool saveToZipx = false);

        void Save(string internalPath, string filePath, bool saveToZipx = false);

        T GetConfigFile<T>() where T : IProducesXml, new();

        T GetConfigFile<T>(ZipxFileInfo internalPath) where T : IProducesXml, new();

        ZipxFileInfo GetConfigInternalPath<T>() where T : IProducesXml, new();


        /// <summary>
        /// Metoda pobierająca informację o aktualnym wykonywanym projekcie.
        /// </summary>
        /// <returns>Informacje o projekcie.
        /// Może być pusto.</returns>
        Mark GetMark();

        byte[] GetHtml();

        byte[] GetPdf();

        /// <summary>
        /// Reads come back as bytes, as text or, with a ZipxFileInfo only, as an XElement.
        /// </summary>
        byte[] GetFileData(string internalPath);

        byte[] GetFileData(ZipxFileInfo internalPath);

        XElement GetFileXml(ZipxFileInfo internalPath);

        string GetFileText(ZipxFileInfo internalPath);

        string GetFileText(string internalPath);

        void CreateMetadatas(IInternalFilesController controller, bool saveToZipx = false);

        bool FileExists(ZipxFileInfo internalPath);

        bool FileExists(string internalPath);

        bool FileDelete(ZipxFileInfo internalPath, bool removeFromZipx = false);

        bool FileDelete(string internalPath, bool removeFromZipx = false);

        ILegalActXmlFile GetLegalAct();

        bool IsXmlTemp();

        XElement GetXml();

        XElement GetUnifiedXml();

        byte[] GetXmlData();

        bool HasAttachemntsOrJustificationInXml();

        bool HasAttachemntsInXml();

        int GetAttachemntsCountInXml();

        ActionResult Validate();

        bool ClearAll();

        bool IsLocked();

        void UnlockFile();

        void LockFile();

        /// <summary>
        /// inputPasswordMethod uses the same delegate type as InputPasswordNeeded; UnprotectFile
        /// may be called without a password.
        /// </summary>
        void ProtectFile(string password, PasswordNeededEventHandler inputPasswordMethod = null);

        void UnprotectFile(string password = null);

        /// <summary>
        /// IsProtected returns a ZipxWithPassword here, whereas IsProtected on the internal
        /// IZipxFile returns a Boolean.
        /// </summary>
        ZipxWithPassword IsProtected();

        bool RemoveSignatures(bool removeNonDigitalSignatures = false, bool saveToZipx = false);

        /// <summary>
        /// Watch the opposite defaults: returnFullPath is false here but true in
        /// GetFilePath(string, bool).
        /// </summary>
        IEnumerable<string> GetFileNames(string pattern, bool returnFullPath = false);

        IEnumerable<string> GetImagesList();

        string GetFilePath(string fileName, bool returnFullPath = true);

        string GetFilePath(ZipxFileInfo internalPath);

        void RemoveAttachments();

        bool IsWordZipx();

        /// <summary>
        /// sollalorLegalActId picks the act for the unified package, and with a null destFilePath no
        /// target path is given.
        /// </summary>
        IZipxFileController GetUnifiedZipx(int sollalorLegalActId, string destFilePath = null);

        void SaveLastModifierInfo(string fileName = null, bool saveToZipx = false);

        event EventHandler BeforeLockDocument;

        void LockDocument();

        /// <summary>
        /// Unlike GetImagesList and GetFileNames, which return strings, this returns ZipxFileInfo
        /// entries.
        /// </summary>
        IEnumerable<ZipxFileInfo> GetBinaryAttachments();

        /// <summary>
        /// Zmiana nazwy istniejącego pliku w środku ZIPX.
        /// </summary>
        /// <param name="previousFileName">Stara nazwa.</param>
        /// <param name="newFileName">Nowa nazwa.</param>
        bool RenameFile(string previousFileName, string newFileName);

        /// <summary>
        /// Zmiana nazwy istniejącego pliku w środku ZIPX.
        /// </summary>
        /// <param name="previousFileName">Stara nazwa.</param>
        /// <param name="newFileName">Nowa nazwa.</param>
        bool RenameFile(ZipxFileInfo previousFileName, ZipxFileInfo newFileName);
    }
}
