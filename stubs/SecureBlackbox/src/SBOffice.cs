// Stand-in for the SecureBlackbox units SBOffice, SBOfficeSecurity and SBOfficeCommon: XML digital signatures
// of Office Open XML packages (ECMA-376 part 2): a _xmlsignatures part with a manifest of every part's digest
// (relationship parts through the relationship transform), the signing time and XAdES-BES properties,
// signed by the XML signer of this stand-in. The package is read and written with System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using SBCustomCertStorage;
using SBOfficeCommon;
using SBOfficeSecurity;
using SBX509;
using SBXMLAdES;
using SBXMLAdESIntf;
using SBXMLDefs;
using SBXMLSec;
using SBXMLSig;

namespace SBOfficeCommon
{
    public enum TSBOfficeDocumentFormat { dfUnknown, dfBinary, dfOpenXML, dfOpenDocument }

    /// <summary>The package parts and relationships of an Office Open XML file.</summary>
    internal static class Opc
    {
        public const string RelationshipsNs = "http://schemas.openxmlformats.org/package/2006/relationships";
        public const string ContentTypesNs = "http://schemas.openxmlformats.org/package/2006/content-types";
        public const string SignatureNs = "http://schemas.openxmlformats.org/package/2006/digital-signature";
        public const string OriginType = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/origin";
        public const string SignatureType = "http://schemas.openxmlformats.org/package/2006/relationships/digital-signature/signature";
        public const string OriginContentType = "application/vnd.openxmlformats-package.digital-signature-origin";
        public const string SignatureContentType = "application/vnd.openxmlformats-package.digital-signature-xmlsignature+xml";
        public const string RelationshipTransform = "http://schemas.openxmlformats.org/package/2006/RelationshipTransform";
        public const string OriginPart = "_xmlsignatures/origin.sigs";
        public const string OriginRelationships = "_xmlsignatures/_rels/origin.sigs.rels";

        public static XmlDocument Read(ZipArchive zip, string name)
        {
            ZipArchiveEntry entry = zip.GetEntry(name);
            if (entry == null)
            {
                return null;
            }
            var document = new XmlDocument { PreserveWhitespace = true };
            using (Stream stream = entry.Open())
            {
                document.Load(stream);
            }
            return document;
        }

        public static void Write(ZipArchive zip, string name, XmlDocument document)
        {
            zip.GetEntry(name)?.Delete();
            using (Stream stream = zip.CreateEntry(name).Open())
            {
                document.Save(stream);
            }
        }

        public static byte[] Bytes(ZipArchiveEntry entry)
        {
            using (Stream stream = entry.Open())
            {
                var ms = new MemoryStream();
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }

        public static XmlDocument NewRelationships()
        {
            var document = new XmlDocument();
            document.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"" + RelationshipsNs + "\"/>");
            return document;
        }

        public static XmlElement AddRelationship(XmlDocument relationships, string type, string target)
        {
            var ids = new HashSet<string>(relationships.DocumentElement.ChildNodes.OfType<XmlElement>().Select(e => e.GetAttribute("Id")));
            int n = 1;
            while (ids.Contains("rId" + n))
            {
                n++;
            }
            XmlElement relationship = relationships.CreateElement("Relationship", RelationshipsNs);
            relationship.SetAttribute("Id", "rId" + n);
            relationship.SetAttribute("Type", type);
            relationship.SetAttribute("Target", target);
            relationships.DocumentElement.AppendChild(relationship);
            return relationship;
        }

        /// <summary>The content type of a part, from the Override or Default entries.</summary>
        public static string ContentType(XmlDocument types, string part)
        {
            var entries = types.DocumentElement.ChildNodes.OfType<XmlElement>().ToList();
            XmlElement over = entries.FirstOrDefault(e => e.LocalName == "Override" && string.Equals(e.GetAttribute("PartName"), "/" + part, StringComparison.OrdinalIgnoreCase));
            if (over != null)
            {
                return over.GetAttribute("ContentType");
            }
            string extension = Path.GetExtension(part).TrimStart('.');
            XmlElement byDefault = entries.FirstOrDefault(e => e.LocalName == "Default" && string.Equals(e.GetAttribute("Extension"), extension, StringComparison.OrdinalIgnoreCase));
            return byDefault == null ? "application/octet-stream" : byDefault.GetAttribute("ContentType");
        }

