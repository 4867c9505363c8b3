/*
 * Extension methods on LINQ to XML elements for testing and editing attributes, copying an
 * element, and finding children or descendants by local name or by attribute value. Most attribute
 * lookups compare an XName built from a plain string, so they match only attributes without a
 * namespace. RemoveAttribute and the element finders compare local names and ignore namespaces.
 * The finders come in First, Last, OrDefault and list forms: the OrDefault forms give null when
 * nothing matches, and the First and Last forms throw. The attribute-value finders all go through
 * GetAttributeValue, which turns a missing attribute into an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.IO;

namespace System.Xml.Linq
{
    public static class CommonSharedXElementExtensions
    {
        /// <summary>
        /// Gives false when node or the name list is null or the list is empty; otherwise it stops
        /// at the first name the node holds.
        /// </summary>
        public static bool HasAnyAttribute(this XElement node, params string[] attributesNames)
        {
            if (node.IsNotNull() && attributesNames.IsNotNull() && attributesNames.Length > 0)
            {
                foreach (var attributeName in attributesNames)
                {
                    if (node.HasAttribute(attributeName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Names are compared as XName, so a plain name like id matches only an attribute without a
        /// namespace, never x:id. A null node throws.
        /// </summary>
        public static bool HasAttribute(this XElement node, string attributeName)
        {
            if (!node.HasAttributes)
            {
                return false;
            }
            foreach (var attribute in node.Attributes())
            {
                if (attribute.Name == attributeName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Definieras med exakt namn   och exakt värde
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static bool HasAttributeWithValue(this XElement node, string attributeName, string attributeValue)
        {
            if (!node.HasAttributes)
            {
                return false;
            }
            foreach (var attribute in node.Attributes())
            {
                // The value is compared with ==, so the match is ordinal and case-sensitive: Yes
                // does not match yes.
                if (attribute.Name == attributeName && attribute.Value == attributeValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Definieras med exakt namn   och värde enligt Regex
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        public static bool HasAttributeRegex(this XElement node, string attributeName, string pattern)
        {
            if (!node.HasAttributes)
            {
                return false;
            }
            foreach (var attribute in node.Attributes())
            {
                if (attribute.Name == attributeName && attribute.Value != null)
                {
                    // The pattern is case-insensitive and ignores unescaped whitespace, so a b
                    // matches ab. The match is unanchored, so ab also matches xaby. The regex is
                    // built only after the attribute is found, so an invalid pattern throws only
                    // for nodes that have that attribute.
                    var r = new System.Text.RegularExpressions.Regex(pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace);
                    return r.Match(attribute.Value).Success;
                }
            }
            return false;
        }

        /// <summary>
        ///Definieras med exakt namn och ett värde som INNEHÅLLER attributeValue.
        /// </summary>
        /// <param name="node"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static bool HasAttributeWhichContainsValue(this XElement node, string attributeName, string attributeValue)
        {
            if (!node.HasAttributes)
            {
                return false;
            }
            foreach (var attribute in node.Attributes())
            {
                // Contains is ordinal and case-sensitive. An empty attributeValue matches any
                // present attribute, and a null one throws once the attribute is found.
                if (attribute.Name == attributeName && attribute.Value != null && attribute.Value.Contains(attributeValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Walks up through every ancestor, nearest first, not only the direct parent, and compares
        /// full XNames including namespace. For example, in
        /// &lt;a&gt;&lt;b&gt;&lt;c/&gt;&lt;/b&gt;&lt;/a&gt;, c.HasParent("a") is true. A root
        /// element gives false.
        /// </summary>
        public static bool HasParent(this XElement node, XName parentName)
        {
            if (node.Parent == null)
            {
                return false;
            }
            else if (node.Parent.Name == parentName)
            {
                return true;
            }
            else
            {
                return node.Parent.HasParent(parentName);
            }
        }

        public static XAttribute AddOrUpdateAttribute(this XElement e, string attributeLocalName, object value)
        {
            if (e.IsNotNull())
            {
                // Looks the attribute up by a name without namespace, so an existing x:id is not
                // updated and a separate id is added.
                var attribute = e.Attribute(attributeLocalName);
                if (attribute.IsNull())
                {
                    attribute = new XAttribute(attributeLocalName, value);
                    e.Add(attribute);
                }
                else
                {
                    // Updating keeps the same XAttribute instance and its position; only new
                    // attributes go to the end.
                    attribute.SetValue(value);
                }
                return attribute;
            }
            // A null element gives null rather than throwing.
            return null;
        }

        public static XElement Clone(this XElement x)
        {
            if (x.IsNotNull())
            {
                try
                {
                    // Parsing the element's text gives a detached copy with no parent. If parsing
                    // throws, the file-based copy is tried, and if that also throws, the result is
                    // null.
                    return XElement.Parse(x.ToString().Trim());
                }
                catch
                {
                    try
                    {
                        return clone(x);
                    }
                    catch { }

                }
            }
            return null;
        }

        public static XElement RemoveAttribute(this XElement e, string attributeLocalName)
        {
            if (e != null)
            {
                // Matches on local name only, so id removes both id and x:id.
                IEnumerable<XAttribute> xal =
                    from x in e.Attributes() where (x.Name.LocalName == attributeLocalName) select x;
                if (xal.Count() > 0)
                {
                    // Remove on the sequence takes a snapshot before deleting, so deleting the
                    // matched attributes does not disturb the query over them.
                    xal.Remove();
                }
            }
            // Returns the same element for chaining, or null for null input.
            return e;
        }

        private static XElement clone(XElement x)
        {
            // Copies by saving to a temporary file and loading it back. The file is deleted in
            // finally, and any delete error is ignored, so a failed delete leaves the file behind.
            var tempFilePath = CommonSharedStringExtensions.FileGetTempFilePath("xml");
            try
            {
                x.Save(tempFilePath);
                return XElement.Load(tempFilePath);
            }
            finally
            {
                try
                {
                    File.Delete(tempFilePath);
                }
                catch { }
            }
        }

        public static XElement NextElement(this XElement e)
        {
            if (e.IsNotNull())
            {
                // Skips text and comment nodes between siblings; the last element, or a null
                // element, gives null.
                return e.ElementsAfterSelf().FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Returns the direct child elements with the given name (namespace included). A null
        /// element gives an empty sequence.
        /// </summary>
        public static IEnumerable<XElement> Children(this XElement e, XName name)
        {
            return e.IsNotNull() ? e.Elements(name) : Enumerable.Empty<XElement>();
        }

        /// <summary>
        /// Sets the attribute to the value on the element and on its descendants whose local name is
        /// one of the given names and that already hold the attribute. Returns the same element.
        /// </summary>
        public static XElement RenameAttributeValue(this XElement e, string attributeName, string value, string[] localNames)
        {
            if (e.IsNotNull() && localNames != null)
            {
                // Element names match by local name, but the attribute must have no namespace, and
                // elements lacking the attribute are left alone. For example, with localNames p,
                // both <p> and <w:p> holding style get the new value.
                foreach (var x in e.DescendantsAndSelf().Where(x => localNames.Contains(x.Name.LocalName) && x.Attribute(attributeName) != null))
                    x.Attribute(attributeName).Value = value;
            }
            return e;
        }

        public static string GetAttributeValue(this XElement e, string attributeName, string defaultValue = null)
        {
            // A missing attribute gives defaultValue only when it passes IsNotNullOrEmpty, and an
            // empty string otherwise. With the default null, a missing attribute therefore gives
            // an empty string rather than null.
            if (e.HasAttribute(attributeName))
            {
                return e.Attribute(attributeName).Value;
            }
            else if (defaultValue.IsNotNullOrEmpty())
            {
                return defaultValue;
            }
            return string.Empty;
        }

        #region FirstOrDefaultElementByName, LastOrDefaultElementByName, ElementsByName        

        /// <param name="localName">Utan prefix</param>
        public static bool HasName(this XElement e, string localName)
        {
            // Ignores namespace and prefix, so <w:p> and <p> both have the name p.
            return e.Name.LocalName == localName;
        }

        /// <param name="localName">Utan prefix</param>
        public static XElement FirstOrDefaultElementByName(this XElement e, string localName)
        {
            // Searches direct children only, in document order.
            return e.Elements().Where(x => x.Name.LocalName == localName).FirstOrDefault();
        }

        /// <summary>
        /// Throws exception om false. Är som FirstOrDefault
        /// </summary>
        /// <param name="e"></param>
        /// <param name="localName"></param>
        /// <returns></returns>
        public static XElement FirstElementByName(this XElement e, string localName)
        {
            // First throws InvalidOperationException when no child matches.
            return e.Elements().Where(x => x.Name.LocalName == localName).First();
        }

        /// <param name="localName">Utan prefix</param>
        public static XElement LastOrDefaultElementByName(this XElement e, string localName)
        {
            // The last match in document order among direct children.
            return e.Elements().Where(x => x.Name.LocalName == localName).LastOrDefault();
        }

        /// <summary>
        /// Throws exception om false. Är som LastOrDefault
        /// </summary>
        /// <param name="e"></param>
        /// <param name="localName"></param>
        /// <returns></returns>
        public static XElement LastElementByName(this XElement e, string localName)
        {
            // Last throws InvalidOperationException when no child matches.
            return e.Elements().Where(x => x.Name.LocalName == localName).Last();
        }

        /// <param name="localName">Utan prefix</param>
        public static List<XElement> ElementsByName(this XElement e, string localName)
        {
            // Builds a new list on each call; the list is empty when nothing matches.
            return e.Elements().Where(x => x.Name.LocalName == localName).ToList();
        }

        #endregion

        #region FirstOrDefaultElementByAttributeValue, LastOrDefaultElementByAttributeValue, ElementsByAttributeValue

        /// <param name="attributeName">Utan prefix</param>
        public static XElement FirstOrDefaultElementByAttributeValue(this XElement e, string attributeName, string attributeValue)
        {
            // Uses GetAttributeValue, so with an empty attributeValue a child that lacks the
            // attribute also matches, while a null attributeValue never matches.
            return e.Elements().Where(x => x.GetAttributeValue(attributeName) == attributeValue).FirstOrDefault();
        }

        /// <summary>
        /// Throws exception om false. Är som FirstOrDefault
        /// </summary>
        /// <param name="e"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static XElement FirstElementByAttributeValue(this XElement e, string attributeName, string attributeValue)
        {
            // First throws InvalidOperationException when no child has the value.
            return e.Elements().Where(x => x.GetAttributeValue(attributeName) == attributeValue).First();
        }

        /// <param name="attributeName">Utan prefix</param>
        public static XElement LastOrDefaultElementByAttributeValue(this XElement e, string attributeName, string attributeValue)
        {
            return e.Elements().Where(x => x.GetAttributeValue(attributeName) == attributeValue).LastOrDefault();
        }

        /// <summary>
        /// Throws exception om false. Är som LastOrDefault
        /// </summary>
        /// <param name="e"></param>
        /// <param name="attributeName"></param>
        /// <param name="attributeValue"></param>
        /// <returns></returns>
        public static XElement LastElementByAttributeValue(this XElement e, string attributeName, string attributeValue)
        {
            return e.Elements().Where(x => x.GetAttributeValue(attributeName) == attributeValue).Last();
        }

        /// <param name="attributeName">Utan prefix</param>
        public static List<XElement> ElementsByAttributeValue(this XElement e, string attributeName, string attributeValue)
        {
            return e.Elements().Where(x => x.GetAttributeValue(attributeName) == attributeValue).ToList();
        }

        #endregion

        #region FirstOrDefaultDescendantByName

        /// <summary>
        /// Returns the first descendant of this element with the given name, or null. Can be self
        /// </summary>
        /// <param name="e"></param>
        /// <param name="localName"></param>
        /// <returns></returns>
        public static XElement FirstOrDefaultDescendantByName(this XElement e, string localName, bool ignoreSelf = true)
        {
            // Descendants come in document order, so the outer of two nested matches comes first.
            // For example, in <a><b><a/></b></a>, searching for a from the root gives the inner a,
            // and with ignoreSelf false it gives the root itself.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.Name.LocalName == localName).FirstOrDefault() :
                e.DescendantsAndSelf().Where(x => x.Name.LocalName == localName).FirstOrDefault();
        }

        public static XElement FirstDescendantByName(this XElement e, string localName, bool ignoreSelf = true)
        {
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.Name.LocalName == localName).First() :
                e.DescendantsAndSelf().Where(x => x.Name.LocalName == localName).First();
        }

        public static XElement LastOrDefaultDescendantByName(this XElement e, string localName, bool ignoreSelf = true)
        {
            // Last in document order is the match that opens latest: in <r><x><x/></x></r> it is
            // the inner x.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.Name.LocalName == localName).LastOrDefault() :
                e.DescendantsAndSelf().Where(x => x.Name.LocalName == localName).LastOrDefault();
        }

        public static XElement LastDescendantByName(this XElement e, string localName, bool ignoreSelf = true)
        {
            // Last throws InvalidOperationException when nothing matches.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.Name.LocalName == localName).Last() :
                e.DescendantsAndSelf().Where(x => x.Name.LocalName == localName).Last();
        }

        public static List<XElement> DescendantsByName(this XElement e, string localName, bool ignoreSelf = true)
        {
            // With ignoreSelf false, the element itself comes first in the list when its name
            // matches.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.Name.LocalName == localName).ToList() :
                e.DescendantsAndSelf().Where(x => x.Name.LocalName == localName).ToList();
        }

        #endregion

        #region FirstDescendantByAttributeValue

        /// <param name="attributeName">Utan prefix</param>
        /// <param name="ignoreSelf">If self is left out. Default true</param>
        public static XElement FirstOrDefaultDescendantByAttributeValue(this XElement e, string attributeName, string attributeValue, bool ignoreSelf = true)
        {
            // Same empty-value rule as the child finders: descendants lacking the attribute match
            // an empty attributeValue, and with ignoreSelf false this includes the element itself.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.GetAttributeValue(attributeName) == attributeValue).FirstOrDefault() :
                e.DescendantsAndSelf().Where(x => x.GetAttributeValue(attributeName) == attributeValue).FirstOrDefault();
        }

        /// <param name="attributeName">Utan prefix</param>
        /// <param name="ignoreSelf">If self is left out. Default true</param>
        public static XElement FirstDescendantByAttributeValue(this XElement e, string attributeName, string attributeValue, bool ignoreSelf = true)
        {
            // First throws InvalidOperationException when no element has the value.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.GetAttributeValue(attributeName) == attributeValue).First() :
                e.DescendantsAndSelf().Where(x => x.GetAttributeValue(attributeName) == attributeValue).First();
        }

        /// <param name="attributeName">Utan prefix</param>
        /// <param name="ignoreSelf">If self is left out. Default true</param>
        public static XElement LastOrDefaultDescendantByAttributeValue(this XElement e, string attributeName, string attributeValue, bool ignoreSelf = true)
        {

            // Scans the whole subtree before returning the last match.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.GetAttributeValue(attributeName) == attributeValue).LastOrDefault() :
                e.DescendantsAndSelf().Where(x => x.GetAttributeValue(attributeName) == attributeValue).LastOrDefault();
        }

        /// <param name="attributeName">Utan prefix</param>
        /// <param name="ignoreSelf">If self is left out. Default true</param>
        public static XElement LastDescendantByAttributeValue(this XElement e, string attributeName, string attributeValue, bool ignoreSelf = true)
        {
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.GetAttributeValue(attributeName) == attributeValue).Last() :
                e.DescendantsAndSelf().Where(x => x.GetAttributeValue(attributeName) == attributeValue).Last();
        }

        /// <param name="attributeName">Utan prefix</param>
        /// <param name="ignoreSelf">If self is left out. Default true</param>
        public static List<XElement> DescendantsByAttributeValue(this XElement e, string attributeName, string attributeValue, bool ignoreSelf = true)
        {
            // None of the descendant finders checks e for null, so a null element throws.
            return (ignoreSelf) ?
                e.Descendants().Where(x => x.GetAttributeValue(attributeName) == attributeValue).ToList() :
                e.DescendantsAndSelf().Where(x => x.GetAttributeValue(attributeName) == attributeValue).ToList();
        }

        #endregion
    }
}
