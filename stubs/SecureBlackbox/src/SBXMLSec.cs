// Stand-in for the SecureBlackbox unit SBXMLSec: signature references with their transform chains and
// digests, and the X.509 key info. The digest of a reference is worked out as XML-DSig says: the
// referenced data (a file's bytes, the whole document or an element by its Id), the transforms in turn
// (System.Security.Cryptography.Xml does the XPath filter and the canonicalization), then the digest.
using System;
using System.Collections.Generic;
using System.Xml;
using SBCustomCertStorage;
using SBX509;
using SBXMLCore;
using SBXMLDefs;
using SBXMLTransform;

namespace SBXMLSec
{
    public static class __Global
    {
        public static string DigestMethodToURI(short digestMethod)
        {
            return Algorithms.DigestUri(digestMethod);
        }
    }

    /// <summary>Data going through a transform chain: octets, or a node-set of a working copy of the document.</summary>
    internal sealed class TransformData
    {
        public byte[] Octets;
        public XmlDocument Document;
        public XmlNode Apex;
        public XmlNodeList NodeSet;
        public XmlElement Signature;

        /// <summary>The node-set as System.Security.Cryptography.Xml takes it.</summary>
        public object NodeSetInput
        {
            get
            {
                if (NodeSet != null)
                {
                    return NodeSet;
                }
                return Apex == null ? (object)Document : Algorithms.SubtreeNodes(Apex);
            }
        }
    }

    public class TElXMLTransformChain
    {
        private readonly List<TElXMLTransform> transforms = new List<TElXMLTransform>();

        public int Count { get { return transforms.Count; } }

        public int Add(TElXMLTransform transform)
        {
            transforms.Add(transform);
            return transforms.Count - 1;
        }

        public TElXMLTransform get_Transforms(int index)
        {
            return transforms[index];
        }

        public TElXMLTransform get_TransformsDefault(int index)
        {
            return transforms[index];
        }

        internal IEnumerable<TElXMLTransform> Items { get { return transforms; } }
    }

    public class TElXMLReference : IDisposable
    {
        public TElXMLReference()
        {
            TransformChain = new TElXMLTransformChain();
            DigestMethod = Algorithms.SHA256;
        }

        public string ID { get; set; }

        public string URI { get; set; }

        /// <summary>The Type attribute of the reference.</summary>
        public string RefType { get; set; }

        public short DigestMethod { get; set; }

        public byte[] DigestValue { get; set; }

        /// <summary>The referenced node (the document element for the whole document).</summary>
        public TElXMLDOMNode URINode { get; set; }

        /// <summary>The referenced octets (a file beside the document).</summary>
        public byte[] URIData { get; set; }

        public TElXMLTransformChain TransformChain { get; private set; }

        /// <summary>The signature element that holds this reference, which an enveloped-signature transform leaves out.</summary>
        internal XmlElement SignatureElement { get; set; }

        /// <summary>Set when the signer found URINode by the "#id" URI, so it looks again in the document it saves into.</summary>
        internal bool ResolvedById { get; set; }

        /// <summary>Works out the digest of the referenced data anew (a new array, so an earlier value can be compared).</summary>
        public void UpdateDigestValue()
        {
            DigestValue = Algorithms.Digest(DigestMethod, GetTransformedData());
        }

        internal byte[] GetTransformedData()
        {
            var data = new TransformData();
            if (URINode != null)
            {
                XmlNode node = URINode.Node;
                XmlDocument original = node as XmlDocument ?? node.OwnerDocument;
                data.Document = Algorithms.CloneDocument(original);
                data.Apex = string.IsNullOrEmpty(URI) ? null : Algorithms.MapNode(node, data.Document);
                if (SignatureElement != null && SignatureElement.OwnerDocument == original)
                {
                    data.Signature = (XmlElement)Algorithms.MapNode(SignatureElement, data.Document);
                }
            }
            else if (URIData != null)
            {
                data.Octets = URIData;
            }
            else
            {
                throw new EElXMLSecurityError("Reference " + URI + " has no data");
            }
            foreach (TElXMLTransform transform in TransformChain.Items)
            {
                transform.Apply(data);
            }
            if (data.Octets == null)
            {
                data.Octets = Algorithms.Canonicalize(data.NodeSetInput, System.Security.Cryptography.Xml.SignedXml.XmlDsigC14NTransformUrl);
            }
            return data.Octets;
        }

        public TElXMLReference Clone()
        {
            var copy = (TElXMLReference)MemberwiseClone();
            copy.TransformChain = new TElXMLTransformChain();
            foreach (var transform in TransformChain.Items)
            {
                copy.TransformChain.Add(transform);
            }
            copy.DigestValue = DigestValue == null ? null : (byte[])DigestValue.Clone();
            return copy;
        }

        public void Dispose()
        {
        }
    }

    public class TElXMLReferenceList
    {
        private readonly List<TElXMLReference> references = new List<TElXMLReference>();

        public int Count { get { return references.Count; } }

        public int Add(TElXMLReference reference)
        {
            references.Add(reference);
            return references.Count - 1;
        }

        public void Clear()
        {
            references.Clear();
        }

        public TElXMLReference get_Reference(int index)
        {
            return references[index];
        }

        internal IEnumerable<TElXMLReference> Items { get { return references; } }
    }

    public abstract class TElXMLKeyInfoData : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    /// <summary>The certificates of a KeyInfo/X509Data element; Certificate is the signer's.</summary>
    public class TElXMLKeyInfoX509Data : TElXMLKeyInfoData
    {
        public TElXMLKeyInfoX509Data(bool ownCertificate)
        {
            CertStorage = new TElMemoryCertStorage();
        }

        public TElX509Certificate Certificate { get; set; }

        public TElMemoryCertStorage CertStorage { get; private set; }
    }
}
