using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.Responses;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.Properties.FileProperiesElements;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Solmeren.Zipx.Package.RootElements.Common;

namespace Solmeren.Zipx.Package
{
    /// <summary>
    /// The members of IZipxFile that read and write the package's XML parts: the act, its
    /// metadata, the mark and the other Properties files, signatures and the lock.
    /// </summary>
    internal partial class ZipxFile
    {
        /// <summary>
        /// True when the act XML holds a digital signature (a Signature child of its root).
        /// </summary>
        public bool IsSigned
        {
            get { return GetSignatures().Any(); }
        }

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
        public bool HasInitials
        {
            get
            {
                return GetSignatures().Any(s => s.Descendants().Any(x => x.Name.LocalName == "Identifier" && x.Value == NamespaceHelper.EDAP_NAMESPACE_INITIALS));
            }
        }

        private IEnumerable<XElement> GetSignatures()
        {
            var xml = GetXml();
            if (xml.IsNull())
            {
                return Enumerable.Empty<XElement>();
            }
            return xml.Elements().Where(x => x.Name.LocalName == SIGNATURE).ToList();
        }

        /// <summary>
        /// Whitespace is kept, so a signed act reads and writes back byte for byte in its
        /// signed content.
        /// </summary>
        private static XElement ParseXml(byte[] data)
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

