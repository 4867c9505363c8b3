/*
 * Extension methods for LINQ to XML trees. They find first, last, next, previous, parent and child
 * elements by local name, read text while turning nbsp and tab marker elements into characters,
 * and convert elements to and from bytes, Base64, XmlDocument and DataSet. They also edit trees by
 * renaming, removing, unwrapping and merging elements. Most lookups compare only local names, so
 * namespaces are ignored. Many edit methods change the tree they receive and return it for
 * chaining, while the namespace removers and CloneAndRemoveText turn the element into XML text,
 * edit that text and parse it again. The merge methods share TEMP_ELEMENT_NAME: siblings that were
 * merged away are renamed to it during the walk and deleted at the end.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace System.Xml.Linq
{
    public static class XElementExtensions
    {
        #region LOADS
        #region LAST
        /// <summary>
        /// True only when the very last child node is an element with this local name; trailing
        /// whitespace text after that element makes the answer false, because LastNode is not
        /// filtered by node type.
        /// </summary>
        public static bool LastNodeIsElement(this XElement e, string localName)
        {
            if (e.IsNotNull() && e.HasElements)
            {
                XElement last = e.LastNode as XElement;

                if (last.IsNotNull() && last.Name.LocalName == localName)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Gives the last child node only when that node is an element; if the element ends with a
        /// text node, the result is null even though HasElements is true.
        /// </summary>
        public static XElement LastNodeElement(this XElement e)
        {
            if (e.IsNotNull() && e.HasElements)
                return e.LastNode as XElement;

            return null;
        }
        /// <summary>
        /// Unlike LastNodeElement, text and comment nodes are skipped, so
        /// &lt;r&gt;&lt;a/&gt;text&lt;/r&gt; gives &lt;a/&gt;.
        /// </summary>
        public static XElement LastElement(this XElement e)
        {
            if (e.IsNotNull() && e.HasElements)
                return e.Elements().LastOrDefault();

            return null;
        }
        /// <summary>
        /// With sameNames false this is the last child element with the name anywhere among the
        /// children. With sameNames true only the unbroken run of matching elements at the start
        /// counts: for &lt;r&gt;&lt;a/&gt; &lt;a/&gt;&lt;b/&gt;&lt;a/&gt;&lt;/r&gt; the result is
        /// the second &lt;a/&gt;, while sameNames false gives the third.
        /// </summary>
        public static XElement LastElement(this XElement e, string localName, bool sameNames = false)
        {
            if (e.IsNotNull() && e.HasElements)
            {
                if (!sameNames)
                    return e.Elements().Where(x => x.Name.LocalName == localName).LastOrDefault();

                XElement _last = null;

                foreach (XNode node in e.Nodes())
                {
                    if (node is XElement)
                    {
                        XElement _node = node as XElement;
                        if (_node.Name.LocalName == localName)
                            _last = _node;
                        else
                            break;
                    }
                    else if (node is XText)
                    {
                        // Whitespace-only text does not end the run, and comments and other node
                        // types are passed over; text with visible characters stops the walk, just
                        // as an element with another name does.
                        if ((node as XText).Value().Trim().IsNotNullOrEmpty()) break;
                    }
                }

                return _last;
            }
            return null;
        }
        #endregion


        #region FIRST
        /// <summary>
        /// Null when the first child node is text, so &lt;r&gt; &lt;a/&gt;&lt;/r&gt; gives null;
        /// FirstElement skips such nodes.
        /// </summary>
        public static XElement FirstNodeElement(this XElement e)
        {
            if (e.IsNotNull() && e.HasElements)
                return e.FirstNode as XElement;

            return null;
        }
        public static XElement FirstElement(this IEnumerable<XNode> nodes)
        {
            return nodes?.OfType<XElement>().FirstOrDefault();
        }
        /// <summary>
        /// Walks the child nodes in order and returns the first one that is an element, skipping
        /// text, comments and other nodes.
        /// </summary>
        public static XElement FirstElement(this XElement e)
        {
            if (e.IsNotNull() && e.HasElements)
            {
                foreach (XNode node in e.Nodes())
                {
                    if (node is XElement)
                        return node as XElement;
                }
            }
            return null;
        }
        /// <summary>
        /// Comments and whitespace-only text are skipped; an element counts even when it is empty,
        /// which sets this apart from FirstNonEmptyNode.
        /// </summary>
        public static XNode FirstNonWhiteSpaceNode(this XElement e)
        {
            if (e.IsNotNull())
            {
                foreach (XNode node in e.Nodes())
                {
                    if (node is XElement)
                        return node;

                    if (node is XText && (node as XText).Value().IsNotNullOrWhiteSpace())
                        return node;
                }
            }

            return null;
        }
        #endregion


        #region NEXT
        /// <summary>
        /// Finds the nearest following sibling element with the local name, skipping text between
        /// siblings; a null or empty name takes the next sibling element whatever its name.
        /// </summary>
        public static XElement NextElement(this XElement e, string localName)
        {
            if (e.IsNotNull())
            {
                XElement xe = e.ElementsAfterSelf().FirstOrDefault();
                if (localName.IsNullOrEmpty())
                    return xe;

                if (xe.IsNotNull() && xe.Name.LocalName == localName)
                    return xe;

                // Recursion steps one sibling element at a time, so for <a/><x/><y/><b/> starting
                // at a with name "b" it visits x, then y, then returns b.
                return xe.NextElement(localName);
            }

            return null;
        } 
        #endregion


        /// <summary>
        /// Removes each named attribute from the element itself and from every descendant;
        /// attributes are matched by full name with no namespace, because a single string resolves
        /// to the library's instance Attribute(XName). Null or empty names leave the tree
        /// unchanged.
        /// </summary>
        public static XElement RemoveAllAttributes(this XElement element, params string[] removeAttributes)
        {
            if (removeAttributes != null
                && removeAttributes.Length > 0)
            {
                foreach (string attributeName in removeAttributes)
                {
                    var elements = element.DescendantsAndSelf().Where(xe => xe.Attribute(attributeName) != null);
                    if (elements.Count() > 0)
                    {
                        foreach (var xe in elements)
                            xe.RemoveAttribute(attributeName);
                    }
                }
            }

            return element;
        }
        /// <summary>
        /// Same as RemoveAllAttributes except that the element's own attributes are kept and only
        /// descendants are touched.
        /// </summary>
        public static XElement RemoveAllDescendantsAttributes(this XElement element, params string[] removeAttributes)
        {
            if (removeAttributes != null
                && removeAttributes.Length > 0)
            {
                foreach (string attributeName in removeAttributes)
                {
                    var elements = element.Descendants().Where(xe => xe.Attribute(attributeName) != null);
                    if (elements.Count() > 0)
                    {
                        foreach (var xe in elements)
                            xe.RemoveAttribute(attributeName);
                    }
                }
            }

            return element;
        }
        /// <summary>
        /// Builds a copy that is sorted for comparison: the listed attributes are stripped at every
        /// level, then attributes and child elements are ordered by their full name. For example
        /// &lt;a z="1" y="2"&gt;&lt;c/&gt;&lt;b/&gt;&lt;/a&gt; becomes &lt;a y="2"
        /// z="1"&gt;&lt;b/&gt;&lt;c/&gt;&lt;/a&gt;.
        /// </summary>
        public static XElement Normalize(this XElement el, params string[] removeAttributes)
        {
            var workClone = el.Clone();

            // Stripping is done here on the whole subtree, which is why the recursive Normalize
            // calls below pass no attribute names.
            workClone.RemoveAllAttributes(removeAttributes);

            // When child elements exist, only they are kept, so text mixed between them is
            // dropped; a self-closing element stays empty, and a leaf keeps its text through
            // Value.
            if (workClone.HasElements)
                return new XElement(workClone.Name,
                      workClone.Attributes().OrderBy(a => a.Name.ToString()),
                      workClone.Elements().OrderBy(a => a.Name.ToString()).Select(e => e.Normalize()));

            else if (workClone.IsEmpty)
                return new XElement(workClone.Name,
                    workClone.Attributes().OrderBy(a => a.Name.ToString()));

            else return new XElement(workClone.Name,
              workClone.Attributes().OrderBy(a => a.Name.ToString()), workClone.Value);
        } 
        #endregion
        /// <summary>
        /// Starts at the first child node and walks forward over siblings through the recursive
        /// helper below.
        /// </summary>
        public static XNode FirstNonEmptyNode(this XElement e)
        {
            return e.FirstNode.firstNonEmptyNode();
        }
        /// <summary>
        /// Returns the first node, starting at n and moving through its following siblings, that is
        /// text with visible characters or an element whose combined descendant text has visible
        /// characters; comments and elements that are blank or hold only empty children are passed
        /// over. Recursion depth grows with the number of skipped siblings.
        /// </summary>
        private static XNode firstNonEmptyNode(this XNode n)
        {
            if (n != null)
            {
                if (n is XText)
                {
                    XText t = (n as XText);
                    if ((t.Value != null) && (t.Value.Trim() != string.Empty))
                        return n;
                    else
                        return n.NextNode.firstNonEmptyNode();
                }
                else if (n is XElement)
                {
                    if (((n as XElement).Value != null) && ((n as XElement).Value.Trim() != string.Empty))
                        return n;
                    else
                        return n.NextNode.firstNonEmptyNode();
                }
                else
                    return n.NextNode.firstNonEmptyNode();
            }

            return null;
        }

        #region BYTES
        /// <summary>
        /// Decodes the element's trimmed text as Base64; a null element, blank text or text that
        /// fails to decode all give null, because any exception is swallowed.
        /// </summary>
        public static byte[] FromBase64(this XElement e)
        {
            if (e != null)
            {
                try
                {
                    string s = e.Value().Trim();
                    if (!string.IsNullOrEmpty(s))
                        return Convert.FromBase64String(s);
                }
                catch
                {
                }
            }
            return null;
        }

        public static string ToBase64String(this byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }
        /// <summary>
        /// Decodes the bytes as UTF-8; null gives an empty string instead of throwing.
        /// </summary>
        public static string ToText(this byte[] bytes)
        {
            if (bytes.IsNotNull())
                return Encoding.UTF8.GetString(bytes);

            return string.Empty;
        }
        /// <summary>
        /// Returns the bytes as XML text. A StreamReader is tried first, then plain UTF-8 decoding.
        /// A lone space between tags is turned into a non-breaking space so that a later parse does
        /// not drop it as insignificant whitespace.
        /// </summary>
        public static string GetXmlString(this byte[] bytes)
        {
            string xmlString = string.Empty;

            if (bytes != null)
            {
                #region TEST FOR ENCODING
                try
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        using (TextReader tr = new StreamReader(stream))
                        {
                            xmlString = tr.ReadToEnd();
                            xmlString = xmlString.Replace("> </", ">\u00A0</");
                            // The parse serves only as a test; if it throws, the catch below
                            // decodes the bytes again and returns that text even when it is not
                            // valid XML.
                            XElement e = XElement.Parse(xmlString);
                        }
                    }
                }
                catch 
                {
                    try
                    {
                        xmlString = bytes.ToText();
                        xmlString = xmlString.Replace("> </", ">\u00A0</");
                    }
                    catch { } 
                }
                #endregion
            }
            return xmlString;
        }

        /// <summary>
        /// The XML text as an element, with the same handling of a lone space between tags as the
        /// byte overload. Empty text gives null.
        /// </summary>
        public static XElement ToXElement(this string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return null;
            return XElement.Parse(xml.Replace("> </", ">\u00A0</"));
        }

        /// <summary>
        /// Parses bytes into an element, trying the StreamReader decoding first and UTF-8 decoding
        /// with trimming second, and using the same lone-space replacement as GetXmlString. Null
        /// bytes, or a failure on both tries, give null.
        /// </summary>
        public static XElement ToXElement(this byte[] bytes)
        {
            if (bytes != null)
            {
                #region TEST FOR ENCODING
                try
                {
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        using (TextReader tr = new StreamReader(stream))
                        {
                            XElement xe = XElement.Parse(tr.ReadToEnd().Replace("> </", ">\u00A0</"));
                            if (xe != null)
                                return xe;
                        }
                    }
                }
                catch
                {
                    try
                    {
                        XElement xe = XElement.Parse(bytes.ToText().Replace("> </", ">\u00A0</").Trim());
                        if (xe != null)
                            return xe;

                    }
                    catch { } 
                }
                #endregion
            }
            return null;
        }

        /// <summary>
        /// Joins the indented ToString text of every node into one UTF-8 byte array; if the joined
        /// text is empty the result is null.
        /// </summary>
        public static byte[] ToByteArray(this IEnumerable<XNode> e)
        {
            var text = string.Empty;
            foreach (var xe in e)
                text = text + xe.ToString();

            if (!string.IsNullOrEmpty(text))
                return Encoding.UTF8.GetBytes(text);

            return null;
        }
        /// <summary>
        /// Writes the element as UTF-8 with an XML declaration placed in front unless the text
        /// already starts with one. With stanalone true the declaration has standalone="yes" and
        /// the body is written without indentation; otherwise the indented text follows the
        /// declaration on a new line.
        /// </summary>
        public static byte[] ToByteArray(this XElement e, bool stanalone = false)
        {
            if (e != null)
            {
                var text = e.ToString().Trim();
                if (!text.StartsWith("<?xml"))
                {
                    if (stanalone)
                        text = "<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>" + Environment.NewLine + e.ToString(SaveOptions.DisableFormatting).Trim();
                    else
                        text = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + Environment.NewLine + text;
                }

                return Encoding.UTF8.GetBytes(text);
            }
            return null;
        }

        /// <summary>
        /// Unlike the XElement overload, no declaration is added here; the document's ToString text
        /// is encoded as it is.
        /// </summary>
        public static byte[] ToByteArray(this XDocument e)
        {
            return Encoding.UTF8.GetBytes(e.ToString());
        }
        /// <summary>
        /// Loads the element into a new DataSet through XmlReadMode.Auto, so the DataSet's own
        /// inference decides the tables; a null element gives null, and ReadXml errors are not
        /// caught.
        /// </summary>
        public static DataSet ToDataSet(this XElement e)
        {
            if (e != null)
            {
                var text = e.ToString();

                if (!string.IsNullOrEmpty(text))
                {
                    DataSet dataSet = new DataSet();
                    byte[] bytes = Encoding.UTF8.GetBytes(text);
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        memoryStream.Write(bytes, 0, bytes.Length);
                        // Writing leaves the stream position at its end; without rewinding,
                        // ReadXml would start reading at the end of the data.
                        memoryStream.Seek(0, SeekOrigin.Begin);
                        dataSet.ReadXml(memoryStream, XmlReadMode.Auto);
                    }
                    return dataSet;
                }
            }
            return null;
        }
        #endregion


        #region RENAMES
        /// <summary>
        /// Renames every element, the root included, whose local name is oldName, keeping each
        /// element's own namespace; the matches are collected into an array first, so renaming
        /// cannot disturb the lazy filter while it runs.
        /// </summary>
        public static XElement RenameElements(this XElement e, string oldName, string newName)
        {
            var xes = e.DescendantsAndSelf()
                .Where(xe => xe.Name.LocalName == oldName)
                .ToArray();

            for (int i = 0; i < xes.Length; i++)
                xes[i].Name = XName.Get(newName, xes[i].Name.NamespaceName);

            return e;
        }
        /// <summary>
        /// Changes only the local name; the namespace stays the same, so a prefixed element keeps
        /// its prefix mapping.
        /// </summary>
        public static XElement Rename(this XElement e, string newName)
        {
            e.Name = XName.Get(newName, e.Name.NamespaceName);
            return e;
        }
        /// <summary>
        /// On the element and each descendant, the attribute oldName (no namespace) is copied to a
        /// new attribute newName and the old one is removed. Add throws if an attribute named
        /// newName already exists on the same element, and the order of attributes changes because
        /// the new one is appended.
        /// </summary>
        public static XElement RenameAttributes(this XElement e, string oldName, string newName)
        {
            var xes = e.DescendantsAndSelf()
                .Where(xe => xe.Attribute(oldName) != null)
                .ToArray();

            for (int i = 0; i < xes.Length; i++)
            {
                xes[i].Add(new XAttribute(newName, xes[i].Attribute(oldName).Value));
                xes[i].Attribute(oldName).Remove();
            }
            return e;
        }

        /// <summary>
        /// Every attribute named attributeName (no namespace) whose value exactly equals oldValue
        /// gets newValue, in this element and all descendants; the comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public static XElement RenameAttributesValues(this XElement e, string attributeName, string oldValue, string newValue)
        {
            var xes = e.DescendantsAndSelf()
                .Where(xe => xe.Attribute(attributeName) != null && xe.Attribute(attributeName).Value == oldValue)
                .Select(xe => xe.Attribute(attributeName))
                .ToArray();

            foreach (var xe in xes)
                xe.Value = newValue;

            return e;
        }

        #endregion

        #region NAMESPACES

        /// <summary>
        /// Removes a default namespace declaration xmlns="ns" from the element's text and parses
        /// the text again, so elements that were in that namespace come back with no namespace. If
        /// nothing matches or parsing fails, the original element is returned.
        /// </summary>
        public static XElement RemoveNamespace(this XElement element, string ns)
        {
            try
            {
                var text = element.ToString();

                // ns is placed into the pattern unescaped, so it is read as regular-expression
                // syntax; prefixed declarations such as xmlns:p="..." do not match, because the
                // pattern needs "=" right after xmlns.
                var pattern = string.Format(@"\b(xmlns=""{0}"")", ns);

                // The test is case-sensitive, while the replacement below ignores case, so a match
                // found here also removes declarations that differ only in letter case.
                if (Regex.IsMatch(text, pattern))
                {
                    text = Regex.Replace(text, pattern, string.Empty, RegexOptions.IgnoreCase);
                    return XElement.Parse(text);
                }
            }
            catch { }
            return element;
        }

        /// <summary>
        /// Strips namespace declarations whose value starts with http:, urn: or uuid:, and the
        /// prefixes they bind, and returns the element parsed from the edited text. For example
        /// &lt;p:a xmlns:p="urn:x"&gt;&lt;p:b/&gt;&lt;/p:a&gt; becomes &lt;a
        /// &gt;&lt;b/&gt;&lt;/a&gt;. Any exception leaves the element as it came in.
        /// </summary>
        public static XElement RemoveNamespaces(this XElement element)
        {
            try
            {
                var text = element.ToString();

                #region CHECK FOR NEAMESPACE

                if (text.IsNotNullOrEmpty())
                {
                    List<string> namespaces = new List<string>();

                    // The group "prefix" is empty for a default xmlns="..." declaration; the value
                    // must use only letters, digits and . / : -, so a declaration with other
                    // characters in its value is left in place.
                    string pattern = @"xmlns(:)?(?<prefix>[0-9a-zA-Z]+)?=\""(?<adres>(http|urn|uuid):(//)?[0-9a-zA-Z\./:-]+)\""";

                    Regex rx = new Regex(pattern);

                    // Find matches.
                    MatchCollection matches = rx.Matches(text);

                    if (matches.Count > 0)
                    {
                        foreach (Match match in matches)
                        {
                            // Only declarations that have a prefix are collected, each prefix
                            // once, because only those leave "p:" markers in names that must be
                            // removed below.
                            if (match.Success
                                && match.Groups.Count > 0
                                && match.Groups["prefix"].IsNotNull()
                                && match.Groups["prefix"].Success
                                && match.Groups["prefix"].Value.IsNotNullOrEmpty()
                                && !namespaces.Exists(x => x == match.Groups["prefix"].Value))
                            {
                                namespaces.Add(match.Groups["prefix"].Value);
                            }
                        }
                    }

                    // Every declaration that matches the pattern is removed, prefixed or not, but
                    // the whitespace in front of it stays.
                    text = text.RemoveMatch(pattern);

                    foreach (string ns in namespaces)
                    {
                        // The prefix must follow whitespace, '<' or '/', so "<p:", "</p:" and "
                        // p:attr" are matched, while text content such as "x p:y" after a space is
                        // also changed; replacePrefix keeps the leading character.
                        var replacePattern = @"[\s</](" + ns + ":)";
                        text = Regex.Replace(text, replacePattern, replacePrefix);
                    }

                    element = XElement.Parse(text);
                }
                #endregion
            }
            catch { }

            return element;
        }
        /// <summary>
        /// Puts back the character the match consumed before the prefix: '&lt;' or '/' is kept as
        /// it is, and any whitespace character, a newline included, becomes a single space.
        /// </summary>
        private static string replacePrefix(Match m)
        {
            if (m.Value.StartsWith("<")) return "<";
            if (m.Value.StartsWith("/")) return "/";
            return " ";
        }

        /// <summary>
        /// Applies each non-empty pattern in turn, each working on the result of the one before,
        /// and removes what matches; empty text or no patterns return the text unchanged.
        /// </summary>
        private static string RemoveMatch(this string text, params string[] patterns)
        {
            if (text.IsNotNullOrEmpty() && patterns.IsNotNull() && patterns.Length > 0)
                foreach (string pattern in patterns)
                    if (pattern.IsNotNullOrEmpty())
                        text = Regex.Replace(text, pattern, string.Empty);

            return text;
        }
        #endregion

        #region REMOVES
        /// <summary>
        /// Removes descendants (not the element itself) with this local name that have no child
        /// elements and whose text, read through the Value extension, is blank.
        /// </summary>
        public static void RemoveEmptyElements(this XElement e, string localName)
        {
            var xes = e.Descendants().Where(xe => xe.Name.LocalName == localName && !xe.HasElements && xe.Value().Trim() == string.Empty);
            if (xes.Count() > 0)
                xes.Remove();
        }

        /// <summary>
        /// Unlike RemoveEmptyElements, child elements are not checked, so a matching element whose
        /// whole subtree holds only blank text is removed together with its children.
        /// </summary>
        public static void RemoveEmptyElementsAndChildren(this XElement e, params string[] localNames)
        {
            var xes = e.Descendants()
                .Where(x => x.Name.LocalName.ContainsInTable(true, localNames)
                    && x.Value().Trim().IsNullOrEmpty());

            if (xes.Count() > 0)
                xes.Remove();
        }

        /// <summary>
        /// Only direct children are removed, and they must be in the same namespace as e; a child
        /// with the local name in another namespace is kept.
        /// </summary>
        public static XElement RemoveElements(this XElement e, string elementLocalName)
        {
            if (e.IsNotNull() && e.HasElements)
            {
                e.Elements(XName.Get(elementLocalName, e.Name.NamespaceName)).Remove();
            }
            return e;
        }

        /// <summary>
        /// Removes every direct child element whose local name is not in localNames; descendants
        /// further down are not checked on their own.
        /// </summary>
        public static XElement RemoveWithout(this XElement e, params string[] localNames)
        {
            e.Elements()
                .Where(x => !x.Name.LocalName.ContainsInTable(true, localNames)).Remove();

            return e;
        }

        public static XElement RemoveElements(this XElement e, bool replaceWithSpaces, params string[] localNames)
        {
            if (e != null)
            {
                if (localNames != null && localNames.Length > 0)
                {
                    foreach (string name in localNames)
                    {
                        if (replaceWithSpaces)
                        {
                            // Matches are copied to an array because ReplaceWith changes the child
                            // list that the lazy query would otherwise still be walking.
                            var elements = e.Elements()
                                .Where(x => x.Name.LocalName == name)
                                .ToArray();

                            foreach (var x in elements)
                                x.ReplaceWith(new XText("\u00A0".ToString()));
                        }
                        else
                            e.Elements()
                                .Where(x => x.Name.LocalName == name)
                                .Remove();
                    }
                }
            }

            return e;
        }

        

        /// <summary>
        /// Replaces every descendant whose local name is listed with replaceWith; the same node
        /// object is passed to each ReplaceWith call, and matches are collected first so the
        /// replacements do not disturb the query.
        /// </summary>
        public static XElement ReplaceElements(this XElement e, XNode replaceWith, params string[] localNames)
        {
            var elements = e.Descendants()
                .Where(x => x.Name.LocalName.ContainsInTable(true, localNames))
                .ToArray();

            if (elements.IsNotNull() && elements.Length > 0)
            {
                for (var i = 0; i < elements.Length; i++)
                {
                    var xe = elements[i];
                    if (xe.IsNotNull())
                        xe.ReplaceWith(replaceWith);
                }
            }
            return e;
        }
        #endregion

        #region TO XMLDOC      
        /// <summary>
        /// Turns the element into a DOM element by loading its text into a new XmlDocument; changes
        /// to the result do not reach the XElement.
        /// </summary>
        public static XmlElement ToXmlElement(this XElement e)
        {
            return e.ToXmlDocument().DocumentElement;
        }

        public static XmlDocument ToXmlDocument(this XElement e)
        {
            var xdoc = new XmlDocument();
            xdoc.LoadXml(e.ToString());
            return xdoc;
        }
        #endregion

        #region ATTRIBUTE
        /// <summary>
        /// Names are tried in the order given, and for each one the attributes are scanned by local
        /// name, ignoring namespace; with ("id","ID") an "id" attribute wins over "ID". A call with
        /// a single string resolves to the library's instance Attribute(XName) instead, because
        /// instance methods are preferred over extensions.
        /// </summary>
        public static XAttribute Attribute(this XElement e, params string[] names)
        {
            if (e != null)
            {
                foreach (string name in names)
                    foreach (XAttribute attribute in e.Attributes())
                        if (attribute.Name.LocalName == name)
                            return attribute;
            }
            return null;
        }

        /// <summary>
        /// Not an extension method; adds the attribute or overwrites its value through
        /// value.ToString(), so a null value is only accepted when the attribute is new.
        /// </summary>
        public static void AddAttribute(XElement element, string name, object value)
        {
            if (element.Attribute(name) == null)
                element.Add(new XAttribute(name, value));
            else element.Attribute(name).Value = value.ToString();
        }
        #endregion

        #region GET

        #region TEMPLATES

        /// <summary>
        /// The first element with the local name, or null; GetAll returns every match lazily.
        /// </summary>
        public static XElement GetBy(this IEnumerable<XElement> elements, string localName)
        {
            return elements.Where(e => e.Name.LocalName == localName).FirstOrDefault();
        }
        public static IEnumerable<XElement> GetAll(this IEnumerable<XElement> elements, string localName)
        {
            return elements.Where(e => e.Name.LocalName == localName);
        }

        #endregion

        #region PARENTS
        /// <summary>
        /// Checks only the element and its direct parent; for each name in turn the element comes
        /// before the parent, so ("a","b") on &lt;a&gt; inside &lt;b&gt; returns the element
        /// itself. Nothing higher up is searched.
        /// </summary>
        public static XElement GetFirstParent(this XElement element, params string[] localNames)
        {
            if (element != null && localNames != null)
            {
                foreach (var localName in localNames)
                {
                    if (element.Name.LocalName == localName)
                        return element;

                    if (element.Parent != null && element.Parent.Name.LocalName == localName)
                        return element.Parent;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks backwards through the document for the nearest earlier element with the local
        /// name. At each step it takes the previous sibling element, or, when there is none, the
        /// last child of the parent's previous sibling element, and then recurses from there.
        /// </summary>
        public static XElement GetPreviousNearestElement(this XElement element, string localName)
        {
            if (element.IsNotNull())
            {
                var previous = element.ElementPrevious();

                // Only one level is climbed here, so a search that runs past the start of a
                // grandparent stops and returns null.
                if (previous.IsNull() && element.Parent.IsNotNull() && element.Parent.ElementPrevious().IsNotNull() && element.Parent.ElementPrevious().Elements().Count() > 0)
                    previous = element.Parent.ElementPrevious().Elements().Last();

                if (previous.IsNotNull())
                {
                    if (previous.Name.LocalName == localName)
                        return previous;

                    return previous.GetPreviousNearestElement(localName);
                }
            }

            return null;
        }
        /// <summary>
        /// Searches the children of the parent (the element's siblings and the element itself),
        /// then of the grandparent, and so on up to the root; the first match at the lowest level
        /// wins.
        /// </summary>
        public static XElement GetNearestElement(this XElement element, string localName)
        {
            if (element.IsNotNull() && element.Parent.IsNotNull())
            {
                var nearest = element.Parent.GetChildElement(localName);

                if (nearest.IsNotNull())
                    return nearest;

                return element.Parent.GetNearestElement(localName);
            }

            return null;
        }
        /// <summary>
        /// Follows Parent links up to the topmost element; a detached element is its own root, and
        /// a null element gives null.
        /// </summary>
        public static XElement GetRoot(this XElement e)
        {
            if (e.IsNotNull())
            {
                if (e.Parent.IsNull())
                    return e;

                return e.Parent.GetRoot();
            }
            return null;
        }


        /// <summary>
        /// Every name is compared against the element and its direct parent before the search
        /// moves up the tree.
        /// </summary>
        public static XElement GetParent(this XElement element, params string[] localNames)
        {
            // When neither the element nor its parent matches any name, the search repeats from
            // the parent, which checks the grandparent next; the root with no match gives null.
            if (element != null && localNames != null)
            {
                foreach (var localName in localNames)
                {
                    if (element.Name.LocalName == localName)
                        return element;

                    if (element.Parent != null)
                    {
                        if (element.Parent.Name.LocalName == localName)
                            return element.Parent;
                    }
                }

                if (element.Parent != null)
                    return element.Parent.GetParent(localNames);
            }
            return null;
        }
        #endregion

        #region VALUES
        public static string Value(this XComment e)
        {
            return e.Value(string.Empty);
        }
        /// <summary>
        /// An empty or missing comment text gives defaultValue, while a null comment gives an empty
        /// string, not the default.
        /// </summary>
        public static string Value(this XComment e, string defaultValue)
        {
            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.Value))
                    return e.Value;

                return defaultValue;
            }
            return string.Empty;
        }

        public static string Value(this XText e)
        {
            return e.Value(string.Empty);
        }
        /// <summary>
        /// Same rules as the XComment overload: null node gives empty string, empty text gives
        /// defaultValue.
        /// </summary>
        public static string Value(this XText e, string defaultValue)
        {
            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.Value))
                    return e.Value;

                return defaultValue;
            }
            return string.Empty;
        }

        /// <summary>
        /// A null element gives an empty string, and the text is read through the overload below,
        /// which handles nbsp and tab markers.
        /// </summary>
        public static string Value(this XElement e)
        {
            if (e == null)
                return string.Empty;

            return e.Value(string.Empty);
        }
        /// <summary>
        /// Adds the attribute or replaces its value; the lookup uses the instance Attribute(XName),
        /// so the name matches only an attribute with no namespace.
        /// </summary>
        public static void SetAttributeValue(this XElement e, string attributeName, string attributeValue)
        {
            if (e.IsNotNull())
            {
                if (e.Attribute(attributeName).IsNull())
                    e.Add(new XAttribute(attributeName, attributeValue));
                else
                    e.Attribute(attributeName).Value = attributeValue;
            }
        }
        public static string Value(this XElement e, string defaultValue)
        {
            if (e != null)
            {
                // The check uses plain text, so an element holding only markers, such as
                // <p><nbsp/></p>, has empty Value and returns defaultValue.
                if (!string.IsNullOrEmpty(e.Value))
                {
                    if (e.Descendants().Where(x => x.Name.LocalName == "nbsp" || x.Name.LocalName == "tab").Count() > 0)
                    {
                        var text = string.Empty;
                        // Only direct children are walked: text and CDATA are appended, comments
                        // are skipped, child elements that have their own children recurse through
                        // Value() so markers nested deeper are expanded, and leaf elements add
                        // their plain text.
                        foreach (var node in e.Nodes())
                        {
                            if (node is XText)
                                text += (node as XText).Value;
                            else if (node is XElement)
                            {
                                var element = (node as XElement);
                                if (element.Name.LocalName == "nbsp")
                                    text += "\u00A0";
                                else if (element.Name.LocalName == "tab")
                                    text += "\t";
                                else if (element.HasElements)
                                    text += element.Value();
                                else
                                    text += element.Value;
                            }
                        }
                        return text;
                    }
                    return e.Value;
                }

                return defaultValue;
            }
            // For a null element a non-null default is returned, otherwise an empty string.
            if (defaultValue != null)
                return defaultValue;

            return string.Empty;
        }

        /// <summary>
        /// Dispatches on NodeType to the comment, element or text overloads; CDATA nodes report
        /// their own node type, so they fall through and give defaultValue, as does a null node.
        /// </summary>
        public static string Value(this XNode node, string defaultValue = "")
        {
            if (node.IsNotNull())
            {
                if (node.NodeType == System.Xml.XmlNodeType.Comment)
                    return (node as XComment).Value(defaultValue);
                if (node.NodeType == System.Xml.XmlNodeType.Element)
                    return (node as XElement).Value(defaultValue);
                if (node.NodeType == System.Xml.XmlNodeType.Text)
                    return (node as XText).Value(defaultValue);
            }

            return defaultValue;
        }

        /// <summary>
        /// The given strings are removed from the XML text, and the returned element is detached,
        /// being reparsed.
        /// </summary>
        public static XElement CloneAndRemoveText(this XElement x, params string[] stringToRemove)
        {
            // Text removal is done on the serialized XML, so a removed string that breaks the
            // markup makes the parse throw.
            if (x != null)
            {
                var xmlClean = x.ToString();
                if (stringToRemove != null)
                    xmlClean = xmlClean.Remove(stringToRemove);

                return XElement.Parse(xmlClean.Trim());
            }
            return null;
        }
        #endregion

        #region RETURN CHILDS
        /// <summary>
        /// First direct child named name1 by local name, otherwise the first named name2; a null
        /// element throws inside the try and gives null.
        /// </summary>
        public static XElement Element(this XElement element, string name1, string name2)
        {
            try
            {
                var node = element.Elements()
                    .Where(xe => xe.Name.LocalName == name1).FirstOrDefault();
                if (node != null)
                    return node;

                else return element.Elements()
                    .Where(xe => xe.Name.LocalName == name2).FirstOrDefault();
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Searches direct children only; GetAnyElement below searches the element itself and all
        /// descendants in document order.
        /// </summary>
        public static XElement GetChildElement(this XElement element, params string[] names)
        {
            if (element.IsNotNull())
                return element.GetElement(false, names);

            return null;
        }
        public static XElement GetAnyElement(this XElement element, params string[] names)
        {
            if (element.IsNotNull())
                return element.GetElement(true, names);

            return null;
        }
        /// <summary>
        /// Compares the "id" attribute with the given id after lowercasing and trimming both, so "
        /// ABC" matches "abc"; the first match in document order, the element itself included, is
        /// returned.
        /// </summary>
        public static XElement GetElementById(this XElement element, string id)
        {
            if (element.IsNotNull())
                return element.DescendantsAndSelf().Where(x => x.Attribute("id").IsNotNull() && x.Attribute("id").Value().ToLower().Trim() == id.ToLower().Trim()).FirstOrDefault();

            return null;
        }
        /// <summary>
        /// Returns the first matching element in document order; the query is run once for Count
        /// and again for First.
        /// </summary>
        public static XElement GetElement(this XElement element, bool descendants, params string[] names)
        {
            if (element.IsNotNull())
            {
                var children = (descendants ? element.DescendantsAndSelf() : element.Elements()).Where(xe => xe.Name.LocalName.ContainsInTable(true, names));
                if (children.Count() > 0)
                    return children.First();
            }
            return null;
        }
        /// <summary>
        /// With ignoreUppercase the local names are compared after lowercasing both sides and only
        /// the single name is used; otherwise the call is passed on to the names overload.
        /// </summary>
        public static XElement GetElement(this XElement element, bool descendants, string name, bool ignoreUppercase)
        {
            if (ignoreUppercase)
            {
                var children = (descendants ? element.DescendantsAndSelf() : element.Elements()).Where(xe => xe.Name.LocalName.ToLower() == name.ToLower());
                if (children.Count() > 0)
                    return children.First();
                else return null;
            }

            return element.GetElement(descendants, new string[] { name });
        }
        #endregion

        #region XML NAMESPACES
        /// <summary>
        /// Removes each listed default xmlns="..." declaration from the element's text and parses
        /// the result; even when nothing matches, a newly parsed element is returned. A null
        /// document, or any failure such as a null namespaces array, gives the original document.
        /// </summary>
        public static XElement GetXmlWithoutNamespace(this XElement document, params string[] namespaces)
        {
            try
            {
                if (document != null)
                {
                    var xml = document.ToString();

                    foreach (var ns in namespaces)
                    {
                        string pattern = String.Format(@"\b(xmlns=""{0}"")", ns);
                        if (Regex.IsMatch(xml, pattern))
                        {
                            xml = Regex.Replace(xml, pattern, string.Empty, RegexOptions.IgnoreCase);
                        }
                    }
                    return XElement.Parse(xml);
                }
            }
            catch { }

            return document;
        }
        #endregion

        #region FIX
        /// <summary>
        /// Cleans escaped text line by line: lines are split on CR and LF, empty pieces are
        /// dropped, escaped quotes and nbsp forms become plain characters, and each line is trimmed
        /// and followed by one space. For example "a&amp;amp;nbsp;b\r\nc" gives "a b c ".
        /// </summary>
        public static string FixNbsp(this string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                var sb = new StringBuilder();

                // Lines of only spaces are not empty entries, so they survive the split and add a
                // single space to the output.
                var sublines = s.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (sublines != null)
                {
                    for (var i = 0; i < sublines.Length; i++)
                    {
                        string substring = sublines[i];

                        #region NEW LINE




                        // Order matters: the longer, more deeply escaped nbsp forms are replaced
                        // before the shorter ones, because a shorter pattern would otherwise leave
                        // fragments behind. Any remaining "&amp;" and "amp;" are then removed
                        // outright, not turned into "&".
                        substring = substring.Normalize()
                            .Remove("\r\n")
                            .Remove("\n")
                            .Replace("&quot;", "\"")
                            .Replace("quot;", "\"")
                            .Replace("&amp;gt;", "&gt;")
                            .Replace("&amp;lt;", "&lt;")
                            .Replace("&amp;amp;amp;nbsp;", " ")
                            .Replace("&amp;amp;nbsp;", " ")
                            .Replace("&amp;nbsp;", " ")
                            .Replace("&nbsp;", " ")
                            .Replace("nbsp;", " ")
                            .Remove("&amp;")
                            .Remove("amp;");


                        sb.Append(substring.Trim() + " ");

                        #endregion
                    }
                }
                // The result ends with a space whenever at least one line was processed; null or
                // empty input gives an empty string.
                return sb.ToString();
            }
            return string.Empty;
        }
        #endregion


        #region HAS
        /// <summary>
        /// True when a direct child text node (CDATA included) has visible characters; text inside
        /// child elements is not counted.
        /// </summary>
        public static bool HasTexts(this XElement element)
        {
            var result = element.Nodes()
                    .Where(xe =>
                        xe is XText
                        && (xe as XText).Value != null
                        && (xe as XText).Value.Trim() != string.Empty
                        ).Count();

            return result > 0;
        }
        /// <summary>
        /// Without the flag the search covers the element itself and all descendants.
        /// </summary>
        public static bool HasElement(this XElement element, params string[] names)
        {
            return element.HasElement(true, names);
        }
        public static bool HasElement(this XElement element, bool descendants, params string[] names)
        {
            if (descendants)
                return element
                    .DescendantsAndSelf()
                    .Where(x => x.Name.LocalName.ContainsInTable(true, names)).Count() > 0;

            return element
                .Elements()
                .Where(x => x.Name.LocalName.ContainsInTable(true, names)).Count() > 0;
        }


        /// <summary>
        /// Compares by reference, not by content, and with descendants true the element itself
        /// counts, so element.HasElement(true, element) is true.
        /// </summary>
        public static bool HasElement(this XElement element, bool descendants, XElement e)
        {
            if (descendants)
                return element
                    .DescendantsAndSelf()
                    .Where(xe => xe == e).Count() > 0;

            return element
                .Elements()
                .Where(xe => xe == e).Count() > 0;
        }
        #endregion

        #region GET-ALL
        /// <summary>
        /// Direct children with the local name whose attribute, matched by full name with no
        /// namespace, equals value exactly.
        /// </summary>
        public static IEnumerable<XElement> GetElements(this XElement element, string elementName, string attributeName, string value)
        {
            return element.Elements().Where(xe =>
                    xe.Name.LocalName == elementName
                    && xe.Attribute(attributeName) != null
                    && xe.Attribute(attributeName).Value == value
                    );
        }

        /// <summary>
        /// Returns null for a null element, while the other overloads throw in that case.
        /// </summary>
        public static IEnumerable<XElement> GetElements(this XElement element, string name)
        {
            if (element != null)
                return element.Elements().Where(x => x.Name.LocalName == name);

            return null;
        }

        /// <summary>
        /// Direct children of any name whose attribute equals value; the local name is not checked.
        /// </summary>
        public static IEnumerable<XElement> GetElements(this XElement element, string name, string value)
        {
            return element.Elements().Where(xe =>
                    xe.Attribute(name) != null
                    && xe.Attribute(name).Value == value
                    );
        }
        #endregion

        #region GET-BETWEEN
        /// <summary>
        /// Collects the elements lying in document order from element up to the element that is or
        /// contains endElement, across levels. Siblings after element come first, then siblings
        /// after element's parent, then, through a shared ancestor, the children of the ancestor
        /// that follow the branch holding element. The element that contains endElement is
        /// included, and addFirst decides whether element itself is.
        /// </summary>
        public static XElement[] GetElementsBetween(this XElement element, XElement endElement, bool addFirst)
        {
            var list = new List<XElement>();
            bool foundEnd = false;

            if (addFirst)
                list.Add(element);

            // The sibling walk stops at the first node that is not an element, because NextNode as
            // XElement gives null for text, so whitespace between siblings ends this stage.
            if (element.NextNode != null && element.NextNode is XElement)
            {
                for (XElement x = element.NextNode as XElement; x != null && !foundEnd; x = x.NextNode as XElement)
                {
                    list.Add(x);

                    if (x == endElement || x.HasElement(true, endElement))
                    {
                        foundEnd = true;
                        break;
                    }
                }
            }
            // Runs only when the two elements have different parents; a single level up is tried
            // here, and deeper cases are left to the shared-ancestor stage.
            if (element.Parent != null
                && element.Parent != endElement.Parent
                && !foundEnd)
            {
                for (XElement x = element.Parent.NextNode as XElement; x != null && !foundEnd; x = x.NextNode as XElement)
                {
                    list.Add(x);

                    if (x == endElement || x.HasElement(true, endElement))
                    {
                        foundEnd = true;
                        break;
                    }
                }
            }

            if (!foundEnd)
            {
                // First the ancestor shared with endElement's own level is tried; when endElement
                // lies deeper than element's branch allows, its parent is tried instead.
                var parent = element.getCommonParent(endElement);

                if (parent == null && endElement.Parent != null)
                    parent = element.getCommonParent(endElement.Parent);

                if (parent != null)
                {
                    parent.FlattenTree();
                    bool hasFirst = false;
                    // hasFirst becomes true at the child that directly holds element; every later
                    // child is added until one contains endElement.
                    foreach (var child in parent.Elements())
                    {
                        var hasFirstDescendant = child.HasElement(true, element);
                        if (child.HasElement(false, element))
                            hasFirst = true;
                        else
                        {
                            // A child holding element deeper down is entered: its children after
                            // the one containing element are added, and the outer loop then moves
                            // on with hasFirst set.
                            if (!hasFirst & hasFirstDescendant == true)
                            {
                                var isAfter = false;
                                foreach (var x in child.Elements())
                                {
                                    if (x.HasElement(true, element))
                                    {
                                        isAfter = true;
                                        hasFirst = true;
                                    }
                                    else
                                    {
                                        // The siblings after element's parent are listed already.
                                        if (isAfter && !list.Contains(x))
                                        {
                                            list.Add(x);
                                            if (x.HasElement(true, endElement))
                                            {
                                                foundEnd = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                if (foundEnd)
                                    break;
                                continue;
                            }

                            if (hasFirst)
                            {
                                list.Add(child);

                                if (child.HasElement(true, endElement))
                                {
                                    foundEnd = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Climbs only element's ancestors and keeps element2 fixed, returning the first shared
        /// parent met. For element at r/b/c and element2 at r/d, b's parent r equals d's parent and
        /// r is returned; if element2 sits deeper than element's branch, the result is null.
        /// </summary>
        private static XElement getCommonParent(this XElement element, XElement element2)
        {
            if (element != null
                && element2 != null
                && element.Parent != null
                && element2.Parent != null)
            {
                if (element.Parent == element2.Parent)
                    return element.Parent;
                else
                    return element.Parent.getCommonParent(element2);
            }
            return null;
        }
        #endregion
        #endregion

        /// <summary>
        /// Enumerates the element and all descendant elements in depth-first pre-order; the
        /// sequence is lazy and walks nothing until it is enumerated.
        /// </summary>
        public static IEnumerable<XElement> FlattenTree(this XElement e)
        {

            return FlattenTree<XElement>(e, x => x.Elements());
        }

        /// <summary>
        /// A stack stands in for recursion, so deep trees do not grow the call stack; children are
        /// pushed in reverse so they pop in their original order. For r with children a and b,
        /// where a has child c, the order is r, a, c, b.
        /// </summary>
        public static IEnumerable<T> FlattenTree<T>(
            this T root, Func<T, IEnumerable<T>> getChildren)
        {
            Stack<T> state = new Stack<T>(); state.Push(root);

            while (state.Count != 0)
            {
                T top = state.Pop(); yield return top;
                // A null child sequence counts as no children.
                foreach (T child in (getChildren(top) ?? Enumerable.Empty<T>()).Reverse())
                { state.Push(child); }
            }
        }


        /// <summary>
        /// The nearest earlier sibling that is an element, skipping text and comments through
        /// recursion; null when no such sibling exists.
        /// </summary>
        public static XElement ElementPrevious(this XNode e)
        {
            if (e.PreviousNode.IsNotNull())
            {
                if (e.PreviousNode is XElement)
                    return e.PreviousNode as XElement;

                return e.PreviousNode.ElementPrevious();
            }

            return null;
        }

        #region Remove Element but leave Content Inside
        /// <summary>
        /// Applies the single-name overload for each name in the order given, feeding each result
        /// into the next call.
        /// </summary>
        public static XElement RemoveElementButLeaveContent(this XElement xml, params string[] elementsToReplace)
        {
            for (int i = 0; i < elementsToReplace.Length; i++)
            {
                var elementNameToReplace = elementsToReplace[i];

                xml = xml.RemoveElementButLeaveContent(elementNameToReplace);
            }

            return xml;
        }
        /// <summary>
        /// Unwraps every descendant with the name, putting its child nodes in its place. The
        /// changes are made in place on xml, which is also the value returned.
        /// </summary>
        public static XElement RemoveElementButLeaveContent(this XElement xml, string elementNameToReplace)
        {
            if (xml.IsNotNull())
            {
                XElement workClone = xml;


                var linkElements = workClone.Descendants().Where(aa => aa.Name.LocalName == elementNameToReplace).ToArray();

                // The matches are in document order, so going from the end handles later and
                // nested matches before their outer elements, and each unwrapped inner element
                // already sits in its final position.
                for (int i = linkElements.Length - 1; i >= 0; i--)
                {
                    // Content that starts with a space or non-breaking space gets special
                    // handling. For <p><b>x</b><i> y</i></p> with "i", the previous sibling b has
                    // text, so its text becomes "x y" and i is removed, losing any markup inside
                    // i. If neither the previous element nor the parent has direct text, the
                    // element is left as it is.
                    if (linkElements[i].Value.StartsWith(" ") || linkElements[i].Value.StartsWith("\u00A0") || linkElements[i].Value == " " || linkElements[i].Value == "\u00A0")
                    {
                        if (linkElements[i].ElementPrevious() != null && linkElements[i].ElementPrevious().HasTexts())
                        {
                            linkElements[i].ElementPrevious().Add(linkElements[i].Value);
                            linkElements[i].Remove();
                        }
                        else if (linkElements[i].Parent.HasTexts())
                        {
                            linkElements[i].ReplaceWith(linkElements[i].Nodes());
                        }

                    }
                    else
                    {
                        linkElements[i].ReplaceWith(linkElements[i].Nodes());
                    }
                }

                return workClone;
            }
            return xml;
        }
        #endregion


        /// <summary>
        /// Unwraps descendants with this name (in xml's namespace) into their parents and copies
        /// their attributes to the parent where the parent lacks them, so &lt;p&gt;&lt;span
        /// class="a"&gt;t&lt;/span&gt;&lt;/p&gt; becomes &lt;p class="a"&gt;t&lt;/p&gt;; attributes
        /// the parent already has keep their value.
        /// </summary>
        public static XElement MoveElementContentToParent(this XElement xml, string elementName)
        {
            if (xml.IsNotNull())
            {
                var elements = xml.Descendants(XName.Get(elementName, xml.Name.NamespaceName)).ToArray();

                if (elements.IsNotNull() && elements.Length > 0)
                {
                    // Going from the last match backwards handles later and nested matches before
                    // their ancestors, so an outer match unwraps content that is already flat.
                    for (int i = (elements.Length - 1); i >= 0; i--) // de la el cel mai adanc
                    {
                        var el = elements[i];
                        var parent = el.Parent;
                        // Matches whose text is empty or whitespace, and matches with no parent,
                        // are left in place with their attributes.
                        if (parent.IsNotNull() && !el.Value.IsNullOrWhiteSpace())
                        {
                            foreach (var a in el.Attributes())
                            {
                                if (parent.Attribute(a.Name).IsNull())
                                    parent.Add(new XAttribute(a.Name, a.Value));
                            }

                            if (el.FirstNode.IsNotNull())
                                el.ReplaceWith(el.Nodes());
                            else
                                el.Remove();
                        }
                    }
                }
            }

            return xml;
        }

        /// <summary>
        /// Merges runs of sibling elements with the same name into the first of each run, at every
        /// depth, so &lt;p&gt;&lt;b&gt;a&lt;/b&gt;&lt;b&gt;b&lt;/b&gt;&lt;/p&gt; becomes
        /// &lt;p&gt;&lt;b&gt;ab&lt;/b&gt;&lt;/p&gt;. sameAttributes requires the same attribute
        /// values except for skipAttributes, and skipIfElementEndsWithWhiteSpace stops a run at an
        /// element whose text ends in whitespace. The tree is changed in place and returned.
        /// </summary>
        public static XElement MergeSameSuccessiveElements(this XElement xml, string elementNameToMerge,
            bool sameAttributes = false, bool skipIfElementEndsWithWhiteSpace = false, params string[] skipAttributes)
        {
            if (xml.IsNotNull())
            {
                var root = xml;

                // Merged siblings are only renamed during the walk, not removed, so the child list
                // being enumerated keeps its shape.
                foreach (var x in root.Nodes())
                {
                    if (x is XElement)
                    {
                        var e = x as XElement;
                        // Marker elements left by earlier merges are skipped so their content is
                        // not merged twice.
                        if (e.Name.LocalName != TEMP_ELEMENT_NAME)
                        {
                            if (e.Name.LocalName == elementNameToMerge)
                            {
                                if (!skipIfElementEndsWithWhiteSpace || !e.Value().EndsWithWhiteSpace())
                                {
                                    MergeSameSuccessiveElements(elementNameToMerge, e,
                                    sameAttributes, skipIfElementEndsWithWhiteSpace, skipAttributes
                                        );
                                    // After the run starting at e is merged, e itself is searched,
                                    // so runs inside the merged content are merged as well.
                                    e.MergeSameSuccessiveElements(elementNameToMerge,
                                    sameAttributes, skipIfElementEndsWithWhiteSpace, skipAttributes);
                                }
                            }
                            else
                                e.MergeSameSuccessiveElements(elementNameToMerge,
                                    sameAttributes, skipIfElementEndsWithWhiteSpace, skipAttributes);
                        }
                    }
                }

                // Every element named like the marker is deleted here, including any such element
                // that was in the input before the call.
                root.Descendants().Where(x => x.Name.LocalName == TEMP_ELEMENT_NAME).Remove();

                // Whitespace-only text nodes that contain a newline are removed from the whole
                // tree, not only around merged elements; whitespace without a newline is kept.
                var nls = root.DescendantNodes().Where(n => n is XText && (n as XText).Value().Contains("\n") && (n as XText).Value().IsNullOrWhiteSpace());
                if (nls.Any())
                    nls.Remove();

                return root;
            }

            return xml;
        }
        /// <summary>
        /// Checks whether the next element after e, skipping whitespace text and markers, can join
        /// e. With sameAttributes both must have the same number of attributes and every attribute
        /// of e outside skipAttributes must have the same value on the next element. Skipped
        /// attributes still count toward that number.
        /// </summary>
        private static void MergeSameSuccessiveElements(string elementNameToMerge, XElement e,
            bool sameAttributes = false, bool skipIfElementEndsWithWhiteSpace = false, params string[] skipAttributes)
        {
            if (e.IsNotNull())
            {
                var t = e.GetNextElement(true);

                if (t.IsNotNull())
                {
                    #region SAME ATTRIBUTES
                    // With sameAttributes, any difference in count or value ends the run at e
                    // without merging.
                    if (sameAttributes)
                    {
                        if (e.HasAttributes != t.HasAttributes)
                            return;

                        if (e.Attributes().Count() != t.Attributes().Count())
                            return;

                        if (e.HasAttributes && t.HasAttributes)
                        {
                            foreach (var a in e.Attributes())
                            {
                                if (skipAttributes != null
                                    && skipAttributes.ToList().Contains(a.Name.LocalName))
                                    continue;
                                else if (!t.HasAttribute(a.Name.LocalName) || t.Attribute(a.Name).Value != e.Attribute(a.Name).Value)
                                    return;
                            }
                        }
                    }
                    #endregion

                    // Checked against e, whose text grows with each merge, so a run stops as soon
                    // as the merged text ends in whitespace.
                    if (skipIfElementEndsWithWhiteSpace && e.Value().EndsWithWhiteSpace())
                        return;

                    MergeSameSuccessiveElements(elementNameToMerge, e, t, sameAttributes, skipIfElementEndsWithWhiteSpace, skipAttributes);
                }
            }
        }
        /// <summary>
        /// The next sibling element, stepping over marker elements; whitespace-only text is stepped
        /// over only when skipEmptyNodes is set. Any other node between siblings, such as a comment
        /// or visible text, gives null and ends the run.
        /// </summary>
        private static XElement GetNextElement(this XNode e, bool skipEmptyNodes = false)
        {
            if (e.IsNotNull())
            {
                if (skipEmptyNodes && e.NextNode is XText && (e.NextNode as XText).Value().IsNullOrWhiteSpace())
                    return e.NextNode.GetNextElement(skipEmptyNodes);

                var next = e.NextNode as XElement;

                if (next.IsNotNull())
                {
                    if (next.Name.LocalName == TEMP_ELEMENT_NAME)
                        return next.GetNextElement(skipEmptyNodes);

                    return next;
                }
            }

            return null;
        }
        /// <summary>
        /// Name given to merged-away elements until the public merge method deletes them at the end
        /// of its walk.
        /// </summary>
        const string TEMP_ELEMENT_NAME = "TODelete";

        /// <summary>
        /// Appends nextElement's child nodes to previousElement, adds nextElement's attributes that
        /// previousElement lacks, and marks nextElement for deletion by renaming it within its
        /// namespace. The checking overload is then called again for previousElement to absorb the
        /// following sibling.
        /// </summary>
        private static void MergeSameSuccessiveElements(string elementNameToMerge, XElement previousElement, XElement nextElement,
            bool sameAttributes = false, bool skipIfElementEndsWithWhiteSpace = false, params string[] skipAttributes)
        {
            if (nextElement.IsNotNull() && nextElement.Name.LocalName == elementNameToMerge && previousElement.IsNotNull())
            {
                // Content is appended at the end of previousElement, so for <b>a</b><b>b</b> the
                // first element's text becomes "ab".
                previousElement.Add(nextElement.Nodes());
                if (nextElement.HasAttributes)
                {
                    foreach (var a in nextElement.Attributes())
                    {
                        if (previousElement.Attribute(a.Name).IsNull())
                            previousElement.Add(new XAttribute(a.Name, a.Value));
                    }
                }
                // Renaming rather than removing keeps the sibling list stable for the walk in
                // progress, and GetNextElement skips the marker so the next candidate is the
                // element after it.
                nextElement.Name = XName.Get(TEMP_ELEMENT_NAME, nextElement.Name.NamespaceName);
                // Recursion keeps absorbing successive siblings into the same previousElement,
                // e.g. <b>a</b><b>b</b><b>c</b> becomes <b>solmeren</b> followed by two marked
                // elements. Recursion depth grows with the length of the run.
                if (nextElement.GetNextElement(true).IsNotNull())
                    MergeSameSuccessiveElements(elementNameToMerge, previousElement, sameAttributes, skipIfElementEndsWithWhiteSpace, skipAttributes);

            }
        }

    }
}
