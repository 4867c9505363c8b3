// Stand-in for the SecureBlackbox unit SBXMLAdESIntf: the XAdES processors of a signer and a verifier. The
// signer writes the qualifying properties (signing time, signing certificate digest and issuer/serial,
// production place, signer role, data object formats, commitment types) and, for forms above BES, a
// signature time-stamp from its TSP client; forms X, XL and A get that time-stamp only. The verifier reads
// them back, checks the time-stamp and adds counter-signatures.
using System;
using System.Linq;
using System.Xml;
using Org.BouncyCastle.Asn1.X509;
using SBCustomCertStorage;
using SBTSPClient;
using SBX509;
using SBXMLAdES;
using SBXMLCore;
using SBXMLDefs;
using SBXMLSig;

namespace SBXMLAdESIntf
{
    /// <summary>XAdESForm codes: 1 none, 2 BES, 4 T, 6 X, 7 XL, 8 A.</summary>
    public class TElXAdESProcessor : IDisposable
    {
        internal const short FormNone = 1;
        internal const short FormBES = 2;
        internal const short FormT = 4;

        public TElXAdESProcessor()
        {
            XAdESVersion = 3;
            XAdESForm = FormBES;
        }

        public short XAdESVersion { get; set; }

        public short XAdESForm { get; set; }

        public TElXMLQualifyingProperties QualifyingProperties { get; protected set; }

        public TElCustomTSPClient TSPClient { get; set; }

        public bool IgnoreTimestampFailure { get; set; }

        internal static XmlElement QualifyingPropertiesElement(XmlElement signature)
        {
            return signature.ChildNodes.OfType<XmlElement>().Where(o => o.LocalName == "Object" && o.NamespaceURI == XAdES.DS)
                .SelectMany(o => o.ChildNodes.OfType<XmlElement>())
                .FirstOrDefault(q => q.LocalName == "QualifyingProperties" && XAdES.IsNamespace(q.NamespaceURI));
        }

        public virtual void Dispose()
        {
        }
    }

    public class TElXAdESSigner : TElXAdESProcessor
    {
        public TElXAdESSigner()
        {
            SignerRole = new TElXMLSignerRole();
            SigningTime = DateTime.UtcNow;
        }

        /// <summary>Flags of the optional properties written: 1 signer role, 2 signing time.</summary>
        public int Included { get; set; }

        public TElXMLSignatureProductionPlace ProductionPlace { get; set; }

        public TElCustomCertStorage SigningCertificates { get; set; }

        /// <summary>The signing time (a local time is turned to UTC; an unspecified one is taken as UTC).</summary>
        public DateTime SigningTime { get; set; }

        public TElXMLSignerRole SignerRole { get; private set; }

        /// <summary>Makes the qualifying properties from the settings above; they can be changed before the signature is saved.</summary>
        public void Generate()
        {
            QualifyingProperties = new TElXMLQualifyingProperties();
            TElXMLSignedProperties properties = QualifyingProperties.SignedProperties;
            properties.ID = "ID-" + Guid.NewGuid().ToString("N");
            TElXMLSignedSignatureProperties signatureProperties = properties.SignedSignatureProperties;
            if ((Included & 2) != 0)
            {
                signatureProperties.SigningTimeIncluded = true;
                signatureProperties.SignedTimeUTC = SigningTime.Kind == DateTimeKind.Local ? SigningTime.ToUniversalTime() : DateTime.SpecifyKind(SigningTime, DateTimeKind.Utc);
            }
            if (ProductionPlace != null && !ProductionPlace.IsEmpty)
            {
                signatureProperties.SignatureProductionPlace = ProductionPlace;
            }
            if ((Included & 1) != 0)
            {
                signatureProperties.SignerRole = SignerRole;
            }
            if (SigningCertificates != null)
            {
                signatureProperties.SigningCertificates.AddRange(SigningCertificates.Certificates.Select(c => c.CertificateBinary));
            }
        }