        /// <summary>
        /// The relationship transform: the chosen relationships of a part, sorted by Id, TargetMode made explicit,
        /// with nothing between them; then canonicalized.
        /// </summary>
        public static byte[] TransformRelationships(XmlDocument relationships, IEnumerable<string> ids)
        {
            var chosen = new HashSet<string>(ids);
            var result = new XmlDocument { PreserveWhitespace = true };
            result.AppendChild(result.CreateElement("Relationships", RelationshipsNs));
            foreach (XmlElement relationship in relationships.DocumentElement.ChildNodes.OfType<XmlElement>()
                .Where(e => e.LocalName == "Relationship" && chosen.Contains(e.GetAttribute("Id"))).OrderBy(e => e.GetAttribute("Id"), StringComparer.Ordinal))
            {
                var copy = (XmlElement)result.ImportNode(relationship, false);
                if (!copy.HasAttribute("TargetMode"))
                {
                    copy.SetAttribute("TargetMode", "Internal");
                }
                result.DocumentElement.AppendChild(copy);
            }
            return Algorithms.Canonicalize(result, System.Security.Cryptography.Xml.SignedXml.XmlDsigC14NTransformUrl);
        }
    }
}

namespace SBOffice
{
    public class TElOfficeDocument : IDisposable
    {
        private readonly List<TElOfficeOpenXMLSignatureHandler> handlers = new List<TElOfficeOpenXMLSignatureHandler>();

        internal string FileName { get; private set; }

        public TSBOfficeDocumentFormat DocumentFormat { get; private set; }

        /// <summary>Only Office Open XML packages can be signed by the stand-in.</summary>
        public bool Signable { get { return DocumentFormat == TSBOfficeDocumentFormat.dfOpenXML; } }

        public bool IsSigned { get { return SignatureParts().Count > 0; } }

        public int SignatureHandlerCount { get { return SignatureParts().Count; } }

        public void Open(string fileName)
        {
            FileName = fileName;
            byte[] head = new byte[8];
            using (var stream = File.OpenRead(fileName))
            {
                stream.Read(head, 0, head.Length);
            }
            DocumentFormat = TSBOfficeDocumentFormat.dfUnknown;
            if (head[0] == 0xD0 && head[1] == 0xCF && head[2] == 0x11 && head[3] == 0xE0)
            {
                DocumentFormat = TSBOfficeDocumentFormat.dfBinary;
            }
            else if (head[0] == 'P' && head[1] == 'K')
            {
                using (ZipArchive zip = ZipFile.OpenRead(fileName))
                {
                    DocumentFormat = zip.GetEntry("[Content_Types].xml") != null ? TSBOfficeDocumentFormat.dfOpenXML
                        : zip.GetEntry("mimetype") != null ? TSBOfficeDocumentFormat.dfOpenDocument : TSBOfficeDocumentFormat.dfUnknown;
                }
            }
        }

        /// <summary>Attaches a handler that will sign the document.</summary>
        public int AddSignature(TElOfficeOpenXMLSignatureHandler handler, bool addToDocument)
        {
            handler.Document = this;
            handlers.Add(handler);
            return handlers.Count - 1;
        }

        /// <summary>The signature parts named by the origin part, in their relationship order.</summary>
        internal List<string> SignatureParts()
        {
            if (DocumentFormat != TSBOfficeDocumentFormat.dfOpenXML)
            {
                return new List<string>();
            }
            using (ZipArchive zip = ZipFile.OpenRead(FileName))
            {
                XmlDocument relationships = Opc.Read(zip, Opc.OriginRelationships);
                if (relationships == null)
                {
                    return new List<string>();
                }
                return relationships.DocumentElement.ChildNodes.OfType<XmlElement>()
                    .Where(e => e.GetAttribute("Type") == Opc.SignatureType)
                    .Select(e => "_xmlsignatures/" + e.GetAttribute("Target").TrimStart('/').Replace("_xmlsignatures/", string.Empty)).ToList();
            }
        }

