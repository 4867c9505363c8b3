// Stand-in for the SecureBlackbox unit SBXMLDefs: the XML security error and the algorithm codes of the
// XML signature classes (digest, signature and canonicalization methods), with the canonicalization and
// digest work handed on to System.Security.Cryptography.Xml and BouncyCastle.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Xml;
using Org.BouncyCastle.Security;

namespace SBXMLDefs
{
    public class EElXMLSecurityError : Exception
    {
        public EElXMLSecurityError(string message) : base(message)
        {
        }

        public EElXMLSecurityError(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Code tables of this stand-in. Digest (and signature) methods: 1 SHA-1, 2 MD5, 3 SHA-512, 4 RIPEMD-160,
    /// 5 SHA-256, 6 SHA-384, 7 SHA-224 (a signature method is RSA with that digest). Canonicalization:
    /// 1 C14N, 2 C14N with comments, 3 exclusive C14N, 4 exclusive with comments.
    /// </summary>
    internal static class Algorithms
    {
        public const short SHA256 = 5;

        private static readonly string[] DigestUris =
        {
            null, "http://www.w3.org/2000/09/xmldsig#sha1", "http://www.w3.org/2001/04/xmldsig-more#md5",
            "http://www.w3.org/2001/04/xmlenc#sha512", "http://www.w3.org/2001/04/xmlenc#ripemd160",
            "http://www.w3.org/2001/04/xmlenc#sha256", "http://www.w3.org/2001/04/xmldsig-more#sha384",
            "http://www.w3.org/2001/04/xmldsig-more#sha224"
        };

        private static readonly string[] RsaUris =
        {
            null, "http://www.w3.org/2000/09/xmldsig#rsa-sha1", "http://www.w3.org/2001/04/xmldsig-more#rsa-md5",
            "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512", "http://www.w3.org/2001/04/xmldsig-more#rsa-ripemd160",
            "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256", "http://www.w3.org/2001/04/xmldsig-more#rsa-sha384",
            "http://www.w3.org/2001/04/xmldsig-more#rsa-sha224"
        };

        private static readonly string[] EcdsaUris =
        {
            null, "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha1", null,
            "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha512", null,
            "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha256", "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha384",
            "http://www.w3.org/2001/04/xmldsig-more#ecdsa-sha224"
        };

        private static readonly string[] DigestNames = { null, "SHA-1", "MD5", "SHA-512", "RIPEMD160", "SHA-256", "SHA-384", "SHA-224" };

        private static readonly string[] C14NUris =
        {
            null, SignedXml.XmlDsigC14NTransformUrl, SignedXml.XmlDsigC14NWithCommentsTransformUrl,
            SignedXml.XmlDsigExcC14NTransformUrl, SignedXml.XmlDsigExcC14NWithCommentsTransformUrl
        };

        private static short Valid(short code)
        {
            if (code < 1 || code >= DigestUris.Length)
            {
                throw new EElXMLSecurityError("Unsupported digest method " + code);
            }
            return code;
        }

        public static string DigestUri(short code) { return DigestUris[Valid(code)]; }

        public static string DigestName(short code) { return DigestNames[Valid(code)]; }

        /// <summary>The .NET name of the digest (for RSA signing with a system key).</summary>
        public static string DotNetDigestName(short code) { return DigestName(code).Replace("-", ""); }

        public static string SignatureUri(short code, bool ecdsa)
        {
            string uri = (ecdsa ? EcdsaUris : RsaUris)[Valid(code)];
            if (uri == null)
            {
                throw new EElXMLSecurityError("Unsupported signature method " + code);
            }
            return uri;
        }

        public static short DigestCode(string uri) { return Index(DigestUris, uri, "digest"); }

        public static short SignatureCode(string uri, out bool ecdsa)
        {
            ecdsa = Array.IndexOf(EcdsaUris, uri) > 0;
            return Index(ecdsa ? EcdsaUris : RsaUris, uri, "signature");
        }

        public static string C14NUri(short code)
        {
            if (code < 1 || code >= C14NUris.Length)
            {
                throw new EElXMLSecurityError("Unsupported canonicalization method " + code);
            }
            return C14NUris[code];
        }

        public static short C14NCode(string uri) { return Index(C14NUris, uri, "canonicalization"); }

        public static bool IsC14N(string uri) { return Array.IndexOf(C14NUris, uri) > 0; }

        private static short Index(string[] table, string uri, string kind)
        {
            int index = Array.IndexOf(table, uri);
            if (index < 1)
            {
                throw new EElXMLSecurityError("Unsupported " + kind + " method " + uri);
            }
            return (short)index;
        }

        /// <summary>The digest code of a certificate signature algorithm OID (SHA-256 when unknown).</summary>
        public static int DigestCodeOfSignatureOid(string oid)
        {
            switch (oid)
            {
                case "1.2.840.113549.1.1.5": case "1.2.840.10045.4.1": return 1;
                case "1.2.840.113549.1.1.4": return 2;
                case "1.2.840.113549.1.1.13": case "1.2.840.10045.4.3.4": return 3;
                case "1.3.36.3.3.1.2": return 4;
                case "1.2.840.113549.1.1.12": case "1.2.840.10045.4.3.3": return 6;
                case "1.2.840.113549.1.1.14": case "1.2.840.10045.4.3.1": return 7;
                default: return SHA256;
            }
        }

        public static byte[] Digest(short code, byte[] data)
        {
            return DigestUtilities.CalculateDigest(DigestName(code), data);
        }

        /// <summary>The node-set of a subtree (without comments), namespace nodes included, for canonicalization in its context.</summary>
        public static XmlNodeList SubtreeNodes(XmlNode apex)
        {
            return apex.SelectNodes("descendant-or-self::node()[not(self::comment())] | descendant-or-self::*/@* | descendant-or-self::*/namespace::*");
        }

        /// <summary>Canonical form of a document, a node-set or a subtree with the given method URI.</summary>
        public static byte[] Canonicalize(object input, string c14nUri)
        {
            if (input is XmlElement)
            {
                input = SubtreeNodes((XmlNode)input);
            }
            Transform transform;
            switch (c14nUri)
            {
                case SignedXml.XmlDsigC14NTransformUrl: transform = new XmlDsigC14NTransform(false); break;
                case SignedXml.XmlDsigC14NWithCommentsTransformUrl: transform = new XmlDsigC14NTransform(true); break;
                case SignedXml.XmlDsigExcC14NTransformUrl: transform = new XmlDsigExcC14NTransform(false); break;
                case SignedXml.XmlDsigExcC14NWithCommentsTransformUrl: transform = new XmlDsigExcC14NTransform(true); break;
                default: throw new EElXMLSecurityError("Unsupported canonicalization method " + c14nUri);
            }
            transform.LoadInput(input);
            using (var output = (Stream)transform.GetOutput(typeof(Stream)))
            {
                var ms = new MemoryStream();
                output.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>The element of the document whose Id (Id, ID or id) attribute has the value.</summary>
        public static XmlElement FindById(XmlNode root, string id)
        {
            foreach (XmlElement element in root.SelectNodes("descendant-or-self::*"))
            {
                if (element.GetAttribute("Id") == id || element.GetAttribute("ID") == id || element.GetAttribute("id") == id)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// Puts layout text before a child (at the end when null), joined to a text node already there: XPath sees
        /// adjacent text as one node, so separate nodes would be lost from node-sets (and merge when the file is read).
        /// </summary>
        public static void InsertText(XmlNode parent, XmlNode before, string text)
        {
            XmlNode previous = before == null ? parent.LastChild : before.PreviousSibling;
            if (previous is XmlText || (previous is XmlWhitespace && text.Trim().Length == 0))
            {
                previous.Value += text;
            }
            else
            {
                XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
                parent.InsertBefore(text.Trim().Length == 0 ? (XmlNode)document.CreateWhitespace(text) : document.CreateTextNode(text), before);
            }
        }

        /// <summary>Appends the child before the parent's closing whitespace.</summary>
        public static XmlElement AppendBeforeTrailingWhitespace(XmlNode parent, XmlElement child)
        {
            XmlNode last = parent.LastChild;
            parent.InsertBefore(child, last is XmlWhitespace ? last : null);
            return child;
        }

        /// <summary>A copy of the document that keeps its whitespace (canonicalization depends on it).</summary>
        public static XmlDocument CloneDocument(XmlDocument document)
        {
            var copy = new XmlDocument { PreserveWhitespace = true };
            foreach (XmlNode child in document.ChildNodes)
            {
                copy.AppendChild(copy.ImportNode(child, true));
            }
            return copy;
        }

        /// <summary>The node at the same place in a copy of its document.</summary>
        public static XmlNode MapNode(XmlNode node, XmlDocument copy)
        {
            if (node == null || node is XmlDocument)
            {
                return node == null ? null : copy;
            }
            if (node is XmlAttribute)
            {
                var attribute = (XmlAttribute)node;
                var owner = (XmlElement)MapNode(attribute.OwnerElement, copy);
                return owner.Attributes[attribute.LocalName, attribute.NamespaceURI];
            }
            XmlNode parent = MapNode(node.ParentNode, copy);
            int index = node.ParentNode.ChildNodes.Cast<XmlNode>().ToList().IndexOf(node);
            return parent.ChildNodes[index];
        }
    }
}
