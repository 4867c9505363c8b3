/*
 * Produces the attachment header as an HTML XElement from a legal-act metric and an attachment
 * number.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.HtmlGenerator
{
    public interface IAttachmentHeaderTextGeneratorHtml
    {
        XElement GetHtml(ILegalActMetric metric, string attachmentNumber);
    }
}
