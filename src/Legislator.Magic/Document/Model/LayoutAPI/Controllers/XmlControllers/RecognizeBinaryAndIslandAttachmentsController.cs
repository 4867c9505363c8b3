/*
 * Turns top-level image and attachment elements that carry a bookmark child into bare image
 * entries. Image elements without a bookmark are dropped. Those with one get naglowek, tytul and
 * hiperlacze set to "nie", receive nazwa from the bookmark, and lose all their children.
 * Attachments with a bookmark are then renamed to image and treated the same way.
 */
using CommonShared;
using CommonShared.Extensions;
using Legislator.Common;
using Legislator.Enumerations;
using System;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class RecognizeBinaryAndIslandAttachmentsController : IDisposable
    {
        public void Dispose()
        {
        }

        public XElement Execute(XElement xml)
        {
            // Repair must run before conversion. Converted elements have no children left, so the
            // removal of images without a bookmark would delete them if it ran afterwards.
            xml = RepairRecognizedBinaryAttachments(xml);
            xml = ConvertAttachmentsToBinaryAttachments(xml); // należy wykonywać najpóźniej tutaj
            return xml;
        }

        private XElement RepairRecognizedBinaryAttachments(XElement xml)
        {
            xml = RemoveEmptyParagraphsWithoutBookmark(xml);

            // Only direct children of the act are considered here, not images nested deeper.
            var attachmentsToConvert = xml.Elements(N(LegalActUnit.Image.GetElementName())).Where(x => x.HasElement("zakladka")); ;

            if (attachmentsToConvert.Count() > 0)
            {
                foreach (var paragraph in attachmentsToConvert)
                {
                    // The nazwa value is read from the bookmark before the children, the bookmark
                    // included, are removed on the next line.
                    paragraph.Add(new XAttribute("naglowek", "nie"),
                                  new XAttribute("tytul", "nie"),
                                  new XAttribute("hiperlacze", "nie"),
                                  new XAttribute("nazwa", paragraph.Element(N("zakladka")).Attribute("nazwa").Value));
                    paragraph.Elements().Remove();
                }
            }

            return xml;
        }

        private XElement RemoveEmptyParagraphsWithoutBookmark(XElement xml)
        {
            // Runs before the repair loop, so that loop only sees images that still have a
            // bookmark.
            var attachmentsToRemove = xml.Elements(N(LegalActUnit.Image.GetElementName())).Where(x => !x.HasElement("zakladka"));

            if (attachmentsToRemove.Count() > 0)
            {
                attachmentsToRemove.Remove();
            }

            return xml;
        }

        private XElement ConvertAttachmentsToBinaryAttachments(XElement xml)
        {
            var attachmentsToConvert = xml.Elements(N(LegalActUnit.Attachment.GetElementName())).Where(x => x.HasElement("zakladka"));

            if (attachmentsToConvert.Count() > 0)
            {
                foreach (var paragraph in attachmentsToConvert)
                {
                    // Renaming in place keeps the element's position among the act's children.
                    paragraph.Name = N(LegalActUnit.Image.GetElementName());
                    paragraph.Add(new XAttribute("naglowek", "nie"),
                                  new XAttribute("tytul", "nie"),
                                  new XAttribute("hiperlacze", "nie"),
                                  new XAttribute("nazwa", paragraph.Element(N("zakladka")).Attribute("nazwa").Value));
                    paragraph.Elements().Remove();
                }
            }

            return xml;
        }

        private XName N(string localName)
        {
            return EdapConsts.N(localName);
        }
    }
}