        /// <summary>Writes ds:Object with the qualifying properties into the signature; returns SignedProperties.</summary>
        internal XmlElement WriteObject(XmlDocument document, XmlBuilder ds, XmlElement signature, string signatureId, string dsPrefix)
        {
            string ns = XAdES.Namespace(XAdESVersion);
            string prefix = QualifyingProperties.XAdESPrefix ?? string.Empty;
            var x = new XmlBuilder(document, prefix, ns);
            XmlElement qualifying = document.CreateElement(prefix, "QualifyingProperties", ns);
            qualifying.SetAttribute(prefix.Length == 0 ? "xmlns" : "xmlns:" + prefix, ns);
            qualifying.SetAttribute("Target", "#" + signatureId);
            ds.Add(signature, "Object").AppendChild(qualifying);

            TElXMLSignedProperties properties = QualifyingProperties.SignedProperties;
            XmlElement signed = x.Add(qualifying, "SignedProperties");
            signed.SetAttribute("Id", properties.ID);
            TElXMLSignedSignatureProperties signatureProperties = properties.SignedSignatureProperties;
            XmlElement signatureElement = x.Add(signed, "SignedSignatureProperties");
            if (signatureProperties.SigningTimeIncluded)
            {
                x.Add(signatureElement, "SigningTime", signatureProperties.SignedTimeUTC.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'"));
            }
            if (signatureProperties.SigningCertificates.Count > 0)
            {
                XmlElement certificates = x.Add(signatureElement, "SigningCertificate");
                foreach (byte[] der in signatureProperties.SigningCertificates)
                {
                    var certificate = new TElX509Certificate();
                    certificate.LoadFromBuffer(der);
                    XmlElement cert = x.Add(certificates, "Cert");
                    XmlElement digest = x.Add(cert, "CertDigest");
                    ds.Add(digest, "DigestMethod").SetAttribute("Algorithm", Algorithms.DigestUri(signatureProperties.CertDigestMethod));
                    ds.Add(digest, "DigestValue", Convert.ToBase64String(Algorithms.Digest(signatureProperties.CertDigestMethod, der)));
                    XmlElement issuerSerial = x.Add(cert, "IssuerSerial");
                    ds.Add(issuerSerial, "X509IssuerName", certificate.Bc.IssuerDN.ToString(true, X509Name.RFC2253Symbols));
                    ds.Add(issuerSerial, "X509SerialNumber", certificate.Bc.SerialNumber.ToString());
                }
            }
            if (signatureProperties.SignatureProductionPlace != null)
            {
                signatureProperties.SignatureProductionPlace.Write(x, signatureElement);
            }
            if (signatureProperties.SignerRole.ClaimedRoles.Count > 0)
            {
                XmlElement roles = x.Add(x.Add(signatureElement, "SignerRole"), "ClaimedRoles");
                foreach (TElXMLClaimedRole role in signatureProperties.SignerRole.ClaimedRoles.Items)
                {
                    XmlElement claimed = x.Add(roles, "ClaimedRole");
                    foreach (XmlNode child in role.Value.Node.ChildNodes)
                    {
                        claimed.AppendChild(document.ImportNode(child, true));
                    }
                }
            }
            TElXMLSignedDataObjectProperties objectProperties = properties.SignedDataObjectProperties;
            if (objectProperties.DataObjectFormats.Count > 0 || objectProperties.CommitmentTypeIndications.Count > 0)
            {
                XmlElement objectElement = x.Add(signed, "SignedDataObjectProperties");
                foreach (TElXMLDataObjectFormat format in objectProperties.DataObjectFormats.Items)
                {
                    format.Write(x, objectElement);
                }
                foreach (TElXMLCommitmentTypeIndication indication in objectProperties.CommitmentTypeIndications.Items)
                {
                    indication.Write(x, objectElement);
                }
            }
            return signed;
        }

        /// <summary>For forms above BES: a time-stamp over the canonical SignatureValue from the TSP client.</summary>
        internal void AddTimestamp(XmlDocument document, XmlElement signature, XmlElement signatureValue, string dsPrefix, TElXMLSigner signer)
        {
            if (XAdESForm < FormT || TSPClient == null)
            {
                return;
            }
            byte[] token;
            try
            {
                token = TSPClient.Stamp(Algorithms.Canonicalize(signatureValue, System.Security.Cryptography.Xml.SignedXml.XmlDsigC14NTransformUrl));
            }
            catch (Exception) when (IgnoreTimestampFailure)
            {
                XAdESForm = FormBES;
                return;
            }
            XmlElement qualifying = QualifyingPropertiesElement(signature);
            var x = new XmlBuilder(document, qualifying.Prefix, qualifying.NamespaceURI);
            var ds = new XmlBuilder(document, dsPrefix, XAdES.DS);
            XmlElement unsigned = Algorithms.AppendBeforeTrailingWhitespace(qualifying, document.CreateElement(qualifying.Prefix, "UnsignedProperties", qualifying.NamespaceURI));
            if (!string.IsNullOrEmpty(QualifyingProperties.UnsignedProperties.ID))
            {
                unsigned.SetAttribute("Id", QualifyingProperties.UnsignedProperties.ID);
            }
            XmlElement signatureProperties = x.Add(unsigned, "UnsignedSignatureProperties");
            if (!string.IsNullOrEmpty(QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.ID))
            {
                signatureProperties.SetAttribute("Id", QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.ID);
            }
            var timestamp = new TElXMLGenericTimestamp { ID = "ID-" + Guid.NewGuid().ToString("N") };
            XmlElement stamp = x.Add(signatureProperties, "SignatureTimeStamp");
            stamp.SetAttribute("Id", timestamp.ID);
            ds.Add(stamp, "CanonicalizationMethod").SetAttribute("Algorithm", System.Security.Cryptography.Xml.SignedXml.XmlDsigC14NTransformUrl);
            XmlElement encapsulated = x.Add(stamp, "EncapsulatedTimeStamp");
            int level = 0;
            for (XmlNode n = qualifying; n != null && !(n is XmlDocument); n = n.ParentNode)
            {
                level++;
            }
            string start = signer.Format(unsigned, level + 1, "UnsignedProperties");
            if (start.Length > 0)
            {
                Algorithms.InsertText(qualifying, unsigned, start);
            }
            signer.SetBase64(encapsulated, token);
            timestamp.EncapsulatedTimestamps.Items.Add(new TElXMLEncapsulatedPKIData { Data = token, XMLElement = (TElXMLDOMElement)TElXMLDOMNode.Wrap(encapsulated) });
            QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.Items.Add(timestamp);
        }
    }

