/*
 * Bundles a generated XML report element with a list of file attachments; the attachment list
 * starts out empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model
{
    public class GenerateXmlResponseModel
    {
        public XElement XmlReport { get; set; }
        public List<BinaryAttachmentsResult> ExcelAttachmentPath { get; set; } = new List<BinaryAttachmentsResult>();
    }
}
