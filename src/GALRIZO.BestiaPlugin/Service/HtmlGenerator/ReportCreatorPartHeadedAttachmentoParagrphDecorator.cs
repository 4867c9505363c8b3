/*
 * Wraps a report part's heading in a div in one of two forms, chosen by the item's
 * GenerateAsParagraph flag. One form is a single "§" title line. The other is the attachment
 * header from AttachmentHeaderTextGeneratorHtml followed by a centered bold title. The two public
 * overloads do the same thing for the budget-part and statement-part item types.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.HtmlGenerator
{
    public class ReportCreatorPartHeadedAttachmentoParagrphDecorator
    {
        public XElement DecorateReportWithAttachmentAndTitle(ICreatorReportPartBaseBudged item, ILegalActMetric metric)
        {

            XElement div = new XElement("div");
            // Paragraph form: an ElementNumber of "3" and a title of "Plan" give "§ 3. Plan". In
            // this form the metric is not read.
            if (item.GenerateAsParagraph)
            {
                string attachmentInfo = $"§ {item.ElementNumber}. {item.OptionalTitle}";
                div.Add(HtmlGeneratorCommonHelper.GetReportTitleElement(attachmentInfo));

            }
            else
            {
                // Attachment form: the element number becomes the attachment number in the
                // right-aligned header. The title then follows on its own line with a centered
                // bold style that overrides the default title style.
                AttachmentHeaderTextGeneratorHtml attachment = new AttachmentHeaderTextGeneratorHtml();
                div.Add(attachment.GetHtml(metric, item.ElementNumber));
                div.Add(HtmlGeneratorCommonHelper.GetReportTitleElement(item.OptionalTitle, "text-align:center; font-weight:bold; "));
            }
            return div;

        }

        /// <summary>
        /// Matches the overload above line for line, so a change to the heading layout has to be
        /// made in both.
        /// </summary>
        public XElement DecorateReportWithAttachmentAndTitle(ICreatorReportPartStatement item, ILegalActMetric metric)
        {

            XElement div = new XElement("div");
            if (item.GenerateAsParagraph)
            {
                string attachmentInfo = $"§ {item.ElementNumber}. {item.OptionalTitle}";
                div.Add(HtmlGeneratorCommonHelper.GetReportTitleElement(attachmentInfo));

            }
            else
            {
                AttachmentHeaderTextGeneratorHtml attachment = new AttachmentHeaderTextGeneratorHtml();
                div.Add(attachment.GetHtml(metric, item.ElementNumber));
                div.Add(HtmlGeneratorCommonHelper.GetReportTitleElement(item.OptionalTitle, "text-align:center; font-weight:bold; "));
            }
            return div;

        }
    }
}