    public class TElXAdESVerifier : TElXAdESProcessor
    {
        private XmlElement signatureElement;
        private XmlElement signatureValueElement;
        private string timestampCanonicalization;

        public TElXAdESVerifier()
        {
            QualifyingProperties = new TElXMLQualifyingProperties();
        }

        /// <summary>The signing time the signature claims (now, when it claims none).</summary>
        public DateTime SigningTime
        {
            get
            {
                var properties = QualifyingProperties.SignedProperties.SignedSignatureProperties;
                return properties.SigningTimeIncluded ? properties.SignedTimeUTC : DateTime.UtcNow;
            }
        }

        /// <summary>The first signature time-stamp (null when there is none).</summary>
        public TElClientTSPInfo Timestamp { get; private set; }

        internal void Load(XmlElement signature, XmlElement signatureValue)
        {
            signatureElement = signature;
            signatureValueElement = signatureValue;
            QualifyingProperties = new TElXMLQualifyingProperties();
            Timestamp = null;
            XmlElement qualifying = QualifyingPropertiesElement(signature);
            if (qualifying == null)
            {
                XAdESForm = FormNone;
                return;
            }
            XAdESVersion = XAdES.Version(qualifying.NamespaceURI);
            QualifyingProperties.XAdESPrefix = qualifying.Prefix;
            XmlElement signed = XAdES.Child(qualifying, "SignedProperties");
            TElXMLSignedProperties properties = QualifyingProperties.SignedProperties;
            properties.ID = signed == null ? null : signed.GetAttribute("Id");
            XmlElement signatureProperties = XAdES.Child(signed, "SignedSignatureProperties");
            string signingTime = XAdES.Text(signatureProperties, "SigningTime");
            if (!string.IsNullOrEmpty(signingTime))
            {
                properties.SignedSignatureProperties.SigningTimeIncluded = true;
                properties.SignedSignatureProperties.SignedTimeUTC = XmlConvert.ToDateTime(signingTime, XmlDateTimeSerializationMode.Utc);
            }
            XmlElement place = XAdES.Child(signatureProperties, "SignatureProductionPlace");
            if (place != null)
            {
                properties.SignedSignatureProperties.SignatureProductionPlace = TElXMLSignatureProductionPlace.Read(place);
            }
            foreach (XmlElement role in XAdES.Children(XAdES.Child(XAdES.Child(signatureProperties, "SignerRole"), "ClaimedRoles"), "ClaimedRole"))
            {
                properties.SignedSignatureProperties.SignerRole.ClaimedRoles.Items.Add(new TElXMLClaimedRole { Value = (TElXMLDOMElement)TElXMLDOMNode.Wrap(role) });
            }
            XmlElement objectProperties = XAdES.Child(signed, "SignedDataObjectProperties");
            foreach (XmlElement format in XAdES.Children(objectProperties, "DataObjectFormat"))
            {
                properties.SignedDataObjectProperties.DataObjectFormats.Add(TElXMLDataObjectFormat.Read(format));
            }
            foreach (XmlElement indication in XAdES.Children(objectProperties, "CommitmentTypeIndication"))
            {
                properties.SignedDataObjectProperties.CommitmentTypeIndications.Add(TElXMLCommitmentTypeIndication.Read(indication));
            }

            XmlElement unsigned = XAdES.Child(qualifying, "UnsignedProperties");
            XmlElement unsignedSignature = XAdES.Child(unsigned, "UnsignedSignatureProperties");
            QualifyingProperties.UnsignedProperties.ID = unsigned == null ? null : unsigned.GetAttribute("Id");
            QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.ID = unsignedSignature == null ? null : unsignedSignature.GetAttribute("Id");
            foreach (XmlElement stamp in XAdES.Children(unsignedSignature, "SignatureTimeStamp"))
            {
                var timestamp = new TElXMLGenericTimestamp { ID = stamp.GetAttribute("Id") };
                foreach (XmlElement encapsulated in XAdES.Children(stamp, "EncapsulatedTimeStamp"))
                {
                    var data = new TElXMLEncapsulatedPKIData { Data = Convert.FromBase64String(encapsulated.InnerText.Trim()), XMLElement = (TElXMLDOMElement)TElXMLDOMNode.Wrap(encapsulated) };
                    timestamp.EncapsulatedTimestamps.Items.Add(data);
                    if (Timestamp == null)
                    {
                        try
                        {
                            Timestamp = new TElClientTSPInfo(data.Data);
                            XmlElement method = stamp.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "CanonicalizationMethod");
                            timestampCanonicalization = method == null ? System.Security.Cryptography.Xml.SignedXml.XmlDsigC14NTransformUrl : method.GetAttribute("Algorithm");
                        }
                        catch (Exception)
                        {
                            Timestamp = null;
                        }
                    }
                }
                QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.SignatureTimestamps.Items.Add(timestamp);
            }
            XAdESForm = XAdES.Child(unsignedSignature, "ArchiveTimeStamp") != null ? (short)8
                : XAdES.Child(unsignedSignature, "CertificateValues") != null ? (short)7
                : XAdES.Child(unsignedSignature, "CompleteCertificateRefs") != null ? (short)6
                : XAdES.Child(unsignedSignature, "SignatureTimeStamp") != null ? FormT : FormBES;
        }

