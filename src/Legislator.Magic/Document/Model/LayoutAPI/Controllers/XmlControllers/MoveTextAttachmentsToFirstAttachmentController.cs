/*
 * Moves a text-attachments element found among the act's top-level children into the first
 * attachment that follows it, as that attachment's first child, then stops. If several appear
 * before that attachment, only the last one is moved. If there is none, or no attachment follows,
 * nothing changes.
 */
using CommonShared;
using CommonShared.Extensions;
using Legislator.Enumerations;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class MoveTextAttachmentsToFirstAttachmentController : IDisposable
    {
        public void Dispose()
        {
            
        }

        public XElement Execute(XElement xml)
        {
            XElement textAttachmentsXml = null;

            foreach (var element in xml.Elements().ToArray())
            {
                if (element.Name.LocalName == LegalActUnit.TextAttachments.GetElementName())
                {
                    textAttachmentsXml = element;
                    continue;
                }

                if (textAttachmentsXml.IsNotNull() && element.Name.LocalName == LegalActUnit.Attachment.GetElementName())
                {
                    textAttachmentsXml.Remove();

                    element.AddFirst(textAttachmentsXml);

                    break;
                }
            }

            return xml;
        }
    }
}
