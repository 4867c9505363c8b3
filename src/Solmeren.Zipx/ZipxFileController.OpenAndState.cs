using Legislator.Zipx.Security;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Ionic.Zip;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.RootElements.Common;
using Solmeren.Zipx.Package.RootElements.XmlFiles;

namespace Solmeren.Zipx
{
    /// <summary>
    /// Opening a package into its working folder, the password check, and the members that read
    /// the act's state (signed, frozen, final) or change it (lock, signatures, configuration).
    /// </summary>
    public partial class ZipxFileController
    {
        /// <summary>
        /// Opens the package at filePath into its working folder (dir, or a folder named after
        /// the document id). The handler, or a password remembered for this path, answers a
        /// protected package. Returns null when the file does not exist or cannot be opened, for
        /// example after a wrong password.
        /// </summary>
        public static IZipxFileController Open(string filePath, PasswordNeededEventHandler inputPasswordMethod = null, bool throwExceptionOnBadPassword = false,
            bool validate = false, bool forceExtractAll = false, string dir = null)
        {
            if (!filePath.FileExists())
            {
                return null;
            }

            var controller = new ZipxFileController();
            if (inputPasswordMethod.IsNotNull())
            {
                controller.InputPasswordNeeded += inputPasswordMethod;
            }

            if (controller.ExtractAll(filePath, throwExceptionOnBadPassword, validate, forceExtractAll, dir))
            {
                return controller;
            }

            return null;
        }

        /// <summary>
        /// Creates a new package at filePath (see CreateNew) and returns its controller.
        /// </summary>
        public static IZipxFileController Create(string filePath)
        {
            var controller = new ZipxFileController();
            controller.CreateNew(filePath);
            return controller;
        }

        /// <summary>
        /// Creates a new package at filePath with the configuration's parts and the act's skeleton made from its mark
        /// (see CreateNew) and returns its controller.
        /// </summary>
        public static IZipxFileController Create(IZipxConfiguration zipxConf, string filePath)
        {
            var controller = new ZipxFileController();
            controller.CreateNew(zipxConf, filePath);
            return controller;
        }

        /// <summary>
        /// Reads the package's metadata, asking for the password when the package is protected:
        /// first the password already set or remembered for this path, then, unless
        /// throwExceptionOnBadPassword is set, the InputPasswordNeeded handler. A package without
        /// metadata gets new metadata built from its mark id. Returns null when no password
        /// opens the package.
        /// </summary>
        private XElement CatchBadPasswordException(bool throwExceptionOnBadPassword = false)
        {
            byte[] data = null;
            try
            {
                data = ArchiveHelper.GetFileData(FilePath, ZipxFiles.METADATA.Path, Password);
            }
            catch (BadPasswordException)
            {
                var stored = IsProtected(FilePath) ?? ZipxController.IsProtected(FilePath);
                if (stored.IsNotNull() && stored.Password != Password && CheckPassword(stored.Password, out data))
                {
                    Password = stored.Password;
                }
                else if (throwExceptionOnBadPassword)
                {
                    throw;
                }
                else
                {
                    var args = new InputPasswordEventArgs(string.Empty);
                    InputPasswordNeeded?.Invoke(this, args);
                    if (args.Password.IsNullOrEmpty() || !CheckPassword(args.Password, out data))
                    {
                        return null;
                    }
                    Password = args.Password;
                    if (IsProtected(FilePath).IsNull())
                    {
                        Passwords.Add(new ZipxWithPassword { FileName = FilePath, Password = Password });
                    }
                }
            }

            var metadata = LoadXml(data);
            if (metadata.IsNull() || metadata.Name.LocalName == TEMP)
            {
                var markXml = LoadXml(ArchiveHelper.GetFileData(FilePath, ZipxFiles.MARK.Path, Password));
                var id = markXml.IsNotNull() ? new Mark(markXml).Id : null;
                metadata = CreateNewMetadata(id.IsNotNullOrEmpty() ? id : string.Empty.GenerateId());
            }
            return metadata;
        }

        /// <summary>
        /// The working folder of a package is named after the document id kept in its metadata
        /// (identyfikator/wartoscId), under the Legislator folder in the temp folder.
        /// </summary>
        private string GetDirectoryName(XElement metadata)
        {
            if (metadata.IsNull())
            {
                return null;
            }
            var id = metadata.Elements().Where(x => x.Name.LocalName == "identyfikator")
                .Elements().Where(x => x.Name.LocalName == "wartoscId")
                .Select(x => x.Value.Trim()).FirstOrDefault();
            if (id.IsNullOrEmpty() || id.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                return null;
            }
            return Path.Combine(Path.GetTempPath(), "Legislator", id);
        }

        /// <summary>
        /// Whitespace is kept, so a signed act is written back unchanged in its signed content.
        /// </summary>
        private static XElement LoadXml(byte[] data)
        {
            if (data.IsNull() || data.Length == 0)
            {
                return null;
            }
            using (var ms = new MemoryStream(data))
            {
                return XElement.Load(ms, LoadOptions.PreserveWhitespace);
            }
        }