        /// <summary>True when the time-stamp's signature holds and it stamps this signature's SignatureValue.</summary>
        public bool CheckTimestamp(TElClientTSPInfo timestamp)
        {
            if (timestamp == null || signatureValueElement == null)
            {
                return false;
            }
            return timestamp.Covers(Algorithms.Canonicalize(signatureValueElement, timestampCanonicalization ?? System.Security.Cryptography.Xml.SignedXml.XmlDsigC14NTransformUrl));
        }

        /// <summary>Signs the loaded signature's SignatureValue with the signer (its references point at it) into a
        /// xades:CounterSignature of its unsigned signature properties, in the loaded document.</summary>
        public void AddCounterSignature(TElXMLSigner signer)
        {
            XmlElement qualifying = signatureElement == null ? null : QualifyingPropertiesElement(signatureElement);
            if (qualifying == null)
            {
                throw new EElXMLSecurityError("The signature has no XAdES properties to hold a counter-signature");
            }
            XmlDocument document = qualifying.OwnerDocument;
            var x = new XmlBuilder(document, qualifying.Prefix, qualifying.NamespaceURI);
            XmlElement unsigned = XAdES.Child(qualifying, "UnsignedProperties")
                ?? Algorithms.AppendBeforeTrailingWhitespace(qualifying, document.CreateElement(qualifying.Prefix, "UnsignedProperties", qualifying.NamespaceURI));
            XmlElement unsignedSignature = XAdES.Child(unsigned, "UnsignedSignatureProperties")
                ?? Algorithms.AppendBeforeTrailingWhitespace(unsigned, document.CreateElement(qualifying.Prefix, "UnsignedSignatureProperties", qualifying.NamespaceURI));
            XmlElement counter = Algorithms.AppendBeforeTrailingWhitespace(unsignedSignature, document.CreateElement(qualifying.Prefix, "CounterSignature", qualifying.NamespaceURI));
            signer.Produce(counter, true);
        }
    }
}
