/*
 * Builds the heading block of a legal act as an XElement div of centred paragraphs: act type and
 * number, author, date, optional title, and a fixed "Na podstawie..." line that follows them. All
 * text comes from the ILegalActMetric passed in.
 */
namespace GALRIZO.BestiaPlugin.Service
{
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Model.ZipxXML;
    using GALRIZO.BestiaPlugin.Utils;

    public class MetricHtmlGeneratorService
    {
        public XElement GetHtml(ILegalActMetric metric)
        {
            string autor = metric.LegalActAutor.NameGenetive;
            // With no act number this is empty and the title keeps a trailing space from the "{0}
            // {1}" format.
            string numer = string.IsNullOrEmpty(metric.ActNumber) ? string.Empty : "nr " + metric.ActNumber;
            string title = string.Format("{0} {1}", metric.ActType.GetDescription().ToUpper(), numer);
            // ToLongDateString follows the current culture, so the date wording depends on the
            // machine's regional settings.
            string dateString = string.Format(" z dnia {0} r.", metric.LegalActDate.ToLongDateString());

            XElement div = new XElement("div");

            // Uppercasing the whole title also turns the "nr" prefix into "NR".
            XElement titleElm = new XElement("p", title.ToUpper(), new XAttribute("style", "text-align:center; font-weight:bold; "));
            div.Add(titleElm);

            XElement colectionTitle = new XElement("p", autor.ToUpper(), new XAttribute("style", "text-align:center; font-weight:bold; "));
            div.Add(colectionTitle);

            XElement dateElm = new XElement("p", dateString, new XAttribute("style", "text-align:center; "));
            div.Add(dateElm);

            // The title paragraph is added only when a title is present, so the div has four or
            // five paragraphs.
            if (!string.IsNullOrEmpty(metric.Title))
            {
                XElement colectionNamePara = new XElement("p", metric.Title, new XAttribute("style", "text-align:center; font-weight:bold; "));
                div.Add(colectionNamePara);
            }

            XElement bazaData = new XElement("p", "Na podstawie...");
            div.Add(bazaData);

            return div;
        }
    }
}
