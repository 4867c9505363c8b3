/*
 * Extracts RTF text from the attachments XML. The main text lives under Tekst/RTF and the
 * explanations under Objasnienia/RTF; if either level is missing, the result is an empty string
 * rather than null.
 */
using GALRIZO.BestiaPlugin.Utils;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.XMLParser
{
    internal class RtfDocumentParser
    {
        public string GetExplanationRft(XElement xmlAttachment)
        {
            var descriptionOfAttachment = string.Empty;
            if (xmlAttachment.HasElement("Objasnienia"))
            {
                descriptionOfAttachment = GetRTFElementValue(xmlAttachment.Element("Objasnienia"));
            }
            return descriptionOfAttachment;
        }
        public string GetMainDocumentRft(XElement xmlAttachment)
        {
            var rtf = string.Empty;
            if (xmlAttachment.HasElement("Tekst"))
            {
                rtf = GetRTFElementValue(xmlAttachment.Element("Tekst"));
            }
            return rtf;
        }
        private static string GetRTFElementValue(XElement textEl)
        {
            var rtf = string.Empty;
            if (textEl.HasElement("RTF"))
            {
                var rtfEl = textEl.Element("RTF");
                // Value joins all descendant text of the RTF element, so any child markup inside
                // it is flattened to plain text.
                rtf = rtfEl.Value;
            }
            return rtf;
        }

    }
}
