/*
 * Reshapes the act's top-level children so that content following an attachment element moves
 * inside it. Each attachment then gets a nested unit tree and a name element built from its
 * leading runs. Execute does the moving, then calls BuildNestedUnitsTreeInAttachments and
 * CreateAttachmentName in that order, so the tree is built and the name is taken from content
 * already moved in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared;
using CommonShared.Extensions;
using Legislator.Common;
using Legislator.Enumerations;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class MoveElementsToAttachmentsController : IDisposable
    {
        public void Dispose()
        {
        }

        public XElement Execute(XElement xml)
        {
            // Holds the most recent attachment seen. Elements before the first attachment stay
            // where they are, because this is still null when they are reached.
            XElement xmlAttachment = null;

            // ToArray takes a snapshot so that elements can be removed from xml during the loop.
            foreach (var element in xml.Elements().ToArray())
            {
                if (element.Name.LocalName == LegalActUnit.Attachment.GetElementName())
                {
                    xmlAttachment = element;
                    continue;
                }

                if (xmlAttachment.IsNotNull())
                {
                    // Reaching any of these units ends the whole loop, so nothing after it is
                    // moved, not even content following later attachments.
                    if (element.Name.LocalName == LegalActUnit.Image.GetElementName()
                        || element.Name.LocalName == LegalActUnit.Signatures.GetElementName()
                        || element.Name.LocalName == LegalActUnit.CommissionInfo.GetElementName()
                        || element.Name.LocalName == LegalActUnit.AddressingData.GetElementName()
                        || element.Name.LocalName == LegalActUnit.OsrAttachmentInDocumentText.GetElementName()
                        || element.Name.LocalName == LegalActUnit.MinisterData.GetElementName()
                        || element.Name.LocalName == LegalActUnit.JustificationAttachmentInDocumentText.GetElementName())
                        break;

                    // Sound-marker visualisation elements are skipped and left in place, and the
                    // scan goes on past them.
                    if (element.Name.LocalName != LegalActUnit.AreaOfSoundMarkerVisualisation.GetElementName())
                    {
                        // Removing first makes this a move; adding an element that still has a
                        // parent would add a copy and leave the original behind.
                        element.Remove();
                        xmlAttachment.Add(element);
                    }
                }
            }

            BuildNestedUnitsTreeInAttachments(xml);
            xml = CreateAttachmentName(xml);

            return xml;
        }

        private void BuildNestedUnitsTreeInAttachments(XElement xml)
        {
            // The query is lazy, so each Count and ElementAt call re-reads the current children,
            // including replacements made in earlier iterations.
            IEnumerable<XElement> attachments = xml.Elements().Where(e => e.Name.LocalName == LegalActUnit.Attachment.GetElementName());

            using (BuildRedactionalUnitsTreeController controller = new BuildRedactionalUnitsTreeController())
            {
                for (int i = 0; i < attachments.Count(); i++)
                {
                    attachments.ElementAt(i).ReplaceWith(controller.Execute(attachments.ElementAt(i)));
                }
            }
        }

        private XElement CreateAttachmentName(XElement xml)
        {
            XElement xmlParagraph = null;

            // Matches by qualified name through N, whereas Execute compares local names only.
            IEnumerable<XElement> attachments = xml.Elements(N(LegalActUnit.Attachment.GetElementName()));

            foreach (var attachment in attachments)
            {
                AddAttributeDoNotRenderNumbersOfUnits(attachment);

                XElement[] attachmentElements = attachment.Elements().ToArray();

                xmlParagraph = new XElement(N(LegalActUnit.AttachmentName.GetElementName()));

                // Only the unbroken sequence of Run elements at the start is taken; for children
                // Run, Run, another element, Run, just the first two are moved.
                for (int i = 0; i < attachmentElements.Length; i++)
                {
                    XElement runElement = attachmentElements[i];
                    if (runElement.Name.LocalName != LegalActUnit.Run.GetElementName())
                        break;

                    runElement.Remove();

                    xmlParagraph.Add(runElement);
                }

                // If the moved fragments carry no text, no title is added and those fragments are
                // put back at the start of the attachment with their page breaks.
                if (xmlParagraph.Value.IsNotNullOrEmpty())
                {
                    // Only the first page-break child of each run is removed, because Element
                    // returns a single match.
                    foreach (XElement runElement in xmlParagraph.Elements())
                        RemovePageBreakFromRun(runElement);

                    attachment.AddFirst(xmlParagraph);
                }
                else
                    attachment.AddFirst(xmlParagraph.Elements().ToArray());
            }
            
            return xml;
        }

        private XElement RemovePageBreakFromRun(XElement element)
        {
            XElement xmlElement = element.Element(N("podzial-strony"));

            if (xmlElement.IsNotNull())
            {
                xmlElement.Remove();
            }

            return element;
        }

        private void AddAttributeDoNotRenderNumbersOfUnits(XElement attachment)
        {
            // Keeps any value the attachment already has for this attribute and sets "tak" only
            // when the attribute is absent.
            if (!attachment.HasAttribute("nie-renderuj-numerow-jednostek"))
                attachment.Add(new XAttribute("nie-renderuj-numerow-jednostek", "tak"));
        }

        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
    }
}