        private static byte[] XmlToBytes(XElement xml)
        {
            using (var ms = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = false }))
                {
                    xml.Save(writer);
                }
                return ms.ToArray();
            }
        }

        public XElement GetXml()
        {
            CurrentXml = ParseXml(GetXmlData());
            return CurrentXml;
        }

        public XElement GetXsl()
        {
            return ParseXml(GetFile("akt.xsl"));
        }

        public XElement GetXslt()
        {
            return ParseXml(GetFile("akt.xslt"));
        }

        /// <summary>
        /// Reads the package without a password when none is known, so an encrypted package
        /// throws BadPasswordException here; the constructor uses it as the password probe.
        /// </summary>
        public XElement GetMetadata()
        {
            return ParseXml(GetFile(ZipxFiles.METADATA));
        }

        public void AppendFile(ZipxFileInfo fileInfo, XElement xml)
        {
            if (xml.IsNotNull())
            {
                AppendFile(fileInfo, XmlToBytes(xml));
            }
        }

        public void AppendXml(XElement xml)
        {
            AppendFile(ZipxFiles.XML, xml);
        }

        public void AppendXsl(XElement xsl)
        {
            AppendFile(new ZipxFileInfo("akt.xsl"), xsl);
        }

        public void AppendXslt(XElement xslt)
        {
            AppendFile(new ZipxFileInfo("akt.xslt"), xslt);
        }

        public void AppendMetadata(XElement metadataXml)
        {
            AppendFile(ZipxFiles.METADATA, metadataXml);
        }

        /// <summary>
        /// Reads one Properties part; a part the package does not hold gives null.
        /// </summary>
        private T GetConfig<T>(ZipxFileInfo fileInfo) where T : IProducesXml, new()
        {
            var xml = ParseXml(GetFile(fileInfo));
            if (xml.IsNull())
            {
                return default(T);
            }
            var config = new T();
            config.LoadXml(xml);
            return config;
        }

        public Mark GetMark()
        {
            return GetConfig<Mark>(ZipxFiles.MARK);
        }

        public void SetMark(Mark mark)
        {
            if (mark.IsNotNull())
            {
                AppendFile(ZipxFiles.MARK, mark.GetXml());
            }
        }

        public FileProperties GetProperties()
        {
            return GetConfig<FileProperties>(ZipxFiles.FILE_PROPERTIES);
        }

        public UnitTrackingChanges GetTrackingChanges()
        {
            return GetConfig<UnitTrackingChanges>(ZipxFiles.UNIT_TRACKINGCHANGES);
        }

        public AmendmentWorkingFolder GetWorkingFolder()
        {
            return GetConfig<AmendmentWorkingFolder>(ZipxFiles.AMENDMENTS);
        }

        public InternalRelations GetInternalRelations()
        {
            return GetConfig<InternalRelations>(ZipxFiles.INTERNAL);
        }

        public ExternalLinks GetExternalLinks()
        {
            var relations = GetConfig<ExternalRelations>(ZipxFiles.EXTERNAL);
            return relations.IsNotNull() ? relations.Links : null;
        }

        public IEnumerable<string> GetBinaryAttachmentsList()
        {
            return getBinaryAttachmentsList();
        }

        public IEnumerable<ZipxFileInfo> GetBinaryAttachments()
        {
            return getBinaryAttachmentsList().Select(x => new ZipxFileInfo(x));
        }

        /// <summary>
        /// Records the time and user of the last change in the properties part; without
        /// forceExecute nothing is written unless the package changed since the last save.
        /// </summary>
        private void setLastModified(bool forceExecute, string fileName)
        {
            if (!forceExecute && !isModified)
            {
                return;
            }
            var properties = GetProperties() ?? new FileProperties();
            properties.Modified = DateTime.Now;
            properties.Modifier = Environment.UserName;
            if (fileName.IsNotNullOrEmpty())
            {
                properties.FileName = fileName;
            }
            AppendFile(ZipxFiles.FILE_PROPERTIES, properties.GetXml());
        }

        /// <summary>
        /// Removes the digital signatures from the act; with removeNonDigitalSignatures the
        /// signing state kept in the mark is cleared as well. Returns true when the act held a
        /// signature.
        /// </summary>
        public bool RemoveSignatures(bool removeNonDigitalSignatures)
        {
            var xml = GetXml();
            var removed = false;
            if (xml.IsNotNull())
            {
                var signatures = xml.Elements().Where(x => x.Name.LocalName == SIGNATURE).ToList();
                if (signatures.Any())
                {
                    signatures.Remove();
                    AppendXml(xml);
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
                    SetMark(mark);
                }
            }
            return removed;
        }

        /// <summary>
        /// Checks the namespaces of the act and of the metadata and that the mark is present.
        /// </summary>
        public ActionResult Validate()
        {
            if (!FileName.FileExists())
            {
                return ActionResult.CreateError("Plik nie istnieje!");
            }
            if (ValidateXmlNamespace(NamespaceHelper.NamespaceTable) == false)
            {
                return ActionResult.CreateError(new XmlException("Główny element pliku " + ZipxFiles.XML.FileName + " nie znajduje się we właściwej przestrzeni nazw: " + NamespaceHelper.EDAP_NAMESPACE));
            }
            if (!FileExists(ZipxFiles.MARK))
            {
                return ActionResult.CreateError(new Exception("Nie znaleziono metryki dokumentu!"));
            }
            var metadata = GetMetadata();
            if (metadata.IsNotNull() && metadata.Name.NamespaceName != string.Empty && metadata.Name.NamespaceName != NDAP_NAMESPACE)
            {
                return ActionResult.CreateError(new XmlException("Główny element pliku " + ZipxFiles.METADATA.FileName + " nie znajduje się we właściwej przestrzeni nazw: " + NDAP_NAMESPACE));
            }
            return ActionResult.CreateSuccess();
        }

        /// <summary>
        /// Adds the lock part with the user and the time; IsLocked reports it.
        /// </summary>
        public void LockFile()
        {
            AppendFile(ZipxFiles.LOCK, new XElement("lock",
                new XAttribute("user", Environment.UserName),
                new XAttribute("date", XmlConvert.ToString(DateTime.Now, XmlDateTimeSerializationMode.RoundtripKind))));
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
                xml.SetAttributeValue("zablokowany", LockedAttribute.GetValue(BooleanValues.True));
                AppendXml(xml);
            }
        }
    }
}
