// Stand-in for the SecureBlackbox unit SBXMLAdES: the XAdES qualifying properties (ETSI TS 101 903) as
// objects, written to and read from their XML with System.Xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SBStringList;
using SBXMLCore;

namespace SBXMLAdES
{
    /// <summary>XAdES versions 1 (1.1.1), 2 (1.2.2), 3 (1.3.2) and their namespaces.</summary>
    internal static class XAdES
    {
        public const string DS = "http://www.w3.org/2000/09/xmldsig#";

        private static readonly string[] Namespaces = { null, "http://uri.etsi.org/01903/v1.1.1#", "http://uri.etsi.org/01903/v1.2.2#", "http://uri.etsi.org/01903/v1.3.2#" };

        public static string Namespace(short version)
        {
            return Namespaces[version >= 1 && version <= 3 ? version : 3];
        }

        public static short Version(string ns)
        {
            int index = Array.IndexOf(Namespaces, ns);
            return (short)(index > 0 ? index : 3);
        }

        public static bool IsNamespace(string ns)
        {
            return Array.IndexOf(Namespaces, ns) > 0;
        }

        public static string SignedPropertiesType(short version)
        {
            return version >= 3 ? "http://uri.etsi.org/01903#SignedProperties" : Namespace(version) + "SignedProperties";
        }

        public static IEnumerable<XmlElement> Children(XmlNode parent, string localName)
        {
            return parent == null ? Enumerable.Empty<XmlElement>() : parent.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == localName);
        }

        public static XmlElement Child(XmlNode parent, string localName)
        {
            return Children(parent, localName).FirstOrDefault();
        }

