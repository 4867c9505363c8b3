using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.Pdf
{
    /// <summary>
    /// Adjusts an act's XML before its PDF is made.
    /// </summary>
    public class ExportPdfParagraphHelper
    {
        /// <summary>
        /// Puts an empty paragraph (an empty "akapit" in the act's namespace) before the act's first element, so a packaged
        /// act drawn as an attachment starts one line below the attachment's header.
        /// </summary>
        public void AddEmptyParagrafOnTheDocumentBeginning(XElement actXml)
        {
            if (actXml == null)
                return;
            var paragraph = new XElement(actXml.Name.Namespace + "akapit");
            var first = actXml.Elements().FirstOrDefault();
            if (first == null)
                actXml.Add(paragraph);
            else
                first.AddBeforeSelf(paragraph);
        }
    }
}
