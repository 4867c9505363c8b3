/*
 * Reads a file name and number for one attachment, preferring a wyspa element that carries a nazwa
 * attribute over the attachment's own attributes, and records whether that island and any przypis
 * footnote were found. These results decide CanConvertFromFromDocx.
 */
using Solmeren.Zipx.Common;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.XML
{
    public class AttachmentXmlElementHelper
    {
        private string nr;
        private bool IsContainingFootnotes;
        private string filename;

        public string Nr
        {
            get
            {
                return nr;
            }

            set
            {
                nr = value;
            }
        }

        public bool ContainIsland { get; set; }

        public bool GenerateFromDocx { get; set; }

        public AttachmentXmlElementHelper(XElement attachment)
        {
            // The parser must exist before ExtractDataFromAttachment runs, because that method
            // uses it.
            islandParser = new IslandElementParser();
            ExtractDataFromAttachment(attachment);
            if (attachment.GetElement(false, "przypis") != null)
            {
                IsContainingFootnotes = true;
            }
        }

        IslandElementParser islandParser;

        /// <summary>
        /// Conversion is refused when a footnote was found or no file name was read.
        /// </summary>
        public bool CanConvertFromFromDocx()
        {
            if (IsContainingFootnotes)
            {
                return false;
            }

            if (string.IsNullOrEmpty(Name))
            {
                return false;
            }

            return true;
        }

        public string Name
        {
            get
            {
                return filename;
            }

            set
            {
                filename = value;
            }
        }

        public void ExtractDataFromAttachment(XElement xml)
        {
            // When the island qualifies, only its attributes are read, so a nazwa or nr on the
            // attachment itself is ignored.
            XElement onlyAttachment = islandParser.GetIslandWithFileAttribute(xml);
            if (onlyAttachment != null)
            {
                ContainIsland = true;
                ParseAttributers(onlyAttachment);
            }
            else
            {
                ParseAttributers(xml);
            }
        }

        private void ParseAttributers(XElement xml)
        {
            // Attributes are read only when present, so a missing attribute leaves the earlier
            // value, which is null on first use.
            if (xml.HasAttribute("nazwa"))
            {
                filename = xml.Attribute("nazwa").Value;
            }

            if (xml.HasAttribute("nr"))
            {
                nr = xml.Attribute("nr").Value;
            }
        }
    }
}
