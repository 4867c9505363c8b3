/*
 * Wraps the table generator with an HTML helper that is created on each call. One overload puts a
 * title element and the table inside a div, while the other returns the bare table. The
 * configuration given to the constructor is passed to every generator it creates.
 */
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.ModelCommonView;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.CommonHtmTables
{
    public class SimpleTableReportCompositorHtml
    {
        IStatementConfiguration configuration;

        public SimpleTableReportCompositorHtml(IStatementConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public XElement GetReport(SimpleReportViewModel reportviewModel, string  reportHeaderTitle)
        {
            // The title is added before the table so that it renders above it.
            XElement reportTableHtml = new XElement("div");
            var bravoHtmHelper = new HtmlGeneratorCommonHelper();
            XElement title = HtmlGeneratorCommonHelper.GetReportTitleElement(reportHeaderTitle);
            reportTableHtml.Add(title);
            
             SimpleTableGeneratorHTML simpleTableGenerator = new SimpleTableGeneratorHTML(bravoHtmHelper, this.configuration);
             XElement reportTable = simpleTableGenerator.GetTable(reportviewModel);
            reportTableHtml.Add(reportTable);

            return reportTableHtml;
                       
        }

        /// <summary>
        /// Without a title, no wrapping div is created and the generator's table element is
        /// returned directly.
        /// </summary>
        public XElement GetReport(SimpleReportViewModel reportviewModel)
        {
            var bravoHtmHelper = new HtmlGeneratorCommonHelper();
            SimpleTableGeneratorHTML simpleTableGenerator = new SimpleTableGeneratorHTML(bravoHtmHelper, this.configuration);
            return simpleTableGenerator.GetTable(reportviewModel);
            
        }
    }
}
