// Stand-in for the SecureBlackbox unit SBXMLCore: the XML DOM the signing code works on, kept over
// System.Xml (XmlDocument with whitespace preserved, so signed bytes stay as they were).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;

namespace SBXMLCore
{
    public class TElXMLDOMNode
    {
        private static readonly ConditionalWeakTable<XmlNode, TElXMLDOMNode> wrappers = new ConditionalWeakTable<XmlNode, TElXMLDOMNode>();

        internal XmlNode Node { get; private set; }

        internal TElXMLDOMNode(XmlNode node)
        {
            Node = node;
        }

        /// <summary>One wrapper per System.Xml node, of the class that matches the node's kind.</summary>
        internal static TElXMLDOMNode Wrap(XmlNode node)
        {
            if (node == null)
            {
                return null;
            }
            return wrappers.GetValue(node, n =>
            {
                switch (n.NodeType)
                {
                    case XmlNodeType.Document: return new TElXMLDOMDocument((XmlDocument)n);
                    case XmlNodeType.Element: return new TElXMLDOMElement((XmlElement)n);
                    case XmlNodeType.Text:
                    case XmlNodeType.Whitespace:
                    case XmlNodeType.SignificantWhitespace:
                    case XmlNodeType.CDATA: return new TElXMLDOMText(n);
                    default: return new TElXMLDOMNode(n);
                }
            });
        }

        public string LocalName { get { return Node.LocalName; } }

        /// <summary>The DOM node type codes: 1 element, 2 attribute, 3 text, 9 document …</summary>
        public short NodeType { get { return (short)Node.NodeType; } }

        /// <summary>The value of a text or attribute node (null for an element).</summary>
        public string NodeValue
        {
            get { return Node.Value; }
            set { Node.Value = value; }
        }

        public TElXMLDOMNodeList ChildNodes { get { return new TElXMLDOMNodeList(Node.ChildNodes.Cast()); } }

        public TElXMLDOMNamedNodeMap Attributes { get { return new TElXMLDOMNamedNodeMap(Node.Attributes); } }

        public bool HasAttributes()
        {
            return Node.Attributes != null && Node.Attributes.Count > 0;
        }

        public TElXMLDOMNode FirstChild { get { return Wrap(Node.FirstChild); } }

        public TElXMLDOMNode NextSibling { get { return Wrap(Node.NextSibling); } }

        public TElXMLDOMNode ParentNode
        {
            get { return Wrap(Node is XmlAttribute ? ((XmlAttribute)Node).OwnerElement : Node.ParentNode); }
        }

        public TElXMLDOMNode AppendChild(TElXMLDOMNode child)
        {
            Node.AppendChild(child.Node);
            return child;
        }

        public TElXMLDOMNode RemoveChild(TElXMLDOMNode child)
        {
            Node.RemoveChild(child.Node);
            return child;
        }

        /// <summary>Copies the node into the given document (the node's own document when null).</summary>
        public TElXMLDOMNode CloneNode(bool deep, TElXMLDOMDocument document)
        {
            if (document == null || document.Node == Node.OwnerDocument)
            {
                return Wrap(Node.CloneNode(deep));
            }
            return Wrap(((XmlDocument)document.Node).ImportNode(Node, deep));
        }

        public string OuterXML { get { return Node.OuterXml; } }

        public string InnerXML
        {
            get { return Node.InnerXml; }
            set { Node.InnerXml = value; }
        }

        /// <summary>The first descendant element with the given qualified name ("ds:Signature") or local name.</summary>
        public TElXMLDOMElement FindNode(string name)
        {
            string local = name.Contains(":") ? name.Substring(name.IndexOf(':') + 1) : name;
            foreach (XmlNode n in Node.SelectNodes("descendant::*"))
            {
                if (n.Name == name || (!name.Contains(":") && n.LocalName == local) || (name.Contains(":") && n.LocalName == local && n.Prefix.Length == 0))
                {
                    return (TElXMLDOMElement)Wrap(n);
                }
            }
            return null;
        }

        public TElXMLNodeSet SelectNodes(string xpath, TElXMLNamespaceMap namespaces)
        {
            XmlNamespaceManager manager = new XmlNamespaceManager(Node.OwnerDocument?.NameTable ?? ((XmlDocument)Node).NameTable);
            if (namespaces != null)
            {
                foreach (var pair in namespaces.Pairs)
                {
                    manager.AddNamespace(pair.Key, pair.Value);
                }
            }
            return new TElXMLNodeSet(Node.SelectNodes(xpath, manager).Cast());
        }
    }

    public class TElXMLDOMElement : TElXMLDOMNode
    {
        internal TElXMLDOMElement(XmlElement element) : base(element)
        {
        }

        internal XmlElement Element { get { return (XmlElement)Node; } }

        public TElXMLDOMNodeList GetElementsByTagNameNS(string namespaceURI, string localName)
        {
            return new TElXMLDOMNodeList(Element.GetElementsByTagName(localName, namespaceURI).Cast());
        }
    }

    public class TElXMLDOMText : TElXMLDOMNode
    {
        internal TElXMLDOMText(XmlNode text) : base(text)
        {
        }
    }

