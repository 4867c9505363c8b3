/*
 * Builds the editor document for a WPF report. A metric taken from the parsed planning document
 * drives creation of the root element from the attachment RTF. When both the document model and
 * the user options are present, the generated attachments XML is appended to that root. The result
 * carries the document and the attachment number that GetAttachmentName turns into a file name.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Utils;
using System.Drawing.Printing;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public class WPFVelvenexReportPartGeneratorService
    {
        private readonly IGeneratorCommonHelper htmlGenerator;
        private readonly WpfAttachmentsGenerator wpfAttachmentGenerator;
        public IRootWPFDocumentGenerator RootDocumentGenerator { get; set; }

        public WPFVelvenexReportPartGeneratorService(IRootWPFDocumentGenerator rootDocumentGenerator, IGeneratorCommonHelper htmlGenerator)
        {
            this.htmlGenerator = htmlGenerator;
            // The attachments generator gets the same helper instance that was passed in, so both
            // work through one helper.
            this.wpfAttachmentGenerator = new WpfAttachmentsGenerator(this.htmlGenerator);
            this.RootDocumentGenerator = rootDocumentGenerator;
        }




        public ReposneGeneratWpf GenerateVELVENEXReport(WpfDataSourceModel sourceModel)
        {
            var result = new ReposneGeneratWpf();
            var onderl = new MetricFromOptionsWpf();

            var metric = onderl.GetMetric(sourceModel.DocumentModel);

            var letalAct = RootDocumentGenerator.GetMetric(sourceModel.DocumentModel.AttachmentRTF, metric);


            if (sourceModel.DocumentModel.IsNotNull() && sourceModel.UserOptions.IsNotNull())
            {
                var attachmentsModel = wpfAttachmentGenerator.GetAttachmentsXmlVelvenex(sourceModel.DocumentModel, sourceModel.UserOptions);
                // Copying the number lets the caller name the descriptive RTF attachment; when
                // this branch is skipped it stays 0, which gives AttachmentData0.dat.
                result.RtfDescriptionAttachmentNumber = attachmentsModel.RtfDescriptinAttachmentNr;
                letalAct.Add(attachmentsModel.AttachmentsXml);
            }


            result.Document = letalAct;

            return result;
        }





    }
    public class ReposneGeneratWpf
    {
        public bool IsUserCaneled { get; set; }
        public XElement Document { get; set; }
        public int RtfDescriptionAttachmentNumber { get; set; }

        /// <summary>
        /// Metoda zwraca nazwę załącznika (rtf opisujące załączniki)
        /// </summary>
        /// <returns></returns>
        public string GetAttachmentName()
        {
            return string.Format("AttachmentData{0}.dat", RtfDescriptionAttachmentNumber);
        }
    }
}
