/*
 * Builds one XML root holding the enabled attachments in order: the forecast when enabled, the
 * project when enabled, and then always a binary attachment description. Numbers run from 1 in
 * that order and all parts share one legal-act metric. The description's number is also returned
 * as RtfDescriptinAttachmentNr, so with both reports enabled the numbers are 1, 2 and 3, and with
 * none the description alone is 1.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachmetn3;
using GALRIZO.BestiaPlugin.Service;


using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class WpfAttachmentsGenerator
    {
        /// <summary>
        /// The same helper is passed to both the forecast and the project generators.
        /// </summary>
        public IGeneratorCommonHelper htmlGenerator { get; set; }
        public WpfAttachmentsGenerator(IGeneratorCommonHelper htmlGenerator) 
        {
            this.htmlGenerator = htmlGenerator;
        }
        public GenerateAttachmentResponseModel GetAttachmentsXmlVelvenex(PlaningDocumentModel documentModel, WpfReportOptions userOptions)
        {
            GenerateAttachmentResponseModel response = new GenerateAttachmentResponseModel();
            
            VelvenexXmlAttachment attachmentsElement = new VelvenexXmlAttachment();
            MetricFromOptionsWpf metricProvider = new MetricFromOptionsWpf();
            ILegalActMetric metric = metricProvider.GetMetric(documentModel);

            WPFAttachmentContainerGeneratorVELVENEX attachmentWrapper = new WPFAttachmentContainerGeneratorVELVENEX();
            XElement root = attachmentsElement.GetRootElement();
            // The counter always holds the next free attachment number, which is why the
            // description after the loop uses it directly.
            int attachmentNumber = 1;
            if (userOptions.WpfForecast.ShowInRaport)
            {
                WPFForecastReportGenerator wpfForecastReportGenerator = new WPFForecastReportGenerator(htmlGenerator,attachmentWrapper);
                var attachment = wpfForecastReportGenerator.GenerateWpfForecastAttachment(userOptions, documentModel, metric, attachmentNumber.ToString());
                root.Add(attachment);
                attachmentNumber++;
            }
            if (userOptions.ProjectWpf.ShowInRaport)
            {
                PojectWPReportVELVENEXGenerator repo = new PojectWPReportVELVENEXGenerator(htmlGenerator, attachmentWrapper);
                var attachment = repo.GenerateAttachment(userOptions, documentModel, metric, attachmentNumber.ToString());
                root.Add(attachment);
                attachmentNumber++;
            }
            BinaryAttachmentDescriptionGenerator binaryAttachmentDescriptionGenerator = new BinaryAttachmentDescriptionGenerator();
            // The description is generated with an empty path.
            string path = string.Empty;
            var attachmentNumberString = attachmentNumber.ToString();
            var bainaryAttachmentXml = binaryAttachmentDescriptionGenerator.GetAttachmentXML(metric, attachmentNumberString, path);
            root.Add(bainaryAttachmentXml);
            response.RtfDescriptinAttachmentNr = attachmentNumber;
            response.AttachmentsXml = root;
            return response;
        }
           
    }
}
