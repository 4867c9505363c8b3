/*
 * Merges neighbouring run elements into one wherever both carry the same set of attribute names;
 * attribute values are not compared. Execute applies this to the children of each direct child of
 * the root, then to the children of the root's dash and paragraph children, and finally to the
 * children of every cell inside top-level tables. The input tree is changed in place and the same
 * root is returned.
 */
using Legislator.Enumerations;
using CommonShared.Extensions;
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class ConcatFragmentsController : IDisposable
    {
        public void Dispose()
        {

        }

        public XElement Execute(XElement xml)
        {
            ConnectXmlFragments(xml.Elements());
            ConnectXmlFragments(xml.Elements(N(LegalActUnit.Dash.GetElementName())));
            ConnectXmlFragments(xml.Elements(N(LegalActUnit.Par.GetElementName())));
            ConnectXmlFragmentsInTables(xml);
            return xml;
        }

        private void ConnectXmlFragmentsInTables(XElement xml)
        {
            foreach (var table in xml.Elements(N(LegalActUnit.Table.GetElementName())))
            {
                ConnectXmlFragments(table.Descendants(N(LegalActUnit.Cell.GetElementName())));
            }
        }

        /// <summary>
        /// Each container's children are copied to an array first, because merging removes siblings
        /// while the loop runs. Containers without children are skipped.
        /// </summary>
        private void ConnectXmlFragments(IEnumerable<XElement> e)
        {
            if (e.IsNotNull() && e.Count() > 0)
            {
                foreach (var paragraph in e)
                {
                    if (paragraph.HasElements)
                    {
                        foreach (var element in paragraph.Elements().ToArray())
                        {
                            var lastElement = element;
                            if (lastElement.Name.LocalName == LegalActUnit.Run.GetElementName())
                            {
                                lastElement = ConnectWithnextFragment(lastElement);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The name check runs both ways: every attribute name of one run must exist on the other.
        /// When they match, the next run's nodes move to the end of this run, and the check repeats
        /// with the new neighbour, so a chain folds into the first run. Example: runs with
        /// attributes {a,b}, {b,a} and {a} give one run holding the first two contents, followed by
        /// the third unchanged.
        /// </summary>
        private XElement ConnectWithnextFragment(XElement element)
        {
            var nextElement = element.NextElement();
            if (nextElement.IsNotNull() && nextElement.Name.LocalName == LegalActUnit.Run.GetElementName())
            {
                bool attributesAreEqual = true;
                foreach (var att in nextElement.Attributes())
                {
                    if (element.Attribute(att.Name).IsNull())
                    {
                        attributesAreEqual = false;
                        break;
                    }
                }
                foreach (var att in element.Attributes())
                {
                    if (nextElement.Attribute(att.Name).IsNull()) 
                    {
                        attributesAreEqual = false;
                        break;
                    }
                }

                if (attributesAreEqual)
                {
                    nextElement.Remove();
                    element.Add(nextElement.Nodes());
                    return ConnectWithnextFragment(element);
                }
            }
            return element;
        }

        private XName N(string localName)
        {
            return Legislator.Common.EdapConsts.N(localName);
        }
    }
}
