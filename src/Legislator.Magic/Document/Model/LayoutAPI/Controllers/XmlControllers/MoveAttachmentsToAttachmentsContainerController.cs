/*
 * Wraps the root's attachment and nested attachment children in a single attachments container
 * with a generated id and nr-akapitu 0. The container is inserted where the first attachment
 * stood. Every later attachment is moved into it in order, even past other elements in between.
 * With no attachments the container is never added.
 */
using CommonShared.Extensions;
using Legislator.Enumerations;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class MoveAttachmentsToAttachmentsContainerController : IDisposable
    {
        public void Dispose()
        {
        }

        public XElement Execute(XElement xml)
        {
            var attachmentsContainer = new XElement(N(LegalActUnit.Attachments.GetElementName()),
                    new XAttribute("id", string.Empty.GenerateId()), new XAttribute("nr-akapitu", 0));

            bool attachmentsContainerAdded = false;

            // The children are copied to an array because the loop removes them from the root.
            foreach (var element in xml.Elements().ToArray())
            {
                if (element.Name.LocalName == LegalActUnit.Attachment.GetElementName() || element.Name.LocalName == LegalActUnit.NestedAttachment.GetElementName())
                {
                    if (!attachmentsContainerAdded)
                    {
                        attachmentsContainerAdded = true;
                        element.AddBeforeSelf(attachmentsContainer);
                    }
                    element.Remove();
                    attachmentsContainer.Add(element);
                }
            }

            return xml;
        }

        private XName N(string localName)
        {
            return Legislator.Common.EdapConsts.N(localName);
        }
    }
}
