// The editor that loads the plug-in, as far as the tests need it: VELVENEX.UI with its LegislatorApiController.Singleton,
// found by the plug-in API (LegislatorController) in the running process. It keeps documents as zip packages, records
// what the plug-in appends to the open document (packages made with Solmeren.Zipx as the editor makes them) and asks the suite's licence validator (077) about plug-in keys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Xml.Linq;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Ionic.Zip;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using VELVENEX.Editor.BrowserPlugin.API.Interfaces;
using VELVENEX.Editor.Plugins.Core.API;

namespace GALRIZO.BestiaPlugin.Tests
{
    public class EditorHost : IController
    {
        private static FieldInfo singletonField;

        public EditorHost()
        {
            Folder = Path.Combine(Path.GetTempPath(), "bestia-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "config"));
            Directory.CreateDirectory(Path.Combine(Folder, "temp"));
        }

        public string Folder { get; }

        public string TaxId { get; set; } = "1234567890";

        public List<(string Content, DocumentContentType Type)> Appended { get; } = new List<(string, DocumentContentType)>();

        public List<(DocumentPageKindType Kind, bool Landscape)> Breaks { get; } = new List<(DocumentPageKindType, bool)>();

        public string LoadedDocument { get; private set; }

        public string CurrentDocument { get; set; } = string.Empty;

        /// <summary>
        /// Puts this editor in the process as VELVENEX.UI, so that LegislatorController hands it to the plug-in.
        /// </summary>
        public EditorHost Install()
        {
            if (singletonField == null)
            {
                var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("VELVENEX.UI"), AssemblyBuilderAccess.Run);
                var type = assembly.DefineDynamicModule("VELVENEX.UI").DefineType("VELVENEX.UI.LegislatorApiController", TypeAttributes.Public);
                var field = type.DefineField("m_Singleton", typeof(IController), FieldAttributes.Public | FieldAttributes.Static);
                var getter = type.DefineMethod("get_Singleton", MethodAttributes.Public | MethodAttributes.Static | MethodAttributes.SpecialName, typeof(IController), Type.EmptyTypes);
                var il = getter.GetILGenerator();
                il.Emit(OpCodes.Ldsfld, field);
                il.Emit(OpCodes.Ret);
                type.DefineProperty("Singleton", PropertyAttributes.None, typeof(IController), null).SetGetMethod(getter);
                singletonField = type.CreateType().GetField("m_Singleton");
            }
            singletonField.SetValue(null, this);
            return this;
        }

        public string GetDefaultTempDirectory() => Path.Combine(Folder, "temp");

        public string GetDefaultConfigurationDirectory() => Path.Combine(Folder, "config");

        public string GetCurrentDocumentPath() => CurrentDocument;

        public string GetSkin() => "Office 2016 Colorful";

        public void ClearMemory()
        {
        }

        public void LogException(Exception ex)
        {
        }

        /// <summary>
        /// The keys the plug-in asked the editor about.
        /// </summary>
        public List<string> AskedKeys { get; } = new List<string>();

        public ILicenseKeyInfo ValidateLicenseKey(string key, int licenseType)
        {
            AskedKeys.Add(key);
            var validator = new LicenseKeyValidatorControllerSingleton();
            if (validator.IsValid(key, TaxId, (LicenseType)licenseType, out string message, true))
            {
                return validator.GetLicenseKeyInfo(key, true);
            }
            return new LicenseKeyInfo(string.Empty, true);
        }

        public IEnumerable<ILegalActAuthor> GetAuthors() => new[]
        {
            new LegalActAuthor { NameNominative = "Rada Gminy Przykładowo", NameGenetive = "Rady Gminy Przykładowo", IsDefault = true },
            new LegalActAuthor { NameNominative = "Wójt Gminy Przykładowo", NameGenetive = "Wójta Gminy Przykładowo" }
        };

        public IEnumerable<string> GetLegalActTypes() => new[] { "uchwala", "zarzadzenie" };

        public ILegalActMetadata GetLegalActMetadata(string zipxFilePath) => throw new NotSupportedException();

        /// <summary>
        /// A package as the editor makes it (Solmeren.Zipx): the mark from the metadata, the act's skeleton in akt.xml.
        /// </summary>
        public void CreateDocument(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title) =>
            CreatePackage(zipxFilePath, new Mark(legalActType.GetEnumByName<LegalActType>(), LegalActStatus.Project, date, number ?? string.Empty,
                author?.NameNominative ?? string.Empty, author?.NameGenetive ?? string.Empty, title ?? string.Empty, true), null);

        /// <summary>
        /// A package around an act's XML: its metric ("metryka") becomes the mark.
        /// </summary>
        public void CreateDocumentBasedOnXmlFile(string xmlFilePath, string zipxFilePath)
        {
            XElement act = XElement.Load(xmlFilePath);
            var mark = new Mark();
            mark.SetLegalActMark(act.Descendants().FirstOrDefault(x => x.Name.LocalName == "metryka"));
            CreatePackage(zipxFilePath, mark, act);
        }