    public class TElXMLDOMDocument : TElXMLDOMNode
    {
        public TElXMLDOMDocument() : this(new XmlDocument { PreserveWhitespace = true })
        {
        }

        internal TElXMLDOMDocument(XmlDocument document) : base(document)
        {
        }

        internal XmlDocument XmlDocument { get { return (XmlDocument)Node; } }

        public TElXMLDOMElement DocumentElement { get { return (TElXMLDOMElement)Wrap(XmlDocument.DocumentElement); } }

        public TElXMLDOMElement CreateElement(string name)
        {
            return (TElXMLDOMElement)Wrap(XmlDocument.CreateElement(name));
        }

        internal TElXMLDOMElement CreateElementNS(string namespaceURI, string qualifiedName)
        {
            return (TElXMLDOMElement)Wrap(XmlDocument.CreateElement(qualifiedName, namespaceURI));
        }

        internal TElXMLDOMText CreateTextNode(string text)
        {
            return (TElXMLDOMText)Wrap(XmlDocument.CreateTextNode(text));
        }

        /// <summary>Reads the whole stream; the encoding name and the flag of the original signature are not needed.</summary>
        public void LoadFromStream(Stream stream, string encoding, bool preserveWhitespace)
        {
            using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                XmlDocument.Load(reader);
            }
        }

        /// <summary>
        /// Writes the document as it stands, in the encoding its declaration names (UTF-8 without one), the
        /// declaration kept as it was. Carriage returns and attribute line breaks are written as character
        /// references, so the file reads back to the same nodes and signatures over them stay valid.
        /// </summary>
        public void SaveToStream(Stream stream, short encoding, string charset)
        {
            // This stub never reads the encoding and charset arguments, so only the document's
            // declaration picks the output encoding, and UTF-8 is used when there is none.
            // SecureBlackbox's SaveToStream encodes with the encoding those arguments ask for.
            Encoding enc = new UTF8Encoding(false);
            XmlDeclaration declaration = XmlDocument.FirstChild as XmlDeclaration;
            if (declaration != null && !string.IsNullOrEmpty(declaration.Encoding))
            {
                enc = Encoding.GetEncoding(declaration.Encoding);
                if (enc is UTF8Encoding)
                {
                    enc = new UTF8Encoding(false);
                }
            }
            if (declaration != null)
            {
                byte[] text = enc.GetBytes("<?xml " + declaration.InnerText + "?>");
                stream.Write(text, 0, text.Length);
            }
            var settings = new XmlWriterSettings
            {
                Encoding = enc,
                OmitXmlDeclaration = true,
                NewLineHandling = NewLineHandling.Entitize,
                CloseOutput = false
            };
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                foreach (XmlNode child in XmlDocument.ChildNodes)
                {
                    if (!(child is XmlDeclaration))
                    {
                        child.WriteTo(writer);
                    }
                }
            }
        }

        public void SaveToFile(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
            {
                SaveToStream(stream, 0, string.Empty);
            }
        }
    }

    public class TElXMLDOMNodeList : IEnumerable<TElXMLDOMNode>
    {
        private readonly List<TElXMLDOMNode> items;

        internal TElXMLDOMNodeList(IEnumerable<TElXMLDOMNode> nodes)
        {
            items = new List<TElXMLDOMNode>(nodes);
        }

        public int Length { get { return items.Count; } }

        public TElXMLDOMNode get_ItemDefault(int index)
        {
            return items[index];
        }

        public IEnumerator<TElXMLDOMNode> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class TElXMLDOMNamedNodeMap
    {
        private readonly XmlAttributeCollection attributes;

        internal TElXMLDOMNamedNodeMap(XmlAttributeCollection attributes)
        {
            this.attributes = attributes;
        }

        public int Length { get { return attributes == null ? 0 : attributes.Count; } }

        public int Count { get { return Length; } }

        public TElXMLDOMNode get_ItemDefault(int index)
        {
            return TElXMLDOMNode.Wrap(attributes[index]);
        }
    }

    public class TElXMLNodeSet
    {
        private readonly List<TElXMLDOMNode> items;

        internal TElXMLNodeSet(IEnumerable<TElXMLDOMNode> nodes)
        {
            items = new List<TElXMLDOMNode>(nodes);
        }

        public int Count { get { return items.Count; } }

        public TElXMLDOMNode get_NodeDefault(int index)
        {
            return items[index];
        }
    }

    /// <summary>Prefix to namespace pairs for XPath queries.</summary>
    public class TElXMLNamespaceMap
    {
        internal readonly List<KeyValuePair<string, string>> Pairs = new List<KeyValuePair<string, string>>();

        public void AddNamespace(string prefix, string uri)
        {
            Pairs.Add(new KeyValuePair<string, string>(prefix, uri));
        }
    }

    internal static class XmlNodeListExtensions
    {
        public static IEnumerable<TElXMLDOMNode> Cast(this XmlNodeList list)
        {
            foreach (XmlNode node in list)
            {
                yield return TElXMLDOMNode.Wrap(node);
            }
        }
    }
}