        public XElement GetFileXml(ZipxFileInfo internalPath)
        {
            return LoadXml(GetFileData(internalPath));
        }

        public void Save(ZipxFileInfo internalPath, XElement xml, bool saveToZipx = false)
        {
            using (var ms = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = false }))
                {
                    xml.Save(writer);
                }
                Save(internalPath, ms.ToArray(), saveToZipx);
            }
        }

        /// <summary>
        /// Writes the configuration part to the file that GetConfigInternalPath maps its type to.
        /// </summary>
        public void SaveConfig<T>(T config, bool saveToZipx = false) where T : IProducesXml, new()
        {
            var internalPath = GetConfigInternalPath<T>();
            if (config.IsNotNull() && internalPath.IsNotNull())
            {
                Save(internalPath, config.GetXml(), saveToZipx);
            }
        }

        public ILegalActXmlFile GetLegalAct()
        {
            return LegalActController.CreateLegalAct(GetXml());
        }

        /// <summary>
        /// True while the act is only the temporary placeholder; an act that cannot be read counts
        /// as temporary too.
        /// </summary>
        public bool IsXmlTemp()
        {
            if (!m_IsXmlTemp.HasValue)
            {
                var xml = GetXml();
                if (xml.IsNull())
                {
                    return true;
                }
                m_IsXmlTemp = xml.Name.LocalName == TEMP;
            }
            return m_IsXmlTemp.Value;
        }

        private System.Collections.Generic.List<XElement> GetSignatures()
        {
            var xml = GetXml();
            return xml.IsNull()
                ? new System.Collections.Generic.List<XElement>()
                : xml.Elements().Where(x => x.Name.LocalName == SIGNATURE).ToList();
        }

        /// <summary>
        /// True when the act XML holds a digital signature (a Signature child of its root).
        /// </summary>
        public bool IsSigned => GetSignatures().Any();

        /// <summary>
        /// True when the act is signed and the mark says the signature left out the number and
        /// the date.
        /// </summary>
        public bool IsSignedPartial
        {
            get
            {
                if (!IsSigned)
                {
                    return false;
                }
                var mark = GetMark();
                return mark.IsNotNull() && mark.IsSignedPartial;
            }
        }

        /// <summary>
        /// True when one of the act's signatures is an initials signature (parafa).
        /// </summary>
        public bool HasInitials => GetSignatures().Any(s => s.Descendants().Any(x => x.Name.LocalName == "Identifier" && x.Value == NamespaceHelper.EDAP_NAMESPACE_INITIALS));

        public bool IsFrozen => ReadXmlRootAttribute(LockedAttribute.Name) == LockedAttribute.GetValue(BooleanValues.True);

        public bool IsFinally => ReadXmlRootAttribute("finalny") == IsFinallyAttribute.GetValue(BooleanValues.True);

        /// <summary>
        /// Removes the digital signatures from the act; with removeNonDigitalSignatures the
        /// signing state kept in the mark is cleared as well. Returns true when the act held a
        /// signature.
        /// </summary>
        public bool RemoveSignatures(bool removeNonDigitalSignatures = false, bool saveToZipx = false)
        {
            var xml = GetXml();
            var removed = false;
            if (xml.IsNotNull())
            {
                var signatures = xml.Elements().Where(x => x.Name.LocalName == SIGNATURE).ToList();
                if (signatures.Any())
                {
                    signatures.Remove();
                    Save(ZipxFiles.XML, xml, saveToZipx);
                    removed = true;
                }
            }

            if (removeNonDigitalSignatures)
            {
                var mark = GetMark();
                if (mark.IsNotNull() && (mark.IsSigned || mark.IsSignedPartial))
                {
                    mark.IsSigned = false;
                    mark.IsSignedPartial = false;
                    this.SaveConfig(mark, saveToZipx);
                }
            }
            return removed;
        }

        /// <summary>
        /// Adds the lock part, in the working folder and in the package, with the user and time.
        /// </summary>
        public void LockFile()
        {
            Save(ZipxFiles.LOCK, new XElement("lock",
                new XAttribute("user", Environment.UserName),
                new XAttribute("date", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.RoundtripKind))), true);
        }

        /// <summary>
        /// Marks the act as locked (zablokowany), which IsFrozen reads back.
        /// </summary>
        public void LockDocument()
        {
            OnBeforeLockDocument();
            var xml = GetXml();
            if (xml.IsNotNull())
            {
                xml.SetAttributeValue(LockedAttribute.Name, LockedAttribute.GetValue(BooleanValues.True));
                Save(ZipxFiles.XML, xml, true);
            }
        }

        /// <summary>
        /// Reads the act of the first unified package (Content/U.*.zipx) held in this one.
        /// </summary>
        public XElement GetUnifiedXml()
        {
            var path = GetFileNames(@"^U\..+\.zipx$", true).FirstOrDefault();
            if (path.IsNotNullOrEmpty())
            {
                using (var unified = Open(path))
                {
                    return unified?.GetXml();
                }
            }
            return null;
        }
    }
}
