// Stand-in for the SecureBlackbox unit SBXMLSig: XML-DSig signer and verifier. The signature element is
// written with System.Xml, SignedInfo is canonicalized with System.Security.Cryptography.Xml and signed with
// the certificate's key (RSA PKCS#1 v1.5); the verifier checks SignatureValue over SignedInfo with
// BouncyCastle. Signing happens when the signature is saved into its place in the document, so the
// canonical forms take the namespaces in scope there, as a verifier will see them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Xml;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using SBX509;
using SBXMLAdES;
using SBXMLAdESIntf;
using SBXMLCore;
using SBXMLDefs;
using SBXMLSec;
using SBXMLTransform;

namespace SBXMLSig
{
    public delegate void TSBXMLFormatElementEvent(object Sender, TElXMLDOMElement Element, int Level, string Path, ref string StartTagWhitespace, ref string EndTagWhitespace);

    /// <summary>TextType is 1 for Base64 data (digests, signature values, certificates), 0 for other text.</summary>
    public delegate void TSBXMLFormatTextEvent(object Sender, ref string Text, short TextType, int Level, string Path);

    public class TElXMLAlgorithm
    {
        public string Algorithm { get; internal set; }

        public override string ToString()
        {
            return Algorithm;
        }
    }

    public class TElXMLSignedInfo
    {
        public TElXMLSignedInfo()
        {
            SigPropRef = new TElXMLReference();
            SignatureMethod = new TElXMLAlgorithm();
            References = new TElXMLReferenceList();
        }

        /// <summary>The canonicalization method URI.</summary>
        public string CanonicalizationMethod { get; internal set; }

        public TElXMLAlgorithm SignatureMethod { get; private set; }

        /// <summary>The reference to the XAdES signed properties.</summary>
        public TElXMLReference SigPropRef { get; private set; }

        public TElXMLReferenceList References { get; internal set; }
    }

    public class TElXMLSignatureValue
    {
        public string ID { get; set; }

        public byte[] Value { get; internal set; }
    }

    public class TElXMLKeyInfo
    {
        internal readonly List<TElXMLKeyInfoData> Items = new List<TElXMLKeyInfoData>();

        public int Count { get { return Items.Count; } }

        public TElXMLKeyInfoData get_ItemsDefault(int index)
        {
            return Items[index];
        }
    }

    public class TElXMLSignature
    {
        public TElXMLSignature()
        {
            SignedInfo = new TElXMLSignedInfo();
            SignatureValue = new TElXMLSignatureValue();
            KeyInfo = new TElXMLKeyInfo();
        }

        public string ID { get; set; }

        /// <summary>Prefix of the XML-DSig elements (none when empty).</summary>
        public string SignaturePrefix { get; set; }

        public TElXMLSignedInfo SignedInfo { get; private set; }

        public TElXMLSignatureValue SignatureValue { get; private set; }

        public TElXMLKeyInfo KeyInfo { get; private set; }
    }

    public class TElXMLSigner : IDisposable
    {
        public TElXMLSigner()
        {
            Signature = new TElXMLSignature();
            References = new TElXMLReferenceList();
            CanonicalizationMethod = 1;
            SignatureMethod = 5;
            IncludeKey = true;
        }

        public event TSBXMLFormatElementEvent OnFormatElement;
        public event TSBXMLFormatTextEvent OnFormatText;

        /// <summary>Where the signature goes: 1 detached, 2 enveloping, 4 enveloped (Save puts it under the given node).</summary>
        public short SignatureType { get; set; }
        public short CanonicalizationMethod { get; set; }
        /// <summary>0 signs with the certificate's key; 1 (HMAC) is not supported.</summary>
        public short SignatureMethodType { get; set; }
        public short SignatureMethod { get; set; }
        /// <summary>
        /// This stub stores MACMethod but never reads it, unlike SecureBlackbox, where it selects
        /// the HMAC algorithm for MAC signatures.
        /// </summary>
        public short MACMethod { get; set; }
        public string KeyName { get; set; }
        public TElXMLKeyInfoX509Data KeyData { get; set; }
        public bool IncludeKey { get; set; }
        public TElXMLReferenceList References { get; set; }
        public TElXAdESSigner XAdESProcessor { get; set; }
        public TElXMLSignature Signature { get; private set; }

        /// <summary>Writes further ds:Object elements into the signature before it is signed (the Office package manifest).</summary>
        internal Action<XmlElement, XmlBuilder> ObjectWriter { get; set; }

        public void UpdateReferencesDigest()
        {
            foreach (TElXMLReference reference in References.Items)
            {
                if (reference.URINode != null || reference.URIData != null)
                {
                    reference.UpdateDigestValue();
                }
            }
        }

