/*
 * Rewrites namespaces, finds child elements by local name and walks ancestors in LINQ to XML
 * trees. ReplaceAllNamespaces edits the given tree in place, while RemoveAllNamespaces builds a
 * new one.
 */
using CommonShared.Extensions;
using System;
using System.Linq;
using System.Xml.Linq;

namespace LegislatorWord.Common.Extensions
{
    public static class XElementEx
    {
        public static XElement ReplaceAllNamespaces(this XElement e, string namespaceName)
        {
            if (e.IsNotNull())
            {
                // The element name moves into namespaceName. Attributes that have a namespace are
                // removed and re-added with only their local name, except rsidR, rsidRPr and
                // rsidRDefault, which are dropped; attributes without a namespace stay as they
                // are.
                e.Name = XName.Get(e.Name.LocalName, namespaceName);
                var xAtts = (from x in e.Attributes()
                             where x.Name.NamespaceName.IsNotNullOrEmpty()
                             select x).ToArray();

                // The attributes were first copied to an array, so removing and adding them does
                // not disturb an ongoing enumeration of e.Attributes().
                for (int i = 0; i < xAtts.Length; i++)
                {
                    var attName = xAtts[i].Name.LocalName;
                    var attVal = xAtts[i].Value;
                    xAtts[i].Remove();

                    if (attName != "rsidR" && attName != "rsidRPr" && attName != "rsidRDefault")
                        e.Add(new XAttribute(attName, attVal));
                }

                if (e.HasElements)
                    foreach (XElement el in e.Elements().ToArray())
                        ReplaceAllNamespaces(el, namespaceName);
            }
            return e;
        }
        public static XElement RemoveAllNamespaces(this XElement xmlDocument)
        {
            // A leaf element keeps its value and attributes, which are copied as they are, so
            // attribute namespaces remain. For an element with children only the rebuilt children
            // are kept; its attributes and any mixed text are not carried over.
            if (!xmlDocument.HasElements)
            {
                XElement xElement = new XElement(xmlDocument.Name.LocalName);
                xElement.Value = xmlDocument.Value;

                foreach (var attribute in xmlDocument.Attributes())
                    xElement.Add(attribute);
                return xElement;
            }
            return new XElement(xmlDocument.Name.LocalName,
                                xmlDocument.Elements().Select(el => el.RemoveAllNamespaces()));
        }
        public static XElement GetChildElement(this XElement element, params string[] names)
        {
            if (element.IsNotNull())
                return GetElement(element, false, names);
            return null;
        }
        /// <summary>
        /// With descendants set, the search runs in document order and includes the element itself;
        /// otherwise only direct children are searched. Local names are matched through
        /// ContainsInTable, and the first hit or null is returned.
        /// </summary>
        public static XElement GetElement(this XElement element, bool descendants, params string[] names)
        {
            if (element.IsNotNull())
            {
                var xq = from xe in (descendants ? element.DescendantsAndSelf() : element.Elements())
                         where xe.Name.LocalName.ContainsInTable(true, names)
                         select xe;
                if (xq.Count() > 0)
                {
                    return xq.First();
                }
            }
            return null;
        }
        /// <summary>
        /// Walks up from the element itself and compares the full name, namespace included. Returns
        /// the nearest match, or null after passing the root.
        /// </summary>
        public static XElement GetParent(this XElement element, XName name)
        {
            if (element != null && name != null)
            {
                if (element.Name.Equals(name))
                    return element;

                if (element.Parent != null)
                    return element.Parent.GetParent(name);
            }
            return null;
        }
        public static int GetParentCount(this XElement element)
        {
            int c = 0;
            return GetParentCount(element, c);
        }
        /// <summary>
        /// Counts ancestors recursively: a root gives 0, and b in root/a/b gives 2.
        /// </summary>
        public static int GetParentCount(this XElement element, int count)
        {
            if (element.IsNotNull() && element.Parent.IsNotNull())
            {
                count++;
                return GetParentCount(element.Parent, count);
            }
            return count;
        }
    }
}
