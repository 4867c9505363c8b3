/*
 * Turns one attachment element into a HeaderDataArgs describing the header to render. It holds the
 * number, whether a header and a title are wanted, any custom do-aktu text, the parent attachment
 * number and a title obtained through XmlInfo. The element is given at construction, and every
 * read in GetHeaderOptions is made against it.
 */
using Solmeren.Zipx.Common;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.XML
{
    /// <summary>
    /// Warstwa do parsowania
    /// </summary>
    internal class BinaryAttachmentHeaderParser
    {
        const string AttributeName_Nr = "nr";

        const string AttriubuteName_Naglowek = "naglowek";

        const string AttriubuteName_Tytul = "tytul";

        const string Name_Tak = "tak";

        const string elementName_DoAKTU = "do-aktu";

        /// <summary>
        /// This attribute is written by XmlDocumentController onto attachments nested inside
        /// another numbered attachment.
        /// </summary>
        const string parentAttachmentNr = "ParentAttachmentNR";

        private XElement xml;

        private IRedactionSettings redactionSettings;

        public BinaryAttachmentHeaderParser(XElement xmlatachment, IRedactionSettings redactionSettings)
        {
            xml = xmlatachment;
            this.redactionSettings = redactionSettings;
        }

        private string GetTitleElementFromAttachmentElement(XElement xmlAttachment)
        {
            XmlInfo info = new XmlInfo() { Xml = xmlAttachment };
            return info.Title;
        }

        public HeaderDataArgs GetHeaderOptions()
        {
            HeaderDataArgs returnValue = new HeaderDataArgs();
            returnValue.AttachmentXml = xml;

            if (xml.HasAttribute(AttributeName_Nr))
            {
                returnValue.AttachmentNumber = xml.Attribute(AttributeName_Nr).Value;
            }

            // Flags are set only for the exact, case-sensitive value "tak"; any other value or a
            // missing attribute leaves them false.
            if (xml.HasAttribute(AttriubuteName_Naglowek) && (xml.Attribute(AttriubuteName_Naglowek).Value == Name_Tak))
            {
                returnValue.GenerateHeader = true;
            }

            if (xml.HasAttribute(AttriubuteName_Tytul) && (xml.Attribute(AttriubuteName_Tytul).Value == Name_Tak))
            {
                returnValue.GenerateAttachmentTitle = true;
            }

            // UseUserCustomText is set whenever a do-aktu child exists, even if it yields no text
            // lines.
            if (xml.HasElement(elementName_DoAKTU))
            {
                returnValue.CustomText = ParseCustomTextToList(xml);
                returnValue.UseUserCustomText = true;
            }

            if (xml.HasAttribute(parentAttachmentNr))
            {
                returnValue.ParentAttachmentNR = xml.Attribute(parentAttachmentNr).Value;
            }

            returnValue.AttachmentTitle = GetTitleElementFromAttachmentElement(xml);

            return returnValue;
        }

        private List<string> ParseCustomTextToList(XElement xml)
        {
            List<string> returnValue = new List<string>();
            // Only the first direct do-aktu child is used; any later ones are ignored.
            XElement customTextElement = xml.Elements().Where(e => e.Name.LocalName == elementName_DoAKTU).FirstOrDefault();
            if (customTextElement != null)
            {
                // Text nodes are taken at any depth in document order, so inline markup splits the
                // text into separate entries: <do-aktu>A<b>B</b>C</do-aktu> gives "A", "B", "C".
                // Empty text is skipped, but whitespace-only text is kept.
                IEnumerable<XText> nodes = from node in customTextElement.DescendantNodes()
                                           where node is XText
                                           select (XText)node;

                foreach (var item in nodes)
                {
                    string text = item.Value;
                    if (!string.IsNullOrEmpty(text))
                    {
                        returnValue.Add(text);
                    }
                }
            }

            return returnValue;
        }
    }
}