        public static string Text(XmlNode parent, string localName)
        {
            XmlElement child = Child(parent, localName);
            return child == null ? null : child.InnerText.Trim();
        }
    }

    /// <summary>Writes elements of one namespace and prefix under a parent.</summary>
    internal sealed class XmlBuilder
    {
        private readonly XmlDocument document;
        private readonly string prefix;
        private readonly string ns;

        public XmlBuilder(XmlDocument document, string prefix, string ns)
        {
            this.document = document;
            this.prefix = prefix ?? string.Empty;
            this.ns = ns;
        }

        public XmlElement Add(XmlNode parent, string localName, string text = null)
        {
            XmlElement element = document.CreateElement(prefix, localName, ns);
            if (text != null)
            {
                element.AppendChild(document.CreateTextNode(text));
            }
            parent.AppendChild(element);
            return element;
        }

        public XmlElement AddIf(XmlNode parent, string localName, string text)
        {
            return string.IsNullOrEmpty(text) ? null : Add(parent, localName, text);
        }
    }

    public class TElXMLSignatureProductionPlace
    {
        /// <summary>
        /// The version argument is ignored in this stub, unlike the library, where it sets the
        /// XAdES version the object keeps; here the namespace comes from the processor's
        /// XAdESVersion when the properties are written, and Read always passes 3.
        /// </summary>
        public TElXMLSignatureProductionPlace(short version)
        {
        }

        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string PostalCode { get; set; }
        public string CountryName { get; set; }

        internal bool IsEmpty
        {
            get { return string.IsNullOrEmpty(City) && string.IsNullOrEmpty(StateOrProvince) && string.IsNullOrEmpty(PostalCode) && string.IsNullOrEmpty(CountryName); }
        }

        internal void Write(XmlBuilder x, XmlNode parent)
        {
            XmlElement place = x.Add(parent, "SignatureProductionPlace");
            x.AddIf(place, "City", City);
            x.AddIf(place, "StateOrProvince", StateOrProvince);
            x.AddIf(place, "PostalCode", PostalCode);
            x.AddIf(place, "CountryName", CountryName);
        }

        internal static TElXMLSignatureProductionPlace Read(XmlElement place)
        {
            return new TElXMLSignatureProductionPlace(3)
            {
                City = XAdES.Text(place, "City"),
                StateOrProvince = XAdES.Text(place, "StateOrProvince"),
                PostalCode = XAdES.Text(place, "PostalCode"),
                CountryName = XAdES.Text(place, "CountryName")
            };
        }
    }

    /// <summary>An object identifier; the qualifier is 1 none, 2 OIDAsURN, 3 OIDAsURI.</summary>
    public class TElXMLObjectIdentifier
    {
        private static readonly string[] Qualifiers = { null, null, "OIDAsURN", "OIDAsURI" };

        /// <summary>
        /// As in the production place, this stub ignores the version the library keeps on the
        /// object; the identifier's element names and namespace follow the writer's builder
        /// instead.
        /// </summary>
        public TElXMLObjectIdentifier(short version)
        {
            DocumentationReferences = new TElStringList();
            IdentifierQualifier = 1;
        }

        public string Identifier { get; set; }
        public int IdentifierQualifier { get; set; }
        public string Description { get; set; }
        public TElStringList DocumentationReferences { get; private set; }

        internal void Write(XmlBuilder x, XmlNode parent, string name)
        {
            XmlElement element = x.Add(parent, name);
            XmlElement identifier = x.Add(element, "Identifier", Identifier ?? string.Empty);
            if (IdentifierQualifier >= 2 && IdentifierQualifier < Qualifiers.Length)
            {
                identifier.SetAttribute("Qualifier", Qualifiers[IdentifierQualifier]);
            }
            x.AddIf(element, "Description", Description);
            if (DocumentationReferences.Count > 0)
            {
                XmlElement references = x.Add(element, "DocumentationReferences");
                foreach (string reference in DocumentationReferences.Items)
                {
                    x.Add(references, "DocumentationReference", reference);
                }
            }
        }

        internal static TElXMLObjectIdentifier Read(XmlElement element)
        {
            var result = new TElXMLObjectIdentifier(3);
            if (element != null)
            {
                XmlElement identifier = XAdES.Child(element, "Identifier");
                result.Identifier = identifier == null ? null : identifier.InnerText.Trim();
                int qualifier = identifier == null ? -1 : Array.IndexOf(Qualifiers, identifier.GetAttribute("Qualifier"));
                result.IdentifierQualifier = qualifier > 0 ? qualifier : 1;
                result.Description = XAdES.Text(element, "Description");
                foreach (XmlElement reference in XAdES.Children(XAdES.Child(element, "DocumentationReferences"), "DocumentationReference"))
                {
                    result.DocumentationReferences.Add(reference.InnerText.Trim());
                }
            }
            return result;
        }
    }

    public class TElXMLCommitmentTypeIndication
    {
        public TElXMLCommitmentTypeIndication(short version)
        {
            CommitmentTypeId = new TElXMLObjectIdentifier(version);
        }

        public TElXMLObjectIdentifier CommitmentTypeId { get; private set; }
        public bool AllSignedDataObjects { get; set; }

        internal void Write(XmlBuilder x, XmlNode parent)
        {
            XmlElement indication = x.Add(parent, "CommitmentTypeIndication");
            CommitmentTypeId.Write(x, indication, "CommitmentTypeId");
            if (AllSignedDataObjects)
            {
                x.Add(indication, "AllSignedDataObjects");
            }
        }

        internal static TElXMLCommitmentTypeIndication Read(XmlElement element)
        {
            var result = new TElXMLCommitmentTypeIndication(3)
            {
                AllSignedDataObjects = XAdES.Child(element, "AllSignedDataObjects") != null
            };
            result.CommitmentTypeId = TElXMLObjectIdentifier.Read(XAdES.Child(element, "CommitmentTypeId"));
            return result;
        }
    }

    public class TElXMLCommitmentTypeIndicationList
    {
        internal readonly List<TElXMLCommitmentTypeIndication> Items = new List<TElXMLCommitmentTypeIndication>();

        public int Count { get { return Items.Count; } }

        public int Add(TElXMLCommitmentTypeIndication indication)
        {
            Items.Add(indication);
            return Items.Count - 1;
        }

        public void Clear()
        {
            Items.Clear();
        }

        public TElXMLCommitmentTypeIndication get_CommitmentTypeIndication(int index)
        {
            return Items[index];
        }
    }

    public class TElXMLDataObjectFormat
    {
        /// <summary>
        /// The version argument is ignored here as well, and Read builds the format with 3 whatever
        /// namespace the signature used.
        /// </summary>
        public TElXMLDataObjectFormat(short version)
        {
        }

        public string ObjectReference { get; set; }
        public string Description { get; set; }
        public TElXMLObjectIdentifier ObjectIdentifier { get; set; }
        public string MimeType { get; set; }

        internal void Write(XmlBuilder x, XmlNode parent)
        {
            XmlElement format = x.Add(parent, "DataObjectFormat");
            format.SetAttribute("ObjectReference", ObjectReference ?? string.Empty);
            x.AddIf(format, "Description", Description);
            if (ObjectIdentifier != null)
            {
                ObjectIdentifier.Write(x, format, "ObjectIdentifier");
            }
            x.AddIf(format, "MimeType", MimeType);
        }

        internal static TElXMLDataObjectFormat Read(XmlElement element)
        {
            XmlElement identifier = XAdES.Child(element, "ObjectIdentifier");
            return new TElXMLDataObjectFormat(3)
            {
                ObjectReference = element.GetAttribute("ObjectReference"),
                Description = XAdES.Text(element, "Description"),
                ObjectIdentifier = identifier == null ? null : TElXMLObjectIdentifier.Read(identifier),
                MimeType = XAdES.Text(element, "MimeType")
            };
        }
    }

    public class TElXMLDataObjectFormatList
    {
        internal readonly List<TElXMLDataObjectFormat> Items = new List<TElXMLDataObjectFormat>();

        public int Count { get { return Items.Count; } }

        public int Add(TElXMLDataObjectFormat format)
        {
            Items.Add(format);
            return Items.Count - 1;
        }

        public void Clear()
        {
            Items.Clear();
        }

    }

    /// <summary>A claimed role; Value is its ClaimedRole element (the role text is its content).</summary>
    public class TElXMLClaimedRole
    {
        public TElXMLDOMElement Value { get; internal set; }
    }

    public class TElXMLClaimedRoles
    {
        internal readonly List<TElXMLClaimedRole> Items = new List<TElXMLClaimedRole>();

        public int Count { get { return Items.Count; } }

        public TElXMLClaimedRole this[int index] { get { return Items[index]; } }

        /// <summary>Adds a role given as text, made in the given document.</summary>
        public int AddText(short version, TElXMLDOMDocument document, string text)
        {
            TElXMLDOMElement role = document.CreateElementNS(XAdES.Namespace(version), "ClaimedRole");
            role.AppendChild(document.CreateTextNode(text));
            Items.Add(new TElXMLClaimedRole { Value = role });
            return Items.Count - 1;
        }
    }

    public class TElXMLSignerRole
    {
        public TElXMLSignerRole()
        {
            ClaimedRoles = new TElXMLClaimedRoles();
        }

        public TElXMLClaimedRoles ClaimedRoles { get; private set; }
    }

    public class TElXMLSignedSignatureProperties
    {
        public TElXMLSignedSignatureProperties()
        {
            SignerRole = new TElXMLSignerRole();
        }

        /// <summary>The signing time, in UTC.</summary>
        public DateTime SignedTimeUTC { get; set; }

        internal bool SigningTimeIncluded { get; set; }

        public TElXMLSignatureProductionPlace SignatureProductionPlace { get; set; }

        public TElXMLSignerRole SignerRole { get; set; }

        /// <summary>The DER signing certificates and the digest method code of their digests.</summary>
        internal List<byte[]> SigningCertificates { get; } = new List<byte[]>();
        internal short CertDigestMethod { get; set; } = 5;
    }

    public class TElXMLSignedDataObjectProperties
    {
        public TElXMLSignedDataObjectProperties()
        {
            DataObjectFormats = new TElXMLDataObjectFormatList();
            CommitmentTypeIndications = new TElXMLCommitmentTypeIndicationList();
        }

        public TElXMLDataObjectFormatList DataObjectFormats { get; private set; }

        public TElXMLCommitmentTypeIndicationList CommitmentTypeIndications { get; private set; }
    }

    public class TElXMLSignedProperties
    {
        public TElXMLSignedProperties()
        {
            SignedSignatureProperties = new TElXMLSignedSignatureProperties();
            SignedDataObjectProperties = new TElXMLSignedDataObjectProperties();
        }

        public string ID { get; set; }

        public TElXMLSignedSignatureProperties SignedSignatureProperties { get; private set; }

        public TElXMLSignedDataObjectProperties SignedDataObjectProperties { get; private set; }
    }

    /// <summary>Base64 data of an encapsulated PKI object (a time-stamp token) and its element.</summary>
    public class TElXMLEncapsulatedPKIData
    {
        public byte[] Data { get; internal set; }

        public TElXMLDOMElement XMLElement { get; internal set; }
    }

    public class TElXMLEncapsulatedPKIDataList
    {
        internal readonly List<TElXMLEncapsulatedPKIData> Items = new List<TElXMLEncapsulatedPKIData>();

        public int Count { get { return Items.Count; } }

        public TElXMLEncapsulatedPKIData get_PKIData(int index)
        {
            return Items[index];
        }
    }

    public class TElXMLGenericTimestamp
    {
        public TElXMLGenericTimestamp()
        {
            EncapsulatedTimestamps = new TElXMLEncapsulatedPKIDataList();
        }

        internal string ID { get; set; }

        public TElXMLEncapsulatedPKIDataList EncapsulatedTimestamps { get; private set; }
    }

    public class TElXMLTimestampList
    {
        internal readonly List<TElXMLGenericTimestamp> Items = new List<TElXMLGenericTimestamp>();

        public int Count { get { return Items.Count; } }

        public TElXMLGenericTimestamp get_Timestamp(int index)
        {
            return Items[index];
        }
    }

    public class TElXMLUnsignedSignatureProperties
    {
        public TElXMLUnsignedSignatureProperties()
        {
            SignatureTimestamps = new TElXMLTimestampList();
        }

        public string ID { get; set; }

        public TElXMLTimestampList SignatureTimestamps { get; private set; }
    }

    public class TElXMLUnsignedProperties
    {
        public TElXMLUnsignedProperties()
        {
            UnsignedSignatureProperties = new TElXMLUnsignedSignatureProperties();
        }

        public string ID { get; set; }

        public TElXMLUnsignedSignatureProperties UnsignedSignatureProperties { get; private set; }
    }

    public class TElXMLQualifyingProperties
    {
        public TElXMLQualifyingProperties()
        {
            SignedProperties = new TElXMLSignedProperties();
            UnsignedProperties = new TElXMLUnsignedProperties();
            XAdESPrefix = "xades";
        }

        public string XAdESPrefix { get; set; }

        public TElXMLSignedProperties SignedProperties { get; private set; }

        public TElXMLUnsignedProperties UnsignedProperties { get; private set; }
    }
}
