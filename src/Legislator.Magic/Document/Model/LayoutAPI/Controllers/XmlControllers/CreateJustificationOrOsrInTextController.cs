/*
 * Gathers the content that follows a justification or OSR attachment element into that element.
 * Execute walks the root's children in order and remembers the latest element of the requested
 * kind. It moves every later sibling into that element until it meets a unit that starts other
 * content, such as a point, letter, dash, attachment, or the other of the two kinds, and the walk
 * ends there. CreateJustificationName then marks each such element with a header attribute and
 * drops its leading runs.
 */
using CommonShared.Extensions;
using Legislator.Enumerations;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class CreateJustificationOrOsrInTextController : IDisposable
    {
        public XElement Execute(XElement xml, LegalActUnit unitTypeToBuild)
        {
            // The opposite kind serves as a stop marker. Building a justification stops at an OSR
            // element, and any other requested kind stops at a justification.
            LegalActUnit JustificationOrOsrUnit = unitTypeToBuild == LegalActUnit.JustificationAttachmentInDocumentText ? LegalActUnit.OsrAttachmentInDocumentText : LegalActUnit.JustificationAttachmentInDocumentText;

            XElement JustificationOrOsrElement = null;
            foreach (var element in xml.Elements().ToArray())
            {
                if (element.Name.LocalName == unitTypeToBuild.GetElementName())
                {
                    JustificationOrOsrElement = element;
                }
                else
                {
                    // Siblings before the first element of the requested kind stay where they are.
                    if (JustificationOrOsrElement.IsNotNull())
                    {
                        if (element.Name.LocalName == LegalActUnit.NestedAttachment.GetElementName()
                            || element.Name.LocalName == LegalActUnit.Point.GetElementName() || element.Name.LocalName == LegalActUnit.Letter.GetElementName()
                            || element.Name.LocalName == LegalActUnit.Attachments.GetElementName() || element.Name.LocalName == LegalActUnit.Attachment.GetElementName()
                            || element.Name.LocalName == JustificationOrOsrUnit.GetElementName() || element.Name.LocalName == LegalActUnit.Dash.GetElementName())
                        {
                            // The break ends the whole walk, so any element of the requested kind
                            // after this point collects nothing.
                            break;
                        }

                        if (element.Name.LocalName != LegalActUnit.Letter.GetElementName())
                        {
                            element.Remove();
                            JustificationOrOsrElement.Add(element);
                        }
                    }
                }
            }

            xml = CreateJustificationName(xml, unitTypeToBuild);
            return xml;
        }

        private XElement CreateJustificationName(XElement xml, LegalActUnit unitTypeToBuild)
        {
            // Only direct children of the root are handled. The header attribute is added only
            // when missing, and an existing value is kept.
            foreach (var element in xml.Elements(N(unitTypeToBuild.GetElementName())))
            {
                AddHeaderAttribute(element);

                // Leading run children are removed up to the first non-run child; runs after that
                // stay.
                foreach (var item in element.Elements().ToArray())
                {
                    if (item.Name.LocalName != LegalActUnit.Run.GetElementName())
                    {
                        break;
                    }
                    item.Remove();
                }
            }

            return xml;
        }

        private void AddHeaderAttribute(XElement justificationOnOsrElement)
        {
            if (!justificationOnOsrElement.HasAttribute("naglowek"))
            {
                justificationOnOsrElement.Add(new XAttribute("naglowek", "tak"));
            }
        }

        private XName N(string localName)
        {
            return Legislator.Common.EdapConsts.N(localName);
        }

        public void Dispose()
        {
        }
    }
}