        private static void CreatePackage(string zipxFilePath, Mark mark, XElement act)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(zipxFilePath));
            using (var zipx = ZipxFileController.Create(zipxFilePath))
            {
                var packageMark = zipx.GetMark();
                packageMark.Status = mark.Status;
                packageMark.FullTitle = mark.FullTitle;
                zipx.SaveConfig(packageMark, true);
                zipx.Save(ZipxFiles.XML, act ?? Solmeren.Zipx.Package.RootElements.XmlFiles.LegalActController.CreateLegalAct(packageMark).XmlDocument, true);
            }
        }

        /// <summary>
        /// A new blank act opened in the editor, where the single reports are pasted.
        /// </summary>
        public EditorHost OpenNewDocument()
        {
            string zipx = Path.Combine(Folder, "open", Guid.NewGuid() + ".zipx");
            CreateDocument(zipx, "uchwala", GetAuthors().First(), "XX/1/2026", new DateTime(2026, 1, 20), "w sprawie zmian w budżecie");
            LoadZipxFile(zipx);
            FullSaveCurrentDocument();
            return this;
        }

        /// <summary>
        /// The editor makes the act's XML from an RTF text; the tests' editor has no RTF reader.
        /// </summary>
        public XElement CreateXmlBasedOnRtfFile(string rtfFilePath, ILegalActMetadata metadata) => throw new NotSupportedException("RTF");

        /// <summary>
        /// As the editor does it: the RTF read and saved as a Word document by the rich-text control.
        /// </summary>
        public void ConvertRtfFileToDocx(string rtfFilePath, string docxFilePath)
        {
            using (var control = new DevExpress.XtraRichEdit.RichEditControl())
            {
                control.LoadDocument(rtfFilePath, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                control.SaveDocument(docxFilePath, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
            }
        }

        public void ChangeDocumentMetadata(string zipxFilePath, string legalActType, ILegalActAuthor author, string number, DateTime date, string title)
        {
        }

        public void ChangeDateAndNumber(string zipxFilePath, IDocumentBasicMetadata metadata)
        {
        }

        public void LoadZipxFile(string zipxFilePath)
        {
            LoadedDocument = zipxFilePath;
            CurrentDocument = zipxFilePath;
        }

        public void AppendFile(string zipxFilePath, string filePath) => AppendFile(zipxFilePath, filePath, string.Empty);

        /// <summary>
        /// As the editor does it: an attachment's file (a worksheet, an attachment's data) put into the package gets its
        /// entry among the package's parts (Properties/internal.xml), which the plug-in then completes.
        /// </summary>
        public void AppendFile(string zipxFilePath, string filePath, string internalDirectory)
        {
            Package(zipxFilePath, zip => zip.UpdateFile(filePath, internalDirectory));
            string fileName = Path.GetFileName(filePath);
            if (fileName.EndsWith(".lws", StringComparison.OrdinalIgnoreCase) || fileName.StartsWith("AttachmentData", StringComparison.Ordinal))
            {
                using (var zipx = ZipxFileController.Open(zipxFilePath))
                {
                    var relations = zipx.GetConfigFile<InternalRelations>() ?? new InternalRelations();
                    if (!relations.ExistsByFileName(fileName))
                    {
                        relations.Add(SuperiorityType.Master, InternalRelationType.AttachmentBinary, filename: fileName);
                        zipx.SaveConfig(relations, true);
                    }
                }
            }
        }

        public void AppendCustomFile(string zipxFilePath, string filePath) => AppendFile(zipxFilePath, filePath, "Custom");

        public void AppendCustomFile(string zipxFilePath, string fileName, byte[] data) => Package(zipxFilePath, zip => zip.UpdateEntry("Custom/" + fileName, data));

        public byte[] GetCustomFile(string zipxFilePath, string fileName) => GetFile(zipxFilePath, "Custom/" + fileName);

        public byte[] GetFile(string zipxFilePath, string internalPath)
        {
            if (!File.Exists(zipxFilePath))
            {
                return null;
            }
            using (var zip = ZipFile.Read(zipxFilePath))
            {
                var entry = zip[internalPath.Replace('\\', '/')];
                if (entry == null)
                {
                    return null;
                }
                using (var stream = new MemoryStream())
                {
                    entry.Extract(stream);
                    return stream.ToArray();
                }
            }
        }

        public void RemoveFile(string zipxFilePath, string internalPath) => Package(zipxFilePath, zip => zip.RemoveEntry(internalPath));

        public void ReloadFootnotes()
        {
        }

        public void AppendDocumentContent(string content, DocumentContentType contentType, DocumentPositionType position) => Appended.Add((content, contentType));

        public void AppendDocumentBreak(DocumentBreakType breakType, DocumentPageKindType pageKind, bool landscape) => Breaks.Add((pageKind, landscape));

        /// <summary>
        /// The editor saves the open document with its configuration (ZipxConfiguration.AddToZipx), its footnotes among it.
        /// </summary>
        public void FullSaveCurrentDocument()
        {
            using (var zipx = ZipxFileController.Open(CurrentDocument))
            {
                if (!zipx.FileExists(ZipxFiles.FOOTNOTES))
                {
                    zipx.SaveConfig(new Solmeren.Zipx.Package.Properties.FootnotesElements.Footnotes(), true);
                }
            }
        }

        public void SignDocument(string zipxFilePath, bool withoutDate)
        {
        }

        public void CreateRequest(string[] zipxFilePaths)
        {
        }

        public void PublishInSOLLALOR(string zipxFilePath)
        {
        }

        public string SerializeObject(object value) => throw new NotSupportedException();

        public T DeserializeObject<T>(string json) => throw new NotSupportedException();

        /// <summary>
        /// Names of the files in a package.
        /// </summary>
        public static List<string> Entries(string zipxFilePath)
        {
            using (var zip = ZipFile.Read(zipxFilePath))
            {
                return zip.Entries.Select(e => e.FileName).ToList();
            }
        }

        private static void Package(string zipxFilePath, Action<ZipFile> action)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(zipxFilePath));
            using (var zip = File.Exists(zipxFilePath) ? ZipFile.Read(zipxFilePath) : new ZipFile())
            {
                action(zip);
                zip.Save(zipxFilePath);
            }
        }
    }
}