        /// <summary>Works the signature out aside from the document (the value is made again, in place, by Save).</summary>
        public void GenerateSignature()
        {
            var scratch = new XmlDocument { PreserveWhitespace = true };
            scratch.AppendChild(scratch.CreateElement("Signatures"));
            Produce(scratch.DocumentElement, false);
        }

        /// <summary>Writes the signature as the last child of the node and signs it there.</summary>
        public void Save(ref TElXMLDOMNode node)
        {
            Produce(node.Node, true);
        }

        internal XmlElement Produce(XmlNode parent, bool final)
        {
            // SecureBlackbox's signer can also make HMAC signatures with the MACMethod algorithm;
            // this stub throws for any SignatureMethodType other than 0 instead.
            if (SignatureMethodType != 0)
            {
                throw new EElXMLSecurityError("Only public-key signatures are supported");
            }
            TElX509Certificate certificate = KeyData == null ? null : KeyData.Certificate;
            if (certificate == null)
            {
                throw new EElXMLSecurityError("No signing certificate");
            }
            XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
            string prefix = Signature.SignaturePrefix ?? string.Empty;
            var x = new XmlBuilder(document, prefix, XAdES.DS);
            if (string.IsNullOrEmpty(Signature.ID))
            {
                Signature.ID = "ID-" + Guid.NewGuid().ToString("N");
            }

            XmlElement signature = document.CreateElement(prefix, "Signature", XAdES.DS);
            signature.SetAttribute(prefix.Length == 0 ? "xmlns" : "xmlns:" + prefix, XAdES.DS);
            signature.SetAttribute("Id", Signature.ID);
            XmlElement signedInfo = x.Add(signature, "SignedInfo");
            Signature.SignedInfo.CanonicalizationMethod = Algorithms.C14NUri(CanonicalizationMethod);
            Signature.SignedInfo.SignatureMethod.Algorithm = Algorithms.SignatureUri(SignatureMethod, false);
            x.Add(signedInfo, "CanonicalizationMethod").SetAttribute("Algorithm", Signature.SignedInfo.CanonicalizationMethod);
            x.Add(signedInfo, "SignatureMethod").SetAttribute("Algorithm", Signature.SignedInfo.SignatureMethod.Algorithm);

            var references = new List<KeyValuePair<TElXMLReference, XmlElement>>();
            foreach (TElXMLReference reference in References.Items)
            {
                references.Add(new KeyValuePair<TElXMLReference, XmlElement>(reference, WriteReference(x, signedInfo, reference, prefix)));
            }
            XmlElement signedProperties = null;
            TElXMLReference propertiesReference = Signature.SignedInfo.SigPropRef;
            if (XAdESProcessor != null)
            {
                if (XAdESProcessor.QualifyingProperties == null)
                {
                    XAdESProcessor.Generate();
                }
                propertiesReference.URI = "#" + XAdESProcessor.QualifyingProperties.SignedProperties.ID;
                propertiesReference.RefType = XAdES.SignedPropertiesType(XAdESProcessor.XAdESVersion);
                references.Add(new KeyValuePair<TElXMLReference, XmlElement>(propertiesReference, WriteReference(x, signedInfo, propertiesReference, prefix)));
            }
            XmlElement signatureValue = x.Add(signature, "SignatureValue");
            if (!string.IsNullOrEmpty(Signature.SignatureValue.ID))
            {
                signatureValue.SetAttribute("Id", Signature.SignatureValue.ID);
            }
            if (IncludeKey)
            {
                XmlElement keyInfo = x.Add(signature, "KeyInfo");
                x.AddIf(keyInfo, "KeyName", KeyName);
                x.Add(x.Add(keyInfo, "X509Data"), "X509Certificate", Convert.ToBase64String(certificate.CertificateBinary));
            }
            if (ObjectWriter != null)
            {
                ObjectWriter(signature, x);
            }
            if (XAdESProcessor != null)
            {
                signedProperties = XAdESProcessor.WriteObject(document, x, signature, Signature.ID, prefix);
            }

            // Nothing goes before the signature itself: callers take it as the node's first child.
            Format(signature, Depth(parent) + 1, signature.LocalName);
            Algorithms.AppendBeforeTrailingWhitespace(parent, signature);

            foreach (var pair in references)
            {
                TElXMLReference reference = pair.Key;
                reference.SignatureElement = signature;
                if (reference == propertiesReference)
                {
                    reference.URINode = TElXMLDOMNode.Wrap(signedProperties);
                }
                else if (reference.ResolvedById || (reference.URINode == null && reference.URIData == null && reference.URI != null && reference.URI.StartsWith("#")))
                {
                    reference.URINode = TElXMLDOMNode.Wrap(Algorithms.FindById(document, reference.URI.Substring(1)));
                    reference.ResolvedById = true;
                }
                if (reference.URINode == null && reference.URIData == null && !final)
                {
                    continue;
                }
                reference.UpdateDigestValue();
                SetBase64(pair.Value, reference.DigestValue);
            }

            byte[] canonical = Algorithms.Canonicalize(signedInfo, Signature.SignedInfo.CanonicalizationMethod);
            Signature.SignatureValue.Value = certificate.SignData(canonical, Algorithms.DotNetDigestName(SignatureMethod));
            SetBase64(signatureValue, Signature.SignatureValue.Value);

            if (final && XAdESProcessor != null)
            {
                XAdESProcessor.AddTimestamp(document, signature, signatureValue, prefix, this);
            }
            return signature;
        }

