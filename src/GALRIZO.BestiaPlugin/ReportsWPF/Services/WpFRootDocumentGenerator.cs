/*
 * Produces the root XML element of an editor document from RTF text. Non-empty text is written to
 * a file through the repository service, and the editor controller converts that file into XML
 * using the metric's metadata. Empty text, or any exception while reading metadata or converting,
 * falls back to a template built from the metric alone.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using VELVENEX.Editor.Plugins.Core.API;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class WpFRootDocumentGenerator : IRootWPFDocumentGenerator
    {
        private IController apiController;
        private IBestiaXMLFileRepoService bestiaXmlFileRepoService;

        public IController ApiController
        {
            get { return apiController; }
            set { apiController = value; }
        }

        public IBestiaXMLFileRepoService BestiaXmlFileRepoService
        {
            get { return bestiaXmlFileRepoService; }
            set { bestiaXmlFileRepoService = value; }
        }

        public WpFRootDocumentGenerator(IBestiaXMLFileRepoService bestiaXmlFileRepoService, IController apiController)
        {
            this.bestiaXmlFileRepoService = bestiaXmlFileRepoService;
            this.apiController = apiController;
        }
        /// <summary>
        /// When no repository service is supplied, it builds its own around the same controller.
        /// </summary>
        public WpFRootDocumentGenerator(IController apiController)
        {
            this.apiController = apiController;
            this.bestiaXmlFileRepoService = new BestiaXMLFileRepoService(apiController);
        }

        public XElement GetMetric(string text, ILegalActMetric metric)
        {
            // Every branch below replaces this placeholder, so it is never returned.
            XElement legalAct = new XElement("uchwala");

            if (!string.IsNullOrEmpty(text))
            {
                var path = bestiaXmlFileRepoService.SaveRtfTextToFile(text);
                try
                {
                    var metadata = metric.GetLegalActMetadata();
                    // A result that is not an XElement throws InvalidCastException here, and the
                    // catch below also turns that into the template.
                    legalAct = (XElement)apiController.CreateXmlBasedOnRtfFile(path, metadata);
                }
                catch
                {
                    var velvenexElementGenerator = new VELVENEXElementGenerator();
                    legalAct = velvenexElementGenerator.GetDocumentTemplete(metric);
                }
            }
            else
            {
                var velvenexElementGenerator = new VELVENEXElementGenerator();
                legalAct = velvenexElementGenerator.GetDocumentTemplete(metric);
            }

            return legalAct;
        }
    }
}