        /// <summary>Removes a signature part; the origin part goes with the last one.</summary>
        public void RemoveSignature(int index)
        {
            string part = SignatureParts()[index];
            using (ZipArchive zip = ZipFile.Open(FileName, ZipArchiveMode.Update))
            {
                zip.GetEntry(part)?.Delete();
                XmlDocument relationships = Opc.Read(zip, Opc.OriginRelationships);
                foreach (XmlElement relationship in relationships.DocumentElement.ChildNodes.OfType<XmlElement>()
                    .Where(e => "_xmlsignatures/" + e.GetAttribute("Target").TrimStart('/').Replace("_xmlsignatures/", string.Empty) == part).ToList())
                {
                    relationships.DocumentElement.RemoveChild(relationship);
                }
                XmlDocument types = Opc.Read(zip, "[Content_Types].xml");
                RemoveOverride(types, part);
                if (relationships.DocumentElement.ChildNodes.OfType<XmlElement>().Any())
                {
                    Opc.Write(zip, Opc.OriginRelationships, relationships);
                }
                else
                {
                    zip.GetEntry(Opc.OriginRelationships)?.Delete();
                    zip.GetEntry(Opc.OriginPart)?.Delete();
                    RemoveOverride(types, Opc.OriginPart);
                    XmlDocument root = Opc.Read(zip, "_rels/.rels");
                    foreach (XmlElement origin in root.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.GetAttribute("Type") == Opc.OriginType).ToList())
                    {
                        root.DocumentElement.RemoveChild(origin);
                    }
                    Opc.Write(zip, "_rels/.rels", root);
                }
                Opc.Write(zip, "[Content_Types].xml", types);
            }
        }

