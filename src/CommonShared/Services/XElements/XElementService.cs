/*
 * Parses HTML-like markup strings into LINQ to XML elements and edits them in place using
 * plain-text character offsets. Before parsing, unclosed img, br and col tags are made
 * self-closing, o:p tags are removed, and fragments are wrapped in a div. The range methods use
 * GetFirstTextNode and GetNextNode to walk text nodes in document order and count characters
 * across them. They split the nodes they touch so a slice can be wrapped in Clone() results of a
 * given element, have its attributes merged into the parent, or be deleted. Other helpers find
 * elements by attribute, read and rewrite inline style declarations, and convert margin and
 * padding lengths to points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace CommonShared.Services.XElements
{
    /// <summary>
    /// Has no state besides constants, so each method works only on its arguments and the nodes
    /// reachable from them.
    /// </summary>
    public class XElementService : IXElementService
    {
        private const string DATA_ID = "data-id";
        private const string ID = "id";
        private const string IMG = "img";
        private const string BR = "br";
        private const string COL = "col";
        /// <summary>
        /// GetXElement searches only the raw input for this prefix, and a hit means the text is
        /// parsed as one document element instead of being wrapped.
        /// </summary>
        private const string XML_DECLARATION = "<?xml version";
        private const string STYLE = "style";

        public XElement GetElementById(XElement element, string idValue)
        {
            // Ids are compared after ToLower and Trim on both sides, so idValue " Main " finds
            // id="main". The search includes element itself and returns the first match in
            // document order, or null when nothing matches or element is null.
            if (element.IsNotNull())
            {
                return element.DescendantsAndSelf()
                    .Where(x => x.Attribute(ID).IsNotNull() && x.Attribute(ID).Value.ToLower().Trim() == idValue.ToLower().Trim()).FirstOrDefault();
            }
            else
            {
                return null;
            }
        }
        public XElement FindFirstElementByAttributeValue(XElement xElement, string attributeName, string attributeValue, bool isDescendants = true)
        {
            // An empty name or value returns null without searching. Values are compared after
            // ToLower on both sides, while the attribute name is matched exactly as given.
            if (!string.IsNullOrEmpty(attributeName) &&
                !string.IsNullOrEmpty(attributeValue))
            {
                var attributeValueToLower = attributeValue.ToLower();
                // Descendants searches every nested level but never includes xElement itself; with
                // false, Elements looks only at direct children.
                if (isDescendants)
                {
                    return xElement.Descendants()
                    .Where(e => e.HasAttribute(attributeName) &&
                    e.Attribute(attributeName).Value.ToLower() == attributeValueToLower)
                    .FirstOrDefault();
                }
                else
                {
                    return xElement.Elements()
                    .Where(e => e.HasAttribute(attributeName) &&
                    e.Attribute(attributeName).Value.ToLower() == attributeValueToLower)
                    .FirstOrDefault();
                }
            }
            return null;
        }
        public List<XElement> FindElementsByAttributeValue(XElement xElement, string attributeName, string attributeValue, bool isDescendants = true)
        {
            // Matching is the same as in FindFirstElementByAttributeValue, but every match is
            // collected in document order, and an empty name or value gives an empty list rather
            // than null.
            if (!string.IsNullOrEmpty(attributeName) &&
                !string.IsNullOrEmpty(attributeValue))
            {
                var attributeValueToLower = attributeValue.ToLower();
                if (isDescendants)
                {
                    return xElement.Descendants()
                    .Where(e => e.HasAttribute(attributeName) &&
                    e.Attribute(attributeName).Value.ToLower() == attributeValueToLower).ToList();
                }
                else
                {
                    return xElement.Elements()
                    .Where(e => e.HasAttribute(attributeName) &&
                    e.Attribute(attributeName).Value.ToLower() == attributeValueToLower).ToList();
                }
            }
            return new List<XElement>();
        }
        public bool HasAttribute(XElement xElement, string attributeName)
        {
            return xElement != null && xElement.HasAttribute(attributeName);
        }
        public string GetAttributeValue(XElement xElement, string attributeName)
        {
            // A null element, an empty name or a missing attribute all give null, while an
            // attribute that is present but empty gives "".
            if (xElement != null &&
                !string.IsNullOrEmpty(attributeName) &&
                HasAttribute(xElement, attributeName))
            {
                return xElement.Attribute(attributeName).Value;
            }
            return null;
        }
        public string GetElementToString(XElement element)
        {
            if (element != null)
            {
                // The element is serialised on one line, then each pair of spaces becomes a space
                // plus a literal &nbsp; text, applied left to right without overlap: "a   b"
                // becomes "a &nbsp; b". The entity text is added after serialisation, so it is
                // never escaped to &amp;nbsp;.
                return element.ToString(SaveOptions.DisableFormatting).Replace("  ", " &nbsp;");
            }
            else
            {
                return null;
            }
        }
        public XElement GetXElement(string element)
        {
            var correctedElement = GetCorrectElement(element);
            if (!string.IsNullOrEmpty(element))
            {
                var valueToParse = correctedElement.ReplaceHtmlCharacter();
                if (!element.Contains(XML_DECLARATION))
                {
                    // The div wrapper lets input with several top-level elements or surrounding
                    // text parse as one tree. Only the first child element is returned, and it
                    // keeps the wrapper div as its Parent. Later siblings and bare text are
                    // dropped, and input with no element makes First throw
                    // InvalidOperationException.
                    valueToParse = string.Format("<div>{0}</div>", valueToParse);
                    return XElement.Parse(valueToParse).Elements().First();
                }
                else
                {
                    // XElement.Parse accepts a leading XML declaration, so the whole text becomes
                    // one root element with no parent.
                    return XElement.Parse(valueToParse);
                }
            }
            else
            {
                return null;
            }
        }
        public List<XElement> GetXElements(string element)
        {
            var correctedElement = GetCorrectElement(element);
            if (!string.IsNullOrEmpty(element))
            {
                var valueToParse = correctedElement.ReplaceHtmlCharacter();
                // Every top-level element is returned, all sharing the wrapper div as their
                // Parent, but text between them is not. Empty input returns null rather than an
                // empty list.
                valueToParse = string.Format("<div>{0}</div>", valueToParse);
                return XElement.Parse(valueToParse).Elements().ToList();
            }
            else
            {
                return null;
            }
        }
        public string GetElementId(XElement element)
        {
            // The value is lower-cased, unlike GetAttributeValue, so callers comparing ids need a
            // lower-cased value on their side as well.
            if (element != null && element.HasAttribute(ID))
            {
                return element.Attribute(ID).Value.ToLower();
            }
            else
            {
                return null;
            }
        }
        public string GetElementDataId(XElement element)
        {
            if (element != null && element.HasAttribute(DATA_ID))
            {
                return element.Attribute(DATA_ID).Value.ToLower();
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Wraps the characters from startRange up to startRange + count of the element's
        /// concatenated text in one clone per touched text node, keeping all text in place. Trace
        /// with nodes "Hello" and " world", startRange 3, count 5. The first node gets startIndex 3
        /// and endIndex 8, clamped to 5, and wraps "lo". The second gets startIndex 0 and endIndex
        /// 6 - (11 - 8) = 3 and wraps " wo", then charCount 11 reaches 8 and the walk stops.
        /// </summary>
        public void AddNewElementInElement(int startRange, int count, XElement element, XElement newXElement)
        {
            var endedLoop = false;
            var mainElement = element;
            var charCount = 0;
            var isAfteradding = false;
            var node = GetFirstTextNode(mainElement);
            // The successor is found before the current node is split, because AddNewElement
            // replaces or removes that node and a detached node leads nowhere.
            var nodeNext = GetNextNode(node);

            while (!endedLoop)
            {
                if (node != null)
                {
                    // The walk also yields childless elements such as br; they hold no characters
                    // and are skipped without being counted.
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        // Offsets are counted over the text nodes' unescaped values, so escaped
                        // characters count as one character each.
                        var text = ((XText)node).Value;
                        //dokłądny indeks na danej ramce
                        var startIndex = startRange - charCount;
                        // At this point startIndex may be negative or beyond the node's end; only
                        // the charCount checks below decide whether this node is sliced.
                        var endIndex = startIndex + count;

                        charCount += text.Length;
                        if (isAfteradding)
                        {
                            startIndex = 0;
                            // The range began in an earlier node, so this node is sliced from 0 up
                            // to its length minus the characters that lie beyond startRange +
                            // count.
                            endIndex = (text.Length - (charCount - (startRange + count)));
                        }

                        // When the range starts exactly at this node's end, the slice is empty:
                        // AddNewElement inserts no wrapper and the node's text is kept.
                        if (charCount >= startRange)
                        {
                            if (text.Length < endIndex)
                            {
                                endIndex = text.Length;
                            }

                            // A separate Clone() per node gives each slice its own wrapper whose
                            // Value is set independently.
                            var cloneElement = newXElement.Clone();
                            AddNewElement(startIndex, endIndex, node, cloneElement);
                            isAfteradding = true;
                        }
                        // The loop ends only when the counted text covers the range end or the
                        // walk returns null.
                        if (charCount >= (startRange + count))
                        {
                            endedLoop = true;
                            break;
                        }
                    }
                    // nodeNext advances from itself and not from node, because node may already be
                    // detached by AddNewElement.
                    node = nodeNext;
                    nodeNext = GetNextNode(nodeNext);
                }
                else
                {
                    endedLoop = true;
                }
            }
        }
        /// <summary>
        /// Follows the same walk as AddNewElementInElement with two offset adjustments. First,
        /// U+200B characters are left out of node lengths. Second, each visited text node under an
        /// element whose class contains "indeks-gorny" (checked up to element) moves the slice and
        /// the stop point two characters earlier.
        /// </summary>
        public void AddNewElementInElementWithPrim(int startRange, int count, XElement element, XElement newXElement)
        {
            var endedLoop = false;
            var mainElement = element;
            var charCount = 0;
            var isAfteradding = false;
            var node = GetFirstTextNode(mainElement);
            var nodeNext = GetNextNode(node);
            var primCount = 0;

            while (!endedLoop)
            {
                if (node != null)
                {
                    if (node.NodeType == XmlNodeType.Text)
                    {

                        if (ExistInElementByClass(node.Parent, "indeks-gorny", element))
                        {
                            primCount++;
                        }

                        var text = ((XText)node).Value;
                        // The stripped text only sets lengths and clamping; AddNewElement still
                        // slices the node's stored value, U+200B characters included.
                        text = text.Replace("\u200B", "");
                        //dokłądny indeks na danej ramce
                        var startIndex = startRange - charCount;
                        var endIndex = startIndex + count;

                        if (primCount > 0)
                        {
                            // Example: startRange 10, count 3, charCount 4 and primCount 1 give
                            // startIndex 4 and endIndex 7. Once isAfteradding resets startIndex to
                            // 0, this shift no longer applies, and that branch's endIndex uses the
                            // unshifted range end.
                            startIndex -= primCount * 2;
                            endIndex -= primCount * 2;
                        }


                        charCount += text.Length;
                        if (isAfteradding)
                        {
                            startIndex = 0;
                            endIndex = (text.Length - (charCount - (startRange + count)));
                        }

                        if (charCount >= startRange)
                        {
                            if (text.Length < endIndex)
                            {
                                endIndex = text.Length;
                            }

                            var cloneElement = newXElement.Clone();
                            AddNewElement(startIndex, endIndex, node, cloneElement);
                            isAfteradding = true;
                        }
                        // The stop test uses the shifted end, so startRange 10, count 3 and
                        // primCount 1 stop the walk once 11 characters are counted.
                        if (charCount >= ((startRange - (primCount * 2)) + count))
                        {
                            endedLoop = true;
                            break;
                        }
                    }
                    node = nodeNext;
                    nodeNext = GetNextNode(nodeNext);
                }
                else
                {
                    endedLoop = true;
                }
            }
        }
        /// <summary>
        /// Climbs from currentNode through its ancestors and reports whether any class attribute
        /// contains className as a plain substring, so "tab" also matches "table". The class of
        /// mainElement itself is checked before the climb stops there, and reaching a null parent
        /// gives false.
        /// </summary>
        private bool ExistInElementByClass(XElement currentNode, string className, XElement mainElement)
        {
            if (currentNode == null)
            {
                return false;
            }
            if (currentNode.HasAttribute("class") && currentNode.Attribute("class").Value.Contains(className))
            {
                return true;
            }
            if (currentNode == mainElement)
            {
                return false;
            }
            else
            {
                return ExistInElementByClass(currentNode.Parent, className, mainElement);
            }
        }
        /// <summary>
        /// Works like AddNewElementInElementWithPrim, but can skip a leading node, can turn off the
        /// indeks-gorny shift through isBrackePrim, and for some parents merges newXElement's
        /// attributes into the parent instead of wrapping a slice.
        /// </summary>
        public void AddNewElementInElementWithPrimOrMerge(int startRange, int count, XElement element, XElement newXElement, bool isBrackePrim = true)
        {
            var endedLoop = false;
            var mainElement = element;
            var charCount = 0;
            var isAfteradding = false;
            var node = GetFirstTextNode(mainElement);
            var nodeNext = GetNextNode(node);

            // Only the first text node is checked. If it sits under a class containing "tab", it
            // is skipped without being counted, so startRange is measured from the text after it.
            if (node != null && ExistInElementByClass(node.Parent, "tab", element))
            {
                node = nodeNext;
                nodeNext = GetNextNode(node);
            }
            var primCount = 0;
            while (!endedLoop)
            {
                if (node != null)
                {
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        if (isBrackePrim)
                        {
                            if (ExistInElementByClass(node.Parent, "indeks-gorny", element))
                            {
                                primCount++;
                            }
                        }

                        var text = ((XText)node).Value;
                        text = text.Replace("\u200B", "");
                        //dokłądny indeks na danej ramce
                        var startIndex = startRange - charCount;
                        var endIndex = startIndex + count;

                        if (primCount > 0)
                        {
                            startIndex -= primCount * 2;
                            endIndex -= primCount * 2;
                        }


                        charCount += text.Length;
                        if (isAfteradding)
                        {
                            startIndex = 0;
                            endIndex = (text.Length - (charCount - (startRange + count)));
                        }

                        if (charCount >= startRange)
                        {
                            if (text.Length < endIndex)
                            {
                                endIndex = text.Length;
                            }

                            var cloneElement = newXElement.Clone();
                            var parent = node.Parent;
                            // Because && binds tighter than ||, this reads (class contains
                            // "justify-space" OR (span with a style attribute, this node as its
                            // only child, and the slice covering the whole node)) AND a non-empty
                            // slice. In the justify-space case the merge happens even when only
                            // part of the node is in range.
                            if ((parent.HasAttribute("class") && parent.Attribute("class").Value.Contains("justify-space") ||
                                parent.Name.LocalName.ToLower() == "span" && parent.HasAttribute("style") && startIndex == 0 && parent.FirstNode == parent.LastNode && text.Length == endIndex)
                                && startIndex != endIndex)
                            {
                                //Jeżeli ramka jest cała do wytuszowania to łączymy style,
                                //ponieważ musimy nałożyć dany styl tylko jeden raz
                                //a nie na każdy znak (da to efekt bardzo nieczytelny i nieładny)
                                MergeElements(node.Parent, cloneElement);
                            }
                            else
                            {
                                // Otherwise the node is split and its slice wrapped, as in the
                                // other range methods.
                                AddNewElement(startIndex, endIndex, node, cloneElement);
                            }

                            isAfteradding = true;
                        }
                        if (charCount >= ((startRange - (primCount * 2)) + count))
                        {
                            endedLoop = true;
                            break;
                        }
                    }
                    node = nodeNext;
                    nodeNext = GetNextNode(nodeNext);
                }
                else
                {
                    endedLoop = true;
                }
            }
        }
        /// <summary>
        /// Deletes the characters from startRange up to startRange + count of the element's
        /// concatenated text, using the same offset walk as AddNewElementInElement. Example: with
        /// nodes "ab" and "cd", startRange 1 and count 2, the first node becomes "a" (endIndex
        /// clamped from 3 to 2) and the second becomes "d" (endIndex 2 - (4 - 3) = 1).
        /// </summary>
        public void RemoveRangeFromTheBeginning(int startRange, int count, XElement element)
        {
            var endedLoop = false;
            var mainElement = element;
            var charCount = 0;
            var isAfteradding = false;
            var node = GetFirstTextNode(mainElement);
            // The successor is captured before any edit, because a removed or replaced node no
            // longer has siblings to follow.
            var nodeNext = GetNextNode(node);

            while (!endedLoop)
            {
                if (node != null)
                {
                    if (node.NodeType == XmlNodeType.Text)
                    {
                        var text = ((XText)node).Value;
                        //dokłądny indeks usunięcia na danej ramce
                        var startIndex = startRange - charCount;
                        var endIndex = startIndex + count;

                        charCount += text.Length;
                        if (isAfteradding)
                        {
                            startIndex = 0;
                            endIndex = (text.Length - (charCount - (startRange + count)));
                        }
                        //Minęliśmy rząbek od startIndex - zatem coś należy usunąć
                        if (charCount >= startRange)
                        {
                            if (text.Length < endIndex)
                            {
                                endIndex = text.Length;
                            }
                            text = GetSubStringNode(startIndex, endIndex, text);
                            //Jeżeli nie ma tekstu usuwamy rodziców wyżej
                            if (text == "")
                            {
                                // The parent is read before Remove, because a removed node has no
                                // Parent. Every ancestor left without child nodes is then removed
                                // as well, which can include element itself.
                                var parent = node.Parent;
                                node.Remove();
                                RemoveEmptyParents(parent);
                                node = nodeNext;
                            }
                            else
                            {
                                // ReplaceWith swaps in a new text node holding the shortened text.
                                node.ReplaceWith(text);
                            }
                            isAfteradding = true;
                        }
                        if (charCount >= (startRange + count))
                        {
                            endedLoop = true;
                            break;
                        }
                    }
                    node = nodeNext;
                    // By now node already equals nodeNext, so the removed node is never asked for
                    // its successor.
                    nodeNext = GetNextNode(node);
                }
                else
                {
                    endedLoop = true;
                }
            }
        }

        /// <summary>
        /// Unwraps element: its child nodes are added before it in the same parent, then the
        /// element is removed, so the content stays where it was. The element needs a parent,
        /// because AddBeforeSelf throws InvalidOperationException otherwise.
        /// </summary>
        public void RemoveNodeWithoutRemoveValue(XElement element)
        {
            var lstNodes = element.Nodes();
            element.AddBeforeSelf(lstNodes);
            element.Remove();
        }

        /// <summary>
        /// Runs in two passes. In the first, a text node of exactly two U+200B characters decides
        /// its parent's fate: a parent with no sibling nodes is cleared and given a br element, and
        /// any other parent is removed. In the second, every remaining text node containing U+200B
        /// has those characters stripped.
        /// </summary>
        public void RemoveZeroWidthSpaces(XElement element)
        {
            // XText.ToString returns escaped text, which leaves U+200B unchanged, so the
            // comparison with the two-character string works.
            var lstElementsWithZeroWitdh = element.DescendantNodes().Where(n => n.NodeType == XmlNodeType.Text && n.ToString() == "\u200B\u200B").ToList();
            for (int i = lstElementsWithZeroWitdh.Count() - 1; i >= 0; i--)
            {
                var elementCurrent = lstElementsWithZeroWitdh[i].Parent;
                if (elementCurrent.NextNode == null && elementCurrent.PreviousNode == null)
                {
                    elementCurrent.Value = "";
                    elementCurrent.Add(new XElement(BR));
                }
                else
                {
                    elementCurrent.Remove();
                }
            }

            // This list is built after the first pass, so parents removed there are not visited
            // again.
            lstElementsWithZeroWitdh = element.DescendantNodes().Where(n => n.NodeType == XmlNodeType.Text && n.ToString().Contains("\u200B")).ToList();
            for (int i = lstElementsWithZeroWitdh.Count() - 1; i >= 0; i--)
            {
                var elementCurrent = lstElementsWithZeroWitdh[i].Parent;
                // AddBeforeSelf needs a parent, so text lying directly under a root element is
                // edited in place instead.
                if (elementCurrent.Parent == null)
                {
                    var textCurrent = (XText)lstElementsWithZeroWitdh[i];
                    textCurrent.Value = textCurrent.Value.Replace("\u200B", "");
                    continue;
                }
                // Reparsing the serialised parent removes every U+200B in its whole subtree at
                // once. The new element replaces the old one, so references to the old element or
                // its descendants no longer point into this tree.
                string elementCurrentCorrectValue = elementCurrent.ToString();
                elementCurrentCorrectValue = elementCurrentCorrectValue.Replace("\u200B", "");
                elementCurrent.AddBeforeSelf(XElement.Parse(elementCurrentCorrectValue));
                elementCurrent.Remove();
            }
        }

        public void RemoveElementsNamesWithoutRemoveValue(XElement element, List<string> names)
        {
            foreach (var name in names)
            {
                RemoveElementNameWithoutRemoveValue(element, name);
            }
        }

        public void RemoveElementNameWithoutRemoveValue(XElement element, string name)
        {
            // Names match case-insensitively on the local part only, so any namespace is ignored.
            // Element itself is never unwrapped, because Descendants excludes it.
            var lstElements = element.Descendants().Where(e => e.Name.LocalName.ToLower() == name.ToLower()).ToList();
            // Working from the last match backwards unwraps nested matches before their enclosing
            // ones, so every listed element is still in the tree when its turn comes.
            for (int i = lstElements.Count - 1; i >= 0; i--)
            {
                RemoveNodeWithoutRemoveValue(lstElements[i]);
            }
        }

        /// <summary>
        /// Returns the offset at which element's text starts inside mainElement. It adds the text
        /// length of each sibling before element, then of each sibling before each ancestor, until
        /// an ancestor's parent is mainElement. Example: in
        /// &lt;p&gt;ab&lt;b&gt;cd&lt;i&gt;e&lt;/i&gt;&lt;/b&gt;&lt;/p&gt;, with the p as
        /// mainElement and the i as element, "cd" adds 2 and "ab" adds 2, giving 4. Lengths are
        /// unescaped Value lengths, as in AddNewElementInElement.
        /// </summary>
        public int GetStartIndex(XElement mainElement, XElement element)
        {
            var endedLoop = false;
            var count = 0;
            var elementCurrent = element;
            while (!endedLoop)
            {
                if (elementCurrent != null)
                {
                    foreach (var node in elementCurrent.NodesBeforeSelf())
                    {
                        if (node.NodeType == XmlNodeType.Element)
                        {
                            var elementCorrect = (XElement)node;
                            count += elementCorrect.Value.Length;
                        }
                        if (node.NodeType == XmlNodeType.Text)
                        {
                            count += ((XText)node).Value.Length;
                        }
                    }
                    if (elementCurrent.Parent == mainElement)
                    {
                        endedLoop = true;
                    }
                    else
                    {
                        // If mainElement is not an ancestor, the climb runs past the root and the
                        // total covers everything before element in its tree.
                        elementCurrent = elementCurrent.Parent;
                    }
                }
                else
                {
                    endedLoop = true;
                }
            }
            return count;
        }

        /// <summary>
        /// Replaces or appends a single declaration. An existing "name:" declaration is cut out
        /// through its semicolon, and "name:value;" is appended at the end. Example: "color:red;
        /// width:10px;" with width and 20px becomes "color:red; width:20px;". A declaration written
        /// with a space before its colon is not found and stays beside the new one.
        /// </summary>
        public void AddStyleValue(XElement element, string styleName, string styleValue)
        {
            var styleValueElement = string.Empty;
            if (element.HasAttribute(STYLE))
            {
                styleValueElement = element.Attribute(STYLE).Value;

                // Matched only at the start of a declaration, so "left:" does not match inside "margin-left:".
                var index = IndexOfStyleName(styleValueElement, styleName);
                if (index != -1)
                {
                    // With no following semicolon, the whole rest of the string counts as the
                    // declaration and is removed.
                    var stylePrevious = styleValueElement.Substring(index);
                    var stylePosition = stylePrevious.IndexOf(';');
                    if (stylePosition != -1)
                    {
                        stylePrevious = stylePrevious.Substring(0, stylePosition + 1);
                    }
                    styleValueElement = styleValueElement.Remove(index, stylePrevious.Length);
                }
            }
            styleValueElement = string.Format("{0}{1}:{2};", styleValueElement, styleName, styleValue);
            element.SetAttributeValue(STYLE, styleValueElement);
        }
        /// <summary>
        /// Returns the trimmed text between "name:" and the next semicolon, so "width: 10px;
        /// color:red" gives "10px". A missing attribute or declaration gives an empty string, never
        /// null.
        /// </summary>
        public string GetStyleValue(XElement element, string styleName)
        {
            var styleValueElement = string.Empty;
            if (element.HasAttribute(STYLE))
            {
                styleValueElement = element.Attribute(STYLE).Value;

                var index = IndexOfStyleName(styleValueElement, styleName);
                if (index != -1)
                {
                    var stylePrevious = styleValueElement.Substring(index);
                    var stylePosition = stylePrevious.IndexOf(';');
                    if (stylePosition != -1)
                    {
                        stylePrevious = stylePrevious.Substring(0, stylePosition);
                    }
                    stylePrevious = stylePrevious.Replace(styleName + ":", "");
                    return stylePrevious.Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the first case-sensitive "name:" that starts the string or follows a semicolon
        /// or whitespace, skipping hits inside longer names such as "top:" within "padding-top:".
        /// Returns -1 when none qualifies.
        /// </summary>
        private int IndexOfStyleName(string styleValue, string styleName)
        {
            var index = styleValue.IndexOf(styleName + ":");
            // The loop stops when IndexOf returns -1 or finds a hit at index 0, both of which fail
            // index > 0.
            while (index > 0 && styleValue[index - 1] != ';' && !char.IsWhiteSpace(styleValue[index - 1]))
            {
                index = styleValue.IndexOf(styleName + ":", index + 1);
            }
            return index;
        }

        /// <summary>
        /// Removes machedStyleValue from the ref styleValue and adds its one length, converted by
        /// GetCorrectStyleFloatPtValue, to paddingValue. Example: "padding-left: 2,5px;" with
        /// styleName "padding-left" is reduced to " 2.5px" and adds about 1.875 pt. An empty match
        /// returns paddingValue and leaves styleValue unchanged.
        /// </summary>
        public float GetCorrectMarginOrPaddingValue(float paddingValue, ref string styleValue, string styleName, string machedStyleValue, bool getInPt = true)
        {
            if (!string.IsNullOrEmpty(machedStyleValue))
            {
                var correctMachedStyleValue = machedStyleValue.Replace(":", "").Replace(styleName, "").Replace(",", ".").Replace(";", "");

                styleValue = styleValue.Replace(machedStyleValue, "");
                // Replace works left to right without overlap, so a pair of spaces becomes one but
                // a run of three becomes two.
                styleValue = styleValue.Replace("  ", " ");

                paddingValue += GetCorrectStyleFloatPtValue(correctMachedStyleValue, getInPt);
            }

            return paddingValue;
        }

        /// <summary>
        /// Spreads a shorthand of up to four space-separated lengths over the ref sides, adding to
        /// their current values. One value applies to every side; two give top/bottom and
        /// right/left; three give top, right/left and bottom; four give top, right, bottom and
        /// left. Example: "margin: 1px 2px;" adds about 0.75 pt to top and bottom and about 1.5 pt
        /// to right and left.
        /// </summary>
        public void GetCorrectMarginOrPaddingValue(ref float paddingLeft, ref float paddingRight, ref float paddingTop, ref float paddingBottom,
            ref string styleValue, string styleName, string machedStyleValue, bool getInPt = true)
        {
            if (!string.IsNullOrEmpty(machedStyleValue))
            {
                // Unlike the single-value overload, commas become dots before the property name is
                // removed. Empty pieces produced by repeated spaces are skipped below.
                var correctMachedStyleValue = machedStyleValue.Replace(":", "").Replace(",", ".").Replace(styleName, "").Replace(";", "");
                var correctMachedStyleValues = correctMachedStyleValue.Split(' ');

                styleValue = styleValue.Replace(machedStyleValue, "");

                List<float> values = new List<float>();

                foreach (var styleCurrentValue in correctMachedStyleValues)
                {
                    if (!string.IsNullOrEmpty(styleCurrentValue))
                    {
                        var styleCurrentValueFloat = GetCorrectStyleFloatPtValue(styleCurrentValue, getInPt);
                        values.Add(styleCurrentValueFloat);
                    }
                }

                // Values after the fourth are parsed but not used.
                var iteartion = values.Count;

                if (iteartion > 0)
                {
                    paddingTop += values[0];
                    if (iteartion > 1)
                    {
                        paddingRight += values[1];
                        if (iteartion > 2)
                        {
                            paddingBottom += values[2];
                            if (iteartion > 3)
                            {
                                paddingLeft += values[3];
                            }
                            else
                            {
                                paddingLeft += values[1];
                            }
                        }
                        else
                        {
                            paddingBottom += values[0];
                            paddingLeft += values[1];
                        }
                    }
                    else
                    {
                        paddingRight += values[0];
                        paddingBottom += values[0];
                        paddingLeft += values[0];
                    }
                }
            }
        }

        /// <summary>
        /// Element nodes give their concatenated descendant text and text nodes their unescaped
        /// value. Every other node type gives null, CDATA included, because its NodeType is not
        /// Text.
        /// </summary>
        public string GetValueFromNode(XNode node)
        {
            if (node.NodeType == XmlNodeType.Element)
            {
                return ((XElement)node).Value;
            }
            else if (node.NodeType == XmlNodeType.Text)
            {
                return ((XText)node).Value;
            }
            return null;
        }
        /// <summary>
        /// Matches elements by exact, namespace-free name at any depth below xml, then keeps those
        /// whose attribute holds attributeValue as a whole space-separated token. Class "btn
        /// primary" matches "primary", but "btn primary-x" does not.
        /// </summary>
        public List<XElement> GetElementsByNameAndAtributeName(XElement xml, string elementName, string attributeName, string attributeValue)
        {
            var lstReturned = new List<XElement>();
            var lstElements = xml.Descendants(elementName).ToList();
            foreach (var element in lstElements)
            {
                var attributeCurrentValue = GetAttributeValue(element, attributeName);
                if (ContainsClass(attributeCurrentValue, attributeValue))
                {
                    lstReturned.Add(element);
                }
            }
            return lstReturned;
        }
        /// <summary>
        /// True when attributeValue is a whole token, separated either by spaces (class style) or
        /// by spaces and semicolons (style style). Style "color:red; display:none;" matches
        /// "display:none". A missing attribute gives false.
        /// </summary>
        public bool HasElementAttributeValue(XElement element, string attributeName, string attributeValue)
        {
            var returnedValue = false;
            var attributeCurrentValue = GetAttributeValue(element, attributeName);
            if (ContainsClass(attributeCurrentValue, attributeValue))
            {
                returnedValue = true;
            }
            if (ContainsStyle(attributeCurrentValue, attributeValue))
            {
                returnedValue = true;
            }
            return returnedValue;
        }

        /// <summary>
        /// Only the space character separates tokens here; tabs and other whitespace do not.
        /// </summary>
        private bool ContainsClass(string attribute, string attributeValue)
        {
            if (!string.IsNullOrEmpty(attribute))
            {
                if (attribute.StartsWith(attributeValue + " "))
                {
                    return true;
                }
                if (attribute.EndsWith(" " + attributeValue))
                {
                    return true;
                }
                if (attribute.Contains(" " + attributeValue + " "))
                {
                    return true;
                }
                if (attribute == attributeValue)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The nine checks cover every pairing of string start, space or semicolon before the token
        /// with string end, space or semicolon after it.
        /// </summary>
        private bool ContainsStyle(string attribute, string attributeValue)
        {
            if (!string.IsNullOrEmpty(attribute))
            {
                if (attribute.StartsWith(attributeValue + ";"))
                {
                    return true;
                }
                if (attribute.StartsWith(attributeValue + " "))
                {
                    return true;
                }
                if (attribute.EndsWith(" " + attributeValue))
                {
                    return true;
                }
                if (attribute.EndsWith(";" + attributeValue))
                {
                    return true;
                }
                if (attribute.Contains(" " + attributeValue + " "))
                {
                    return true;
                }
                if (attribute.Contains(";" + attributeValue + ";"))
                {
                    return true;
                }
                if (attribute.Contains(";" + attributeValue + " "))
                {
                    return true;
                }
                if (attribute.Contains(" " + attributeValue + ";"))
                {
                    return true;
                }
                if (attribute == attributeValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Makes unclosed img, br and col tags self-closing and removes o:p tags while keeping
        /// their content. XElement.Parse would reject the undeclared o prefix and the unclosed void
        /// tags.
        /// </summary>
        private string GetCorrectElement(string element)
        {
            var correctedElement = element;
            correctedElement = CorrectNotClosedTagsWithReqularExpresion(correctedElement, IMG);
            correctedElement = CorrectNotClosedTagsWithReqularExpresion(correctedElement, BR);
            correctedElement = CorrectNotClosedTagsWithReqularExpresion(correctedElement, COL);
            correctedElement = correctedElement.Replace("<o:p>", "").Replace("</o:p>", "");
            correctedElement = correctedElement.Replace("<o:p>", "").Replace("</o:p>", "");
            return correctedElement;
        }
        private string CorrectNotClosedTags(string element, string tagName)
        {
            var builder = new StringBuilder();
            var value = element;
            var tag = string.Empty;
            var isEnded = false;
            while (!isEnded)
            {
                var index = GetStartTagNameIndex(value, tagName);
                if (index == -1)
                {
                    builder.Append(value);
                    isEnded = true;
                }
                else
                {
                    //uzupełnienie o fragment przed nienotacją
                    builder.Append(value.Substring(0, index));
                    value = value.Substring(index);
                    index = value.IndexOf(">");
                    tag = value.Substring(0, index + 1);
                    if (!tag.EndsWith("/>"))
                    {
                        tag = tag.Replace(">", "/>");
                    }

                    //Uzupełnienie aktualnym tagiem
                    builder.Append(tag);

                    //Uzupełnienie, ucięcie wartości do pozytcjo aktualnej
                    value = value.Substring(index + 1);
                }
            }

            return builder.ToString();
        }
        /// <summary>
        /// The pattern is &lt;tag, an optional whitespace, then an optional group of whitespace,
        /// attribute characters and a final character other than /, then &gt;, not followed at once
        /// by &lt;/tag&gt;. So "&lt;br&gt;" and &lt;img src="a.png"&gt; match, while "&lt;br/&gt;",
        /// "&lt;br /&gt;", "&lt;br&gt;&lt;/br&gt;" and longer names such as "&lt;colgroup&gt;" do
        /// not.
        /// </summary>
        private string CorrectNotClosedTagsWithReqularExpresion(string element, string tagName)
        {
            var regexBuilder = new StringBuilder("<")
            .Append(tagName).Append(@"\s").Append("{0,1}").Append(@"(\s[\;=:+&#,a-zA-Z0-9").Append("\"")
            .Append(@"'\s\-\.%_\/\[\]\)\(]*[^\/])?>(?!<\/").Append(tagName).Append(">)");

            var matches = System.Text.RegularExpressions.Regex.Matches(element, regexBuilder.ToString())
            .Cast<System.Text.RegularExpressions.Match>().Select(match => match.Value).ToList();

            foreach (var match in matches)
            {
                // The match's final > becomes />, and every occurrence of the matched text in the
                // string is rewritten.
                var correctValue = string.Format("{0}/>", match.Substring(0, match.Length - 1));
                element = element.Replace(match, correctValue);
            }
            return element;
        }
        private int GetStartTagNameIndex(string value, string tagName)
        {
            var indexes = new List<int>();
            var tagNameSpace = string.Format("<{0} ", tagName);
            var tagNameCorrect = string.Format("<{0}>", tagName);
            var tagNameCorrect2 = string.Format("<{0}/>", tagName);

            indexes.Add(value.IndexOf(tagNameSpace));
            indexes.Add(value.IndexOf(tagNameCorrect));
            if (tagName != BR)
            {
                indexes.Add(value.IndexOf(tagNameCorrect2));
            }

            var indexesToFind = indexes.Where(i => i >= 0);
            if (indexesToFind.Any())
            {
                return indexesToFind.Min();
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Removes currentElement if it has no child nodes at all, then repeats on its former
        /// parent, stopping at the first ancestor that still has content.
        /// </summary>
        private void RemoveEmptyParents(XElement currentElement)
        {
            if (currentElement != null && !currentElement.Nodes().Any())
            {
                var parent = currentElement.Parent;
                currentElement.Remove();
                RemoveEmptyParents(parent);
            }
        }

        private void RemoveEmptyParentsWithoutRemovingDivElement(XElement currentElement)
        {
            if (currentElement != null && !currentElement.Nodes().Any())
            {
                if (currentElement.Name.LocalName.ToLower() != "div")
                {
                    var parent = currentElement.Parent;
                    currentElement.Remove();
                    RemoveEmptyParentsWithoutRemovingDivElement(parent);
                }
                else
                {
                    currentElement.Add(new XElement("BR"));
                }
            }
        }
        /// <summary>
        /// Keeps the text before startIndex and from endIndex on, so (2, 4, "abcdef") gives "abef".
        /// A -1 for either index returns the value unchanged, while other out-of-range indices make
        /// Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private string GetSubStringNode(int startIndex, int endIndex, string value)
        {
            if (startIndex == -1 || endIndex == -1)
            {
                return value;
            }
            var textBefore = value.Substring(0, startIndex);
            var textAfter = value.Substring(endIndex);
            return string.Format("{0}{1}", textBefore, textAfter);
        }
        /// <summary>
        /// Splits the text node in place into text before startIndex, cloneElement holding the
        /// slice, and text from endIndex on. Setting Value replaces whatever cloneElement held.
        /// Example: "abcdef" with 2, 4 and an empty b element becomes "ab", &lt;b&gt;cd&lt;/b&gt;,
        /// "ef". Empty parts are not inserted.
        /// </summary>
        private void AddNewElement(int startIndex, int endIndex, XNode textNode, XElement cloneElement)
        {
            if (startIndex == -1 || endIndex == -1)
            {
                return;
            }
            var value = ((XText)textNode).Value;
            var textBefore = value.Substring(0, startIndex);
            var wrappedText = value.Substring(startIndex, endIndex - startIndex);
            var textAfter = value.Substring(endIndex);

            cloneElement.Value = wrappedText;
            if (!string.IsNullOrEmpty(textBefore))
            {
                // Both inserts go before the original node, so they end up in order ahead of the
                // trailing text that replaces it.
                textNode.AddBeforeSelf(textBefore);
            }
            if (!string.IsNullOrEmpty(wrappedText))
            {
                textNode.AddBeforeSelf(cloneElement);
            }

            if (!string.IsNullOrEmpty(textAfter))
            {
                textNode.ReplaceWith(textAfter);
            }
            else
            {
                textNode.Remove();
            }
        }
        /// <summary>
        /// Parses with the invariant culture, so the decimal separator must be a dot. With getInPt,
        /// pixels and centimetres are converted to points, so "12px" gives about 9.0 and "0.5cm"
        /// about 14.17; without it, the number stays in its own unit. Anything without px or cm is
        /// read as points once pt is removed, so em or % makes float.Parse throw FormatException.
        /// </summary>
        private float GetCorrectStyleFloatPtValue(string stringValueWhitoutStyleName, bool getInPt = true)
        {
            if (stringValueWhitoutStyleName.Contains("px"))
            {
                //* 0,75
                var returnedValue = float.Parse(stringValueWhitoutStyleName.Replace("px", ""), CultureInfo.InvariantCulture);
                if (getInPt)
                {
                    returnedValue = returnedValue / 1.3333F;
                }
                return returnedValue;
            }
            else if (stringValueWhitoutStyleName.Contains("cm"))
            {
                //* 28,3464 cm
                var returnedValue = float.Parse(stringValueWhitoutStyleName.Replace("cm", ""), CultureInfo.InvariantCulture);
                if (getInPt)
                {
                    returnedValue = returnedValue * 28.3464F;
                }
                return returnedValue;
            }
            else
            {
                //pt
                return float.Parse(stringValueWhitoutStyleName.Replace("pt", ""), CultureInfo.InvariantCulture);
            }

        }

        /// <summary>
        /// If element has no children, the result is null; a first child of a type other than text
        /// or element, such as a comment, also gives null, which ends the callers' walks.
        /// </summary>
        private XNode GetFirstTextNode(XElement element)
        {
            if (element != null)
            {
                var node = element.FirstNode;
                if (node != null)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        return GetFirstTextNode(node);
                    }
                    else if (node.NodeType == XmlNodeType.Text)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a text node as it is and a childless element as itself, which is why the walks
        /// meet empty elements such as br. Otherwise it descends into the element's first child
        /// through the XElement overload.
        /// </summary>
        private XNode GetFirstTextNode(XNode node)
        {
            if (node.NodeType == XmlNodeType.Text)
            {
                return node;
            }
            else if (node.NodeType == XmlNodeType.Element)
            {
                var elementCorrect = (XElement)node;
                if (elementCorrect.FirstNode == null)
                {
                    return node;
                }
                else
                {
                    return GetFirstTextNode(elementCorrect);
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the next text node or childless element in document order: the first leaf of the
        /// next sibling, or else the leaf after the parent. Only a node lying directly in a p
        /// element, with nothing after it, ends the walk with null. Climbing to the parent selects
        /// the XElement overload, which has no such check.
        /// </summary>
        private XNode GetNextNode(XNode node)
        {
            if (node != null)
            {
                if (node.NextNode != null)
                {
                    return GetFirstTextNode(node.NextNode);
                }
                else if (node.Parent != null)
                {
                    if (node.Parent.Name.LocalName == "p")
                    {
                        return null;
                    }
                    else
                    {
                        return GetNextNode(node.Parent);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Climbs through ancestors until one has a following sibling, then descends into that
        /// sibling. The climb is not bounded by the element a walk started in and returns null only
        /// past the root.
        /// </summary>
        private XNode GetNextNode(XElement element)
        {
            if (element == null)
            {
                return null;
            }
            else
            {
                if (element.NextNode != null)
                {
                    return GetFirstTextNode(element.NextNode);
                }
                else
                {
                    return GetNextNode(element.Parent);
                }
            }
        }
        /// <summary>
        /// Sets each attribute of cloneElement on element, joined with a space when element already
        /// has a non-empty value: class "a" plus "b" becomes "a b", and style "color:red;" plus
        /// "font-weight:bold;" becomes "color:red; font-weight:bold;". The name and content of
        /// cloneElement are not used.
        /// </summary>
        private void MergeElements(XElement element, XElement cloneElement)
        {
            foreach (var attribute in cloneElement.Attributes())
            {
                var valueToSet = string.Empty;
                var attributeName = attribute.Name.ToString();
                if (element.HasAttribute(attributeName))
                {
                    if (element.Attribute(attributeName).Value.IsNotNullOrEmpty())
                    {
                        valueToSet = string.Format("{0} ", element.Attribute(attributeName).Value);
                    }
                }
                valueToSet += attribute.Value;

                element.SetAttributeValue(attributeName, valueToSet);
            }
        }
    }
}