        private XmlElement WriteReference(XmlBuilder x, XmlElement signedInfo, TElXMLReference reference, string prefix)
        {
            XmlElement element = x.Add(signedInfo, "Reference");
            if (!string.IsNullOrEmpty(reference.ID))
            {
                element.SetAttribute("Id", reference.ID);
            }
            element.SetAttribute("URI", reference.URI ?? string.Empty);
            if (!string.IsNullOrEmpty(reference.RefType))
            {
                element.SetAttribute("Type", reference.RefType);
            }
            if (reference.TransformChain.Count > 0)
            {
                XmlElement transforms = x.Add(element, "Transforms");
                foreach (TElXMLTransform transform in reference.TransformChain.Items)
                {
                    XmlElement t = x.Add(transforms, "Transform");
                    t.SetAttribute("Algorithm", transform.TransformAlgorithmURI);
                    transform.WriteParameters(t, prefix);
                }
            }
            x.Add(element, "DigestMethod").SetAttribute("Algorithm", Algorithms.DigestUri(reference.DigestMethod));
            return x.Add(element, "DigestValue");
        }

        private static int Depth(XmlNode node)
        {
            int depth = 0;
            for (XmlNode n = node; n != null && !(n is XmlDocument); n = n.ParentNode)
            {
                depth++;
            }
            return depth;
        }

        /// <summary>Puts Base64 text (as the format handler gives it) before any closing whitespace of the element.</summary>
        internal void SetBase64(XmlElement element, byte[] value)
        {
            string text = Convert.ToBase64String(value);
            int level = Depth(element);
            if (OnFormatText != null)
            {
                OnFormatText(this, ref text, 1, level, element.LocalName);
            }
            foreach (XmlText old in element.ChildNodes.OfType<XmlText>().Where(t => t.Value.Trim().Length > 0).ToList())
            {
                element.RemoveChild(old);
            }
            element.PrependChild(element.OwnerDocument.CreateTextNode(text));
        }

        /// <summary>
        /// Lets the format handlers lay out a new subtree: whitespace before each start tag and before each end tag,
        /// and the text of each element. Returns the whitespace to go before the apex.
        /// </summary>
        internal string Format(XmlElement element, int level, string path)
        {
            string start = string.Empty;
            string end = string.Empty;
            if (OnFormatElement != null)
            {
                OnFormatElement(this, (TElXMLDOMElement)TElXMLDOMNode.Wrap(element), level, path, ref start, ref end);
            }
            foreach (XmlNode child in element.ChildNodes.Cast<XmlNode>().ToList())
            {
                if (child is XmlElement)
                {
                    string childStart = Format((XmlElement)child, level + 1, path + "/" + child.LocalName);
                    if (childStart.Length > 0)
                    {
                        Algorithms.InsertText(element, child, childStart);
                    }
                }
                else if (child is XmlText && OnFormatText != null)
                {
                    string text = child.Value;
                    short type = (short)(element.LocalName == "X509Certificate" || element.LocalName == "EncapsulatedTimeStamp" || element.LocalName == "DigestValue" ? 1 : 0);
                    OnFormatText(this, ref text, type, level, path);
                    child.Value = text;
                }
            }
            if (end.Length > 0)
            {
                Algorithms.InsertText(element, null, end);
            }
            return start ?? string.Empty;
        }

