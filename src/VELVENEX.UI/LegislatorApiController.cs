using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Legislator.BackstageViewControls.Controllers;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Legislator.Forms.Controllers;
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using Newtonsoft.Json;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using VELVENEX.Editor.Plugins.Core.API;
using VELVENEX.UI.Forms;

namespace VELVENEX.UI
{
    /// <summary>
    /// The editor's API for its plug-ins, the browser host and the Word add-ins (reached through
    /// <see cref="LegislatorController"/> and VELVENEX.Editor.Word.API.ControllerFactory): the configuration (017), the
    /// documents (.zipx, 044), signing (051) and the licence questions (077). What acts on the document open in the
    /// editor goes to the main form when the editor runs in this process.
    /// </summary>
    public partial class LegislatorApiController : ILegislatorApiController
    {
        private static readonly object m_Lock = new object();

        private static LegislatorApiController m_Singleton;

        /// <summary>
        /// The one controller of the process; the first use registers the editor's assemblies in the container.
        /// </summary>
        public static LegislatorApiController Singleton
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_Singleton == null)
                    {
                        Program.RegisterControllers();
                        m_Singleton = new LegislatorApiController();
                    }
                    return m_Singleton;
                }
            }
        }

        private LegislatorApiController()
        {
            ConfigFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            if (ConfigFileController.ConfigFile == null)
            {
                ConfigFileController.LoadConfigFile();
            }
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        private ILogFileControllerSingleton LogFileController => DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();

        private IMessageBoxControllerSingleton MessageBoxController => DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();

        private ILicenseKeyValidatorControllerSingleton LicenseKeyValidatorController => DependencyInjectionController.Instance.GetInstance<ILicenseKeyValidatorControllerSingleton>();

        private string TaxId => ConfigFileController.ConfigFile.Institutions.GetDefault()?.TaxId ?? string.Empty;

        #region Folders, settings, licence

        public string GetDefaultTempDirectory()
        {
            string directory = Path.Combine(Path.GetTempPath(), "Legislator");
            Directory.CreateDirectory(directory);
            return directory;
        }

        public string GetDefaultConfigurationDirectory()
        {
            return ConfigFileController.DefaultDirectory;
        }

        public string GetCurrentDocumentPath()
        {
            return MainForm.Current?.ActiveEditor?.FileName ?? string.Empty;
        }

        public string GetSkin()
        {
            return ConfigFileController.ConfigFile.Register.Skin;
        }

        public void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public void LogException(Exception ex)
        {
            LogFileController.LogException(ex);
        }

        /// <summary>
        /// The key's details when 077's validator accepts it as a plug-in key of that type for the main institution;
        /// otherwise a refused key with the validator's reason.
        /// </summary>
        public ILicenseKeyInfo ValidateLicenseKey(string key, int licenseType)
        {
            var validator = LicenseKeyValidatorController;
            if (validator.IsValid(key, TaxId, (LicenseType)licenseType, out string message, true))
            {
                return validator.KeyInfo;
            }
            return new RefusedLicenseKey(key, message);
        }

        /// <summary>
        /// A key the validator did not accept: nothing of it is valid.
        /// </summary>
        private sealed class RefusedLicenseKey : ILicenseKeyInfo
        {
            public RefusedLicenseKey(string key, string reason)
            {
                Key = key;
                ExceptionText = reason;
            }

            public string Key { get; }
            public int Version => 0;
            public bool IndefiniteKey => false;
            public bool ExpiredKey => false;
            public DateTime ExpirationDate => DateTime.MinValue;
            public string TaxNumber => string.Empty;
            public LicenseType Type => LicenseType.UNKNOWN;
            public int UserLimit => 0;
            public bool IsValid => false;
            public string ExceptionText { get; }
            public void Dispose() { }
        }

        /// <summary>
        /// Without a valid standard key (the editor's start-up check, 047 with 077) the editor is the free edition.
        /// </summary>
        public bool IsFreeVersion()
        {
            DependencyInjectionController.Instance.GetInstance<IStartupControllerSingleton>().GetLicenseInfo();
            return !ConfigFileController.ConfigFile.StandardKey.Valid();
        }

        public bool IsDemoVersion()
        {
            return LicenseKeyValidatorController.IsValid(ConfigFileController.ConfigFile.StandardKey.Key, TaxId, LicenseType.Demo);
        }

        #endregion

        #region Issuing bodies and act types

        public IEnumerable<ILegalActAuthor> GetAuthors()
        {
            return ConfigFileController.ConfigFile.LegislativeBodies
                .Select(x => new LegalActAuthor { NameNominative = x.NameNominative, NameGenetive = x.NameGenitive, IsDefault = x.IsDefault })
                .ToArray();
        }

        /// <summary>
        /// The act types the issuing bodies are set up for; all types when none is.
        /// </summary>
        public IEnumerable<string> GetLegalActTypes()
        {
            var types = ConfigFileController.ConfigFile.LegislativeBodies.SelectMany(x => x.GetLegalActTypes()).Distinct().ToList();
            if (types.Count == 0)
            {
                types = Enum.GetValues(typeof(LegalActType)).Cast<LegalActType>().Where(x => x != LegalActType.none).ToList();
            }
            return types.Select(x => x.ToString()).ToArray();
        }

        public LegislativeBodyInfo[] GetLegislativeBodies()
        {
            return ConfigFileController.ConfigFile.LegislativeBodies
                .Select(x => new LegislativeBodyInfo { NameNominative = x.NameNominative, NameGenitive = x.NameGenitive })
                .ToArray();
        }

        /// <summary>
        /// The configured issuing body whose nominative or genitive the text names.
        /// </summary>
        public void GetLegislativeNameFromConfiguration(string text, out string nameNominative, out string nameGenetive)
        {
            nameNominative = null;
            nameGenetive = null;
            string wanted = (text ?? string.Empty).Trim().ToLower();
            var body = ConfigFileController.ConfigFile.LegislativeBodies.FirstOrDefault(x =>
                (x.NameNominative ?? string.Empty).Trim().ToLower() == wanted || (x.NameGenitive ?? string.Empty).Trim().ToLower() == wanted);
            if (body != null)
            {
                nameNominative = body.NameNominative;
                nameGenetive = body.NameGenitive;
            }
        }

        /// <summary>
        /// The voivodeship of the official journal the configuration names (its enum name, e.g. MAZOWIECKI).
        /// </summary>
        public string GetVoivodeshipSymbol()
        {
            return ConfigFileController.ConfigFile.Register.Journal.ToString();
        }

        #endregion

        #region JSON

        public string SerializeObject(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public T DeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        #endregion

        #region Packages (.zipx)

        /// <summary>
        /// Opens the package with all its files extracted, runs the action and closes it; a package that cannot be
        /// opened (a password not given) is an error. A package open in the editor is worked on through the editor's
        /// copy, so that the editor's next save keeps what was done.
        /// </summary>
        private static T WithZipx<T>(string zipxFilePath, Func<IZipxFileController, T> action)
        {
            var editor = MainForm.Current?.FindEditor(zipxFilePath);
            if (editor != null)
            {
                T result = action(editor.Zipx);
                editor.ReloadPackageSettings();
                return result;
            }
            if (!File.Exists(zipxFilePath))
            {
                throw new FileNotFoundException("Plik ZIPX nie istnieje!", zipxFilePath);
            }
            using (var zipx = ZipxFileController.Open(zipxFilePath, forceExtractAll: true))
            {
                if (zipx == null)
                {
                    throw new Exception("Nie można otworzyć pliku " + Path.GetFileName(zipxFilePath) + "!");
                }
                return action(zipx);
            }
        }

        private static void WithZipx(string zipxFilePath, Action<IZipxFileController> action)
        {
            WithZipx(zipxFilePath, zipx => { action(zipx); return true; });
        }

        /// <summary>
        /// A path inside the package as the package names it: folders separated by backslashes.
        /// </summary>
        private static string InternalPath(string path)
        {
            return (path ?? string.Empty).Replace('/', '\\').TrimStart('\\');
        }

        private static string CustomPath(string fileName)
        {
            return ZipxFiles.CUSTOM + "\\" + Path.GetFileName(fileName);
        }

        public byte[] GetFile(string zipxFilePath, string internalPath)
        {
            return WithZipx(zipxFilePath, zipx => zipx.GetFileData(InternalPath(internalPath)));
        }

        public byte[] GetInternalFile(string zipxFilePath, string internalFileName)
        {
            return GetFile(zipxFilePath, internalFileName);
        }

        public byte[] GetFileDataFromArchive(string filePath, string internalPath)
        {
            return Ionic.Zip.ArchiveHelper.FileExists(filePath, internalPath) ? Ionic.Zip.ArchiveHelper.GetFileData(filePath, internalPath) : null;
        }

        public void SetFileDataToArchive(string filePath, string internalPath, byte[] data)
        {
            Ionic.Zip.ArchiveHelper.AppendFile(filePath, internalPath, data);
        }

        public Ionic.Zip.ArchiveItem[] GetFilesFromArchive(string filePath, string internalDirectory, string extension)
        {
            return Ionic.Zip.ArchiveHelper.GetFiles(filePath, internalDirectory, extension).ToArray();
        }

        public bool FileExistsInArchive(string zipxFilePath, string internalPath)
        {
            return WithZipx(zipxFilePath, zipx => zipx.FileExists(InternalPath(internalPath)));
        }

        public bool ExtractFileFromZipx(string zipxFilePath, string internalPath, string destinationFilePath)
        {
            return WithZipx(zipxFilePath, zipx => zipx.SaveAs(InternalPath(internalPath), destinationFilePath));
        }

        public void AppendFile(string zipxFilePath, string filePath)
        {
            AppendFile(zipxFilePath, filePath, string.Empty);
        }

        /// <summary>
        /// Puts the file into the package's folder; an attachment's file (a worksheet .lws, an attachment's text
        /// AttachmentData{n}.dat) gets its entry among the package's parts (Properties\internal.xml), which the plug-ins
        /// then complete.
        /// </summary>
        public void AppendFile(string zipxFilePath, string filePath, string internalDirectory)
        {
            string fileName = Path.GetFileName(filePath);
            WithZipx(zipxFilePath, zipx =>
            {
                zipx.Save(Path.Combine(InternalPath(internalDirectory), fileName).Replace('/', '\\'), filePath, true);
                var text = Regex.Match(fileName, @"^AttachmentData(\d+)\.dat$", RegexOptions.IgnoreCase);
                bool worksheet = fileName.EndsWith(ZipxFiles.LEGISLATOR_WORKSHEET_EXT, StringComparison.OrdinalIgnoreCase);
                var relations = zipx.GetConfigFile<InternalRelations>();
                if ((worksheet || text.Success) && !relations.ExistsByFileName(fileName))
                {
                    relations.Add(SuperiorityType.Master, worksheet ? InternalRelationType.AttachmentBinary : InternalRelationType.Attachment,
                        string.Empty.GenerateId(), fileName, text.Groups[1].Value);
                    zipx.SaveConfig(relations, true);
                }
            });
        }

        public void AppendFileAs(string zipxFilePath, string filePath, string internalPath)
        {
            WithZipx(zipxFilePath, zipx => zipx.Save(InternalPath(internalPath), filePath, true));
        }

        public void AppendFileAs(string zipxFilePath, byte[] data, string internalPath)
        {
            WithZipx(zipxFilePath, zipx => zipx.Save(InternalPath(internalPath), data, true));
        }

        public void AppendCustomFile(string zipxFilePath, string filePath)
        {
            AppendFileAs(zipxFilePath, filePath, CustomPath(filePath));
        }

        public void AppendCustomFile(string zipxFilePath, string fileName, byte[] data)
        {
            AppendFileAs(zipxFilePath, data, CustomPath(fileName));
        }

        public byte[] GetCustomFile(string zipxFilePath, string fileName)
        {
            return GetFile(zipxFilePath, CustomPath(fileName));
        }

        public void RemoveFile(string zipxFilePath, string internalPath)
        {
            WithZipx(zipxFilePath, zipx => zipx.FileDelete(InternalPath(internalPath), true));
        }

        public XElement GetXmlFromZipx(string zipxFilePath)
        {
            return WithZipx(zipxFilePath, zipx => zipx.GetXml());
        }

        public bool IsBlocked(string zipxFilePath)
        {
            return WithZipx(zipxFilePath, zipx => zipx.IsBlocked);
        }

        public bool IsSigned(string zipxFilePath)
        {
            return WithZipx(zipxFilePath, zipx => zipx.IsSigned);
        }

        public bool IsSignedPartial(string zipxFilePath)
        {
            return WithZipx(zipxFilePath, zipx => zipx.IsSignedPartial);
        }

        #endregion

        #region Documents

        /// <summary>
        /// A new package with its mark (type: an act type's name, issuing body, number, date and title; a draft) and the
        /// act's skeleton made from the mark.
        /// </summary>
        public void CreateDocument(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title)
        {
            CreateDocument(zipxFilePath, legalActType, author, number, date, title, null);
        }

        /// <summary>
        /// A new package of one of 044's kinds: the kind sets the configuration's parts before the package is made (an
        /// amendment or a consolidation links itself as their master, a technical amendment marks its working folder).
        /// </summary>
        public void CreateDocument(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title, Action<Solmeren.Zipx.Package.Properties.IZipxConfiguration> kind)
        {
            CreatePackage(zipxFilePath, new Mark(legalActType.GetEnumByName<LegalActType>(), LegalActStatus.Project, date, number ?? string.Empty,
                author?.NameNominative ?? string.Empty, author?.NameGenetive ?? string.Empty, title ?? string.Empty, true), null, kind);
        }

        /// <summary>
        /// A new package with the editor's default configuration (017: settings, formatting, the parts list, footnotes
        /// and the rest) and the mark's data, holding the act given or else the mark's skeleton with its legal basis.
        /// </summary>
        private static void CreatePackage(string zipxFilePath, Mark mark, XElement act, Action<Solmeren.Zipx.Package.Properties.IZipxConfiguration> kind = null)
        {
            var zipxConf = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>().GetDefaultSettings();
            zipxConf.Mark.Status = mark.Status;
            zipxConf.Mark.FullTitle = mark.FullTitle;
            kind?.Invoke(zipxConf);
            using (var zipx = ZipxFileController.Create(zipxConf, zipxFilePath))
            {
                if (act != null)
                {
                    zipx.Save(ZipxFiles.XML, act, true);
                }
            }
        }

        public void ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title)
        {
            ChangeMark(zipxFilePath, mark =>
            {
                if (legalActType.IsNotNullOrEmpty() && legalActType != "none")
                {
                    mark.FullTitle.Type = legalActType.GetEnumByName<LegalActType>();
                }
                if (author != null)
                {
                    mark.FullTitle.LegislativeBodies.Clear();
                    mark.FullTitle.LegislativeBodies.Add(author.NameNominative, author.NameGenetive);
                }
                if (number != null)
                {
                    mark.FullTitle.SetDefaultNumber(number);
                }
                if (date != DateTime.MinValue)
                {
                    mark.FullTitle.Date = date;
                }
                if (title != null)
                {
                    mark.FullTitle.Title = title;
                }
            });
        }

        public void ChangeDateAndNumber(string zipxFilePath, IDocumentBasicMetadata metadata)
        {
            ChangeDocumentMetadata(zipxFilePath, "none", null, metadata.DocumentNumber, metadata.DocumentDate ?? DateTime.MinValue, null);
        }

        /// <summary>
        /// Changes the mark and writes it to Properties\mark.xml and to the act's metric ("metryka") in akt.xml, whose root
        /// follows the act's type.
        /// </summary>
        private static void ChangeMark(string zipxFilePath, Action<Mark> change)
        {
            WithZipx(zipxFilePath, zipx =>
            {
                var mark = zipx.GetMark();
                change(mark);
                zipx.SaveConfig(mark, true);
                var xml = zipx.GetXml();
                var metric = xml?.Descendants().FirstOrDefault(x => x.Name.LocalName == "metryka");
                if (metric != null)
                {
                    metric.ReplaceWith(mark.GetMarkXml());
                    // The act's root is named by its type, as a new package's skeleton is.
                    xml.Name = xml.Name.Namespace + mark.FullTitle.Type.GetElementName();
                    zipx.Save(ZipxFiles.XML, xml, true);
                }
            });
        }

        public ILegalActMetadata GetLegalActMetadata(string zipxFilePath)
        {
            return WithZipx(zipxFilePath, zipx => new LegalActMetadata(zipx.GetMark()));
        }

        public MarkInfo GetMarkInfo(string zipxFilePath)
        {
            if (!File.Exists(zipxFilePath))
            {
                return null;
            }
            return WithZipx(zipxFilePath, zipx =>
            {
                var mark = zipx.GetMark();
                var info = new MarkInfo { Status = mark.Status };
                info.FullTitle.Type = mark.FullTitle.Type.ToString();
                info.FullTitle.TypeText = mark.FullTitle.Type.GetDescription();
                info.FullTitle.Date = mark.FullTitle.Date;
                info.FullTitle.Title = mark.FullTitle.Title;
                info.FullTitle.Numbers.AddRange(mark.FullTitle.Numbers.Select(x => new MarkNumberInfo { Number = x.Number }));
                info.FullTitle.LegislativeBodies.AddRange(mark.FullTitle.LegislativeBodies.Select(x => new LegislativeBodyInfo { NameNominative = x.Nominative, NameGenitive = x.Genetive }));
                return info;
            });
        }

        public void SetMarkInfo(string zipxFilePath, MarkInfo markInfo)
        {
            ChangeMark(zipxFilePath, mark =>
            {
                mark.Status = markInfo.Status;
                if (markInfo.FullTitle.Type.IsNotNullOrEmpty())
                {
                    mark.FullTitle.Type = markInfo.FullTitle.Type.GetEnumByName<LegalActType>();
                }
                mark.FullTitle.Date = markInfo.FullTitle.Date;
                mark.FullTitle.Title = markInfo.FullTitle.Title ?? string.Empty;
                mark.FullTitle.SetDefaultNumber(markInfo.FullTitle.Numbers.Select(x => x.Number).FirstOrDefault() ?? string.Empty);
                mark.FullTitle.LegislativeBodies.Clear();
                markInfo.FullTitle.LegislativeBodies.ForEach(x => mark.FullTitle.LegislativeBodies.Add(x.NameNominative, x.NameGenitive));
            });
        }

        #endregion
    }
}