        private static void RemoveOverride(XmlDocument types, string part)
        {
            foreach (XmlElement over in types.DocumentElement.ChildNodes.OfType<XmlElement>()
                .Where(e => e.LocalName == "Override" && string.Equals(e.GetAttribute("PartName"), "/" + part, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                types.DocumentElement.RemoveChild(over);
            }
        }

        /// <summary>
        /// Does nothing in this stub: each call opens and closes the zip itself, and Sign and
        /// RemoveSignature write their changes at once, while SecureBlackbox keeps the opened
        /// document until Close.
        /// </summary>
        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace SBOfficeSecurity
{
    /// <summary>Signs an Office Open XML package: AddDocument chooses the parts, GenerateXAdES the XAdES form, Sign writes the signature part.</summary>
    public class TElOfficeOpenXMLSignatureHandler : IDisposable
    {
        private bool wholeDocument;
        private TElXAdESSigner xades;

        internal SBOffice.TElOfficeDocument Document { get; set; }

        /// <summary>Signs every part of the package (but the signature parts) and all its relationships.</summary>
        public void AddDocument()
        {
            wholeDocument = true;
        }

        /// <summary>XAdES properties of the given form (2 BES) with the signing time and the certificate.</summary>
        public void GenerateXAdES(short form, TElX509Certificate certificate)
        {
            var certificates = new TElMemoryCertStorage();
            certificates.Add(certificate, false);
            xades = new TElXAdESSigner { XAdESVersion = 3, XAdESForm = form, Included = 2, SigningTime = DateTime.UtcNow, SigningCertificates = certificates };
            xades.Generate();
        }

        public void Sign(TElX509Certificate certificate)
        {
            if (Document == null || !wholeDocument)
            {
                throw new EElXMLSecurityError("Nothing of the document was chosen to be signed");
            }
            using (ZipArchive zip = ZipFile.Open(Document.FileName, ZipArchiveMode.Update))
            {
                XmlDocument types = Opc.Read(zip, "[Content_Types].xml");
                XmlDocument root = Opc.Read(zip, "_rels/.rels");
                XmlDocument origin = Opc.Read(zip, Opc.OriginRelationships);
                if (origin == null)
                {
                    origin = Opc.NewRelationships();
                    Opc.AddRelationship(root, Opc.OriginType, Opc.OriginPart);
                    Opc.Write(zip, "_rels/.rels", root);
                    zip.CreateEntry(Opc.OriginPart);
                    AddOverride(types, Opc.OriginPart, Opc.OriginContentType);
                }
                int n = 1;
                while (zip.GetEntry("_xmlsignatures/sig" + n + ".xml") != null)
                {
                    n++;
                }
                string part = "_xmlsignatures/sig" + n + ".xml";
                AddOverride(types, part, Opc.SignatureContentType);
                Opc.AddRelationship(origin, Opc.SignatureType, "sig" + n + ".xml");

                var signer = new TElXMLSigner
                {
                    SignatureMethod = 5,
                    KeyData = new TElXMLKeyInfoX509Data(false) { Certificate = certificate },
                    XAdESProcessor = xades
                };
                signer.Signature.ID = "idPackageSignature";
                signer.References.Add(new TElXMLReference { URI = "#idPackageObject", RefType = "http://www.w3.org/2000/09/xmldsig#Object" });
                signer.ObjectWriter = (signature, ds) => WritePackageObject(zip, types, ds, signature);
                var document = new XmlDocument { PreserveWhitespace = true };
                signer.Produce(document, true);
                Opc.Write(zip, part, document);
                Opc.Write(zip, Opc.OriginRelationships, origin);
                Opc.Write(zip, "[Content_Types].xml", types);
            }
        }

        private static void AddOverride(XmlDocument types, string part, string contentType)
        {
            XmlElement over = types.CreateElement("Override", Opc.ContentTypesNs);
            over.SetAttribute("PartName", "/" + part);
            over.SetAttribute("ContentType", contentType);
            types.DocumentElement.AppendChild(over);
        }

        /// <summary>The package object: a manifest with a reference to each part, and the signing time.</summary>
        private void WritePackageObject(ZipArchive zip, XmlDocument types, XmlBuilder ds, XmlElement signature)
        {
            XmlElement package = ds.Add(signature, "Object");
            package.SetAttribute("Id", "idPackageObject");
            XmlElement manifest = ds.Add(package, "Manifest");
            foreach (ZipArchiveEntry entry in zip.Entries.Where(e => !e.FullName.StartsWith("_xmlsignatures/") && e.FullName != "[Content_Types].xml" && !e.FullName.EndsWith("/")).OrderBy(e => e.FullName, StringComparer.Ordinal).ToList())
            {
                XmlElement reference = ds.Add(manifest, "Reference");
                reference.SetAttribute("URI", "/" + entry.FullName + "?ContentType=" + Opc.ContentType(types, entry.FullName));
                byte[] data = Opc.Bytes(entry);
                if (entry.FullName.EndsWith(".rels"))
                {
                    var relationships = new XmlDocument { PreserveWhitespace = true };
                    relationships.Load(new MemoryStream(data));
                    var ids = relationships.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.GetAttribute("Type") != Opc.OriginType).Select(e => e.GetAttribute("Id")).ToList();
                    XmlElement transforms = ds.Add(reference, "Transforms");
                    XmlElement transform = ds.Add(transforms, "Transform");
                    transform.SetAttribute("Algorithm", Opc.RelationshipTransform);
                    foreach (string id in ids)
                    {
                        XmlElement source = signature.OwnerDocument.CreateElement("mdssi", "RelationshipReference", Opc.SignatureNs);
                        source.SetAttribute("xmlns:mdssi", Opc.SignatureNs);
                        source.SetAttribute("SourceId", id);
                        transform.AppendChild(source);
                    }
                    ds.Add(transforms, "Transform").SetAttribute("Algorithm", System.Security.Cryptography.Xml.SignedXml.XmlDsigC14NTransformUrl);
                    data = Opc.TransformRelationships(relationships, ids);
                }
                ds.Add(reference, "DigestMethod").SetAttribute("Algorithm", Algorithms.DigestUri(Algorithms.SHA256));
                ds.Add(reference, "DigestValue", Convert.ToBase64String(Algorithms.Digest(Algorithms.SHA256, data)));
            }
            XmlElement properties = ds.Add(package, "SignatureProperties");
            XmlElement property = ds.Add(properties, "SignatureProperty");
            property.SetAttribute("Id", "idSignatureTime");
            property.SetAttribute("Target", "#idPackageSignature");
            XmlDocument owner = signature.OwnerDocument;
            XmlElement time = owner.CreateElement("mdssi", "SignatureTime", Opc.SignatureNs);
            time.SetAttribute("xmlns:mdssi", Opc.SignatureNs);
            property.AppendChild(time);
            time.AppendChild(owner.CreateElement("mdssi", "Format", Opc.SignatureNs)).InnerText = "YYYY-MM-DDThh:mm:ssTZD";
            time.AppendChild(owner.CreateElement("mdssi", "Value", Opc.SignatureNs)).InnerText = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'");
        }

        public void Dispose()
        {
        }
    }
}
