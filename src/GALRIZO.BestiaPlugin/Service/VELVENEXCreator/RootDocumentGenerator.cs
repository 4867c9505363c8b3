/*
 * Produces the root element of a legal-act document, either converted by the editor's IController
 * from RTF text or taken from a blank VELVENEXElementGenerator template. The file repository
 * service first saves the RTF text to a file, and the controller then reads that path, so the two
 * dependencies are used in that order.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using VELVENEX.Editor.Plugins.Core.API;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Service.VELVENEXCreator
{
    public class RootDocumentGenerator : IRootDocumentGenerator
    {
        private IController apiController;

        private IBestiaXMLFileRepoService bestiaXmlFileRepoService;


        #region Properties

        /// <summary>
        /// The setter lets the controller be replaced after construction; GetMetric uses whatever
        /// is set at call time.
        /// </summary>
        public IController ApiController
        {
            get { return apiController; }
            set { apiController = value; }
        }

        /// <summary>
        /// Replaceable like ApiController; GetMetric saves through whichever service is set when it
        /// runs.
        /// </summary>
        public IBestiaXMLFileRepoService BestiaXmlFileRepoService
        {
            get { return bestiaXmlFileRepoService; }
            set { bestiaXmlFileRepoService = value; }
        }

        #endregion

        #region Constructors and init methods

        public RootDocumentGenerator(IBestiaXMLFileRepoService bestiaXmlFileRepoService, IController apiController)
        {
            this.bestiaXmlFileRepoService = bestiaXmlFileRepoService;
            this.apiController = apiController;
        }

        /// <summary>
        /// This overload builds its own BestiaXMLFileRepoService around the same controller.
        /// </summary>
        public RootDocumentGenerator(IController apiController)
        {
            this.apiController = apiController;
            //создаём сервис для работы с временными файло нашего плагина
            bestiaXmlFileRepoService = new BestiaXMLFileRepoService(apiController);
        }

        #endregion

        /// <summary>
        /// Builds the "uchwala" root from the attached RTF text when Generate is set; if conversion
        /// throws, or generation is off, the blank template from VELVENEXElementGenerator is returned
        /// instead.
        /// </summary>
        public XElement GetMetric(CreatorReportPart budgedTextReportPart, ILegalActMetric metric)
        {
            // Both branches assign metricXES, so this initial element is always replaced before
            // returning.
            XElement metricXES = new XElement("uchwala");
            if (budgedTextReportPart.Generate)
            {
                // Saving happens outside the try, so a failure here reaches the caller instead of
                // falling back to the template.
                string generetedRtfFilePath = bestiaXmlFileRepoService.
                       SaveRtfTextToFile(budgedTextReportPart.TextAttachment);
                try
                {
                    // The cast to XElement sits inside the try, so an invalid cast also ends in
                    // the fallback.
                    metricXES =
                       (XElement)apiController.CreateXmlBasedOnRtfFile(generetedRtfFilePath, metric.GetLegalActMetadata());
                }
                catch
                {
                    // The bare catch takes every exception type, and nothing about the failure is
                    // kept or reported.
                    VELVENEXElementGenerator templeteCreator = new VELVENEXElementGenerator();
                    metricXES = templeteCreator.GetDocumentTemplete(metric);
                }
            }
            else
            {
                VELVENEXElementGenerator templeteCreator = new VELVENEXElementGenerator();
                metricXES = templeteCreator.GetDocumentTemplete(metric);

            }
            return metricXES;
        }

    }
}
