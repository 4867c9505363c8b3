/*
 * Produces the right-aligned HTML header placed above an attachment, made of up to three stacked
 * divs: the formatted attachment line, the author's genitive name when one exists, and the act's
 * date. The text comes from an AttachmentHeaderTextFormater created with each instance.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.HtmlGenerator
{
    public  class AttachmentHeaderTextGeneratorHtml : IAttachmentHeaderTextGeneratorHtml
    {

        IAttachmentHeaderTextFormater textFormater = new AttachmentHeaderTextFormater();
        public XElement GetHtml(ILegalActMetric metric , string attachmentNumber)
        {
            // The same style object is added to the outer div and to every inner div. LINQ to XML
            // copies an attribute that already has a parent, so each element gets its own
            // right-aligned style.
            XAttribute style = new XAttribute("style", "text-align:right ; ");
       
            XElement div = new XElement("div", style);
            string date = textFormater.GetDateValue(metric.LegalActDate);
            string attachment=textFormater.GetFormatedAttachmentValue(metric,attachmentNumber);

            XElement divAttachment = new XElement("div", attachment, style);
            div.Add(divAttachment);
            // The author line is left out when there is no author object or when its genitive name
            // is null or empty, so the header can have two lines instead of three.
            if (metric.LegalActAutor != null && !string.IsNullOrEmpty(metric.LegalActAutor.NameGenetive)) 
            {
                XElement LegalActCreator = new XElement("div", metric.LegalActAutor.NameGenetive, style);
                div.Add(LegalActCreator);

            }
            XElement divDate = new XElement("div", date, style);
            div.Add(divDate);
            return div;
        }
    }
}
