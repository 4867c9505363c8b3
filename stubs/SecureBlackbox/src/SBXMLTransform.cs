// Stand-in for the SecureBlackbox unit SBXMLTransform: the transforms of a signature reference
// (enveloped signature, XPath filter, canonicalization, Base64), applied through
// System.Security.Cryptography.Xml.
using System;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using SBXMLDefs;
using SBXMLSec;

namespace SBXMLTransform
{
    public abstract class TElXMLTransform
    {
        public abstract string TransformAlgorithmURI { get; }

        internal abstract void Apply(TransformData data);

        /// <summary>Writes the transform's parameters into its Transform element.</summary>
        internal virtual void WriteParameters(XmlElement transform, string dsPrefix)
        {
        }

        /// <summary>The transform a Transform element of a signature names.</summary>
        internal static TElXMLTransform Read(XmlElement transform)
        {
            string algorithm = transform.GetAttribute("Algorithm");
            switch (algorithm)
            {
                case SignedXml.XmlDsigEnvelopedSignatureTransformUrl:
                    return new TElXMLEnvelopedSignatureTransform();
                case SignedXml.XmlDsigXPathTransformUrl:
                    var xpath = transform.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.LocalName == "XPath");
                    return new TElXMLXPathTransform { XPath = xpath == null ? string.Empty : xpath.InnerText, Element = xpath };
                case SignedXml.XmlDsigBase64TransformUrl:
                    return new TElXMLBase64Transform();
                default:
                    if (Algorithms.IsC14N(algorithm))
                    {
                        return new TElXMLC14NTransform { CanonicalizationMethod = Algorithms.C14NCode(algorithm) };
                    }
                    throw new EElXMLSecurityError("Unsupported transform " + algorithm);
            }
        }
    }

    public class TElXMLEnvelopedSignatureTransform : TElXMLTransform
    {
        public override string TransformAlgorithmURI { get { return SignedXml.XmlDsigEnvelopedSignatureTransformUrl; } }

        /// <summary>Leaves out the signature that holds the reference.</summary>
        internal override void Apply(TransformData data)
        {
            if (data.Document == null)
            {
                throw new EElXMLSecurityError("Enveloped signature transform needs XML input");
            }
            if (data.Signature != null && data.Signature.ParentNode != null)
            {
                data.Signature.ParentNode.RemoveChild(data.Signature);
                data.NodeSet = null;
            }
        }
    }

    public class TElXMLXPathTransform : TElXMLTransform
    {
        public string XPath { get; set; }

        /// <summary>The XPath element the transform was read from (its namespace declarations bind the expression's prefixes).</summary>
        internal XmlElement Element { get; set; }

        public override string TransformAlgorithmURI { get { return SignedXml.XmlDsigXPathTransformUrl; } }

        internal override void WriteParameters(XmlElement transform, string dsPrefix)
        {
            XmlElement xpath = transform.OwnerDocument.CreateElement(dsPrefix, "XPath", SignedXml.XmlDsigNamespaceUrl);
            xpath.InnerText = XPath;
            transform.AppendChild(xpath);
        }

        /// <summary>Keeps the nodes for which the expression is true (XML-DSig XPath filtering).</summary>
        internal override void Apply(TransformData data)
        {
            if (data.Document == null)
            {
                throw new EElXMLSecurityError("XPath transform needs XML input");
            }
            var parameters = new XmlDocument();
            XmlElement xpath = parameters.CreateElement("XPath", SignedXml.XmlDsigNamespaceUrl);
            xpath.InnerText = XPath;
            for (XmlNode scope = Element; scope != null && !(scope is XmlDocument); scope = scope.ParentNode)
            {
                foreach (XmlAttribute attribute in scope.Attributes)
                {
                    if (attribute.Prefix == "xmlns" && !xpath.HasAttribute(attribute.Name))
                    {
                        xpath.SetAttribute(attribute.Name, attribute.Value);
                    }
                }
            }
            if (!xpath.HasAttribute("xmlns:ds"))
            {
                xpath.SetAttribute("xmlns:ds", SignedXml.XmlDsigNamespaceUrl);
            }
            parameters.AppendChild(xpath);
            var transform = new XmlDsigXPathTransform();
            transform.LoadInnerXml(parameters.ChildNodes);
            transform.LoadInput(data.NodeSetInput);
            data.NodeSet = (XmlNodeList)transform.GetOutput(typeof(XmlNodeList));
        }
    }

    public class TElXMLC14NTransform : TElXMLTransform
    {
        public TElXMLC14NTransform()
        {
            CanonicalizationMethod = 1;
        }

        internal short CanonicalizationMethod { get; set; }

        public override string TransformAlgorithmURI { get { return Algorithms.C14NUri(CanonicalizationMethod); } }

        internal override void Apply(TransformData data)
        {
            if (data.Octets != null)
            {
                var document = new XmlDocument { PreserveWhitespace = true };
                document.LoadXml(Encoding.UTF8.GetString(data.Octets));
                data.Document = document;
                data.Octets = null;
            }
            data.Octets = Algorithms.Canonicalize(data.NodeSetInput, TransformAlgorithmURI);
            data.Document = null;
        }
    }

    public class TElXMLBase64Transform : TElXMLTransform
    {
        public override string TransformAlgorithmURI { get { return SignedXml.XmlDsigBase64TransformUrl; } }

        internal override void Apply(TransformData data)
        {
            string text = data.Octets != null ? Encoding.UTF8.GetString(data.Octets)
                : data.Apex != null ? data.Apex.InnerText : data.Document.DocumentElement.InnerText;
            data.Octets = Convert.FromBase64String(text);
            data.Document = null;
        }
    }
}
