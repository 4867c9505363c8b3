/*
 * Renders a legal act metric to HTML and also saves it as a standalone page in a temp file.
 * GenrateMetricPart returns the rendered metric in ReportResult and the saved file's path in
 * FullPath.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Service;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator
{

    public class LegalActMetricLeadInGeneratorImp : LegalActMetricLeadInGenerator
    {
        private ITempFilesGeneratorService tempFilePathService;
        public LegalActMetricLeadInGeneratorImp()
        {
            tempFilePathService = new TempFilesGeneratorService();
        }
        public WizardOutputModelMagic GenrateMetricPart(ILegalActMetric metric)
        {
            var returnValue = new WizardOutputModelMagic();

            var gen = new MetricHtmlGeneratorService();
            var htmlMetric = gen.GetHtml(metric);

            returnValue.ReportResult = htmlMetric;
            returnValue.FullPath = tempFilePathService.GetTempHatmlPath();
            // The saved page wraps the metric in html and body with an empty head, while
            // ReportResult keeps the unwrapped metric.
            var _head = new XElement("head");
            var _body = new XElement("body");
            _body.Add(htmlMetric);
            var html = new XElement("html");
            html.Add(_head);
            html.Add(_body);
            var full = html.ToString();
            // The page is written as UTF-8, and any file already at that path is replaced.
            File.WriteAllText(returnValue.FullPath, full, Encoding.UTF8);
            return returnValue;
        }
    }
}