        /// <summary>
        /// This stub's Dispose has an empty body, so disposing a signer releases nothing and leaves
        /// it usable.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class TElXMLVerifier : IDisposable
    {
        private XmlElement signedInfoElement;
        private bool ecdsa;

        public TElXMLVerifier()
        {
            Signature = new TElXMLSignature();
            References = new TElXMLReferenceList();
        }

        public TElXAdESVerifier XAdESProcessor { get; set; }
        public TElXMLSignature Signature { get; private set; }
        public TElXMLReferenceList References { get; private set; }
        public string KeyName { get; private set; }
        public short SignatureMethod { get; private set; }
        public short CanonicalizationMethod { get; private set; }

        /// <summary>Reads a ds:Signature element (and its XAdES properties, when a XAdES processor is set).</summary>
        public bool Load(TElXMLDOMElement element)
        {
            XmlElement signature = element.Element;
            Signature = new TElXMLSignature { ID = signature.GetAttribute("Id"), SignaturePrefix = signature.Prefix };
            signedInfoElement = Child(signature, "SignedInfo");
            if (signedInfoElement == null)
            {
                throw new EElXMLSecurityError("Signature has no SignedInfo");
            }
            Signature.SignedInfo.CanonicalizationMethod = Child(signedInfoElement, "CanonicalizationMethod").GetAttribute("Algorithm");
            Signature.SignedInfo.SignatureMethod.Algorithm = Child(signedInfoElement, "SignatureMethod").GetAttribute("Algorithm");
            CanonicalizationMethod = Algorithms.C14NCode(Signature.SignedInfo.CanonicalizationMethod);
            SignatureMethod = Algorithms.SignatureCode(Signature.SignedInfo.SignatureMethod.Algorithm, out ecdsa);

            References = new TElXMLReferenceList();
            foreach (XmlElement r in signedInfoElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Reference"))
            {
                var reference = new TElXMLReference
                {
                    ID = r.HasAttribute("Id") ? r.GetAttribute("Id") : null,
                    URI = r.GetAttribute("URI"),
                    RefType = r.HasAttribute("Type") ? r.GetAttribute("Type") : null,
                    DigestMethod = Algorithms.DigestCode(Child(r, "DigestMethod").GetAttribute("Algorithm")),
                    DigestValue = Convert.FromBase64String(Child(r, "DigestValue").InnerText.Trim()),
                    SignatureElement = signature
                };
                foreach (XmlElement t in XAdES.Children(Child(r, "Transforms"), "Transform"))
                {
                    reference.TransformChain.Add(TElXMLTransform.Read(t));
                }
                References.Add(reference);
                if (reference.RefType != null && reference.RefType.EndsWith("#SignedProperties"))
                {
                    Signature.SignedInfo.SigPropRef.URI = reference.URI;
                }
            }
            Signature.SignedInfo.References = References;

            XmlElement value = Child(signature, "SignatureValue");
            Signature.SignatureValue.ID = value.GetAttribute("Id");
            Signature.SignatureValue.Value = Convert.FromBase64String(value.InnerText.Trim());

            XmlElement keyInfo = Child(signature, "KeyInfo");
            KeyName = XAdES.Text(keyInfo, "KeyName") ?? string.Empty;
            foreach (XmlElement data in XAdES.Children(keyInfo, "X509Data"))
            {
                var x509 = new TElXMLKeyInfoX509Data(true);
                foreach (XmlElement certificateElement in XAdES.Children(data, "X509Certificate"))
                {
                    var certificate = new TElX509Certificate();
                    certificate.LoadFromBuffer(Convert.FromBase64String(certificateElement.InnerText.Trim()));
                    if (x509.Certificate == null)
                    {
                        x509.Certificate = certificate;
                    }
                    x509.CertStorage.Add(certificate, false);
                }
                Signature.KeyInfo.Items.Add(x509);
            }
            if (string.IsNullOrEmpty(KeyName) && Signature.KeyInfo.Items.OfType<TElXMLKeyInfoX509Data>().Any(d => d.Certificate != null))
            {
                KeyName = Signature.KeyInfo.Items.OfType<TElXMLKeyInfoX509Data>().First(d => d.Certificate != null).Certificate.SubjectName.CommonName;
            }

            if (XAdESProcessor != null)
            {
                XAdESProcessor.Load(signature, value);
            }
            return true;
        }

        /// <summary>True when SignatureValue is the signature of the canonical SignedInfo by the key in KeyInfo.</summary>
        public bool ValidateSignature()
        {
            var certificate = Signature.KeyInfo.Items.OfType<TElXMLKeyInfoX509Data>().Select(d => d.Certificate).FirstOrDefault(c => c != null);
            if (certificate == null)
            {
                throw new EElXMLSecurityError("The signature holds no certificate to check it with");
            }
            byte[] canonical = Algorithms.Canonicalize(signedInfoElement, Signature.SignedInfo.CanonicalizationMethod);
            ISigner signer = SignerUtilities.GetSigner(Algorithms.DotNetDigestName(SignatureMethod) + (ecdsa ? "withPLAIN-ECDSA" : "withRSA"));
            signer.Init(false, certificate.PublicKey);
            signer.BlockUpdate(canonical, 0, canonical.Length);
            return signer.VerifySignature(Signature.SignatureValue.Value);
        }

        private static XmlElement Child(XmlNode parent, string localName)
        {
            return parent == null ? null : parent.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == localName && e.NamespaceURI == XAdES.DS);
        }

        /// <summary>
        /// This stub's Dispose has an empty body, like the signer's, so disposing a verifier has no
        /// effect.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
