using Microsoft.Office.Interop.Word;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    /// <summary>
    /// Produces the Word Open XML package of a whole document as a string.
    /// </summary>
    public class WordOpenXmlGetterController
    {
        public string GetXml(Microsoft.Office.Interop.Word.Document document)
        {
            var response = GetByWordOpenXmlGetter(document);

            // Any failure of the one-shot read comes back as null, so the chunked read runs
            // whenever the full read throws or yields nothing.
            if (string.IsNullOrEmpty(response))
            {
                response = GetByCustomWayFromParts(document);
            }

            return response;
        }

        private string GetByCustomWayFromParts(Microsoft.Office.Interop.Word.Document document)
        {
            var xmlParts = GetXmlPartsString(document);

            var xml = MergePartsAndGetWholeXml(xmlParts);

            return xml.ToString();
        }

        /// <summary>
        /// The first chunk supplies the w:document element, and the body nodes of every later chunk
        /// are appended after its last body node, in order, once the body's w:sectPr is dropped, so
        /// the body ends with the last chunk's w:sectPr alone. An empty list leaves wholeXml null and
        /// throws.
        /// </summary>
        private XElement MergePartsAndGetWholeXml(List<string> chunkXmlStringList)
        {
            XElement wholeXml = null;
            for (int i = 0; i < chunkXmlStringList.Count; i++)
            {
                if (i == 0)
                {
                    wholeXml = XElement.Parse(chunkXmlStringList[i]).Descendants(OfficeConsts.W("document")).FirstOrDefault();
                }
                else
                {
                    var chunkBody = XElement.Parse(chunkXmlStringList[i]).Descendants(OfficeConsts.W("body")).FirstOrDefault();
                    wholeXml.Element(OfficeConsts.W("body")).Elements(OfficeConsts.W("sectPr")).Remove();
                    wholeXml.Element(OfficeConsts.W("body")).LastNode.AddAfterSelf(chunkBody.Nodes());
                }
            }

            // Returns the package element around w:document, so the merged result keeps the first
            // chunk's other parts.
            return wholeXml.Ancestors().Last();
        }

        private List<string> GetXmlPartsString(Microsoft.Office.Interop.Word.Document document)
        {
            var xmlStrings = new List<string>();

            int endPointOfTheDocument;
            int startPointOfTheDocument;
            startPointOfTheDocument = document.Range().Start;
            endPointOfTheDocument = document.Range().End;

            // Splits the range into 2000-position chunks. With an end of 4500, n is 2, giving
            // 0–2000 and 2000–4000, and the remainder 4000–4500 is added below.
            int n = endPointOfTheDocument / 2000;
            for (int i = 0; i < n; i++)
            {
                int start = startPointOfTheDocument + (2000 * i);
                xmlStrings.Add(document.Range(start, start + 2000).WordOpenXML);
            }

            // Only adds a final partial chunk when the end is not an exact multiple of 2000, so no
            // empty range is read.
            if ((2000 * n) < endPointOfTheDocument)
            {
                xmlStrings.Add(document.Range(startPointOfTheDocument + (2000 * n), endPointOfTheDocument).WordOpenXML);
            }

            return xmlStrings;
        }

        private string GetByWordOpenXmlGetter(Microsoft.Office.Interop.Word.Document document)
        {
            try
            {
                return document.Content.WordOpenXML;
            }
            catch { return null; }
        }
    }
}
