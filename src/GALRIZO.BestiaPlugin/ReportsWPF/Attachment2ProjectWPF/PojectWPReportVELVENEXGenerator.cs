/*
 * Assembles the project attachment: it asks the container generator for a landscape attachment
 * element with the fixed list title and the configured paper kind, then appends every table
 * produced by SplitTableProjectWpfService in order, each followed by a new-line element that
 * separates consecutive tables.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System.Xml.Linq;
using System.Drawing.Printing;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.ReportsWPF.Services;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment2ProjectWPF
{
    public class PojectWPReportVELVENEXGenerator
    {
        private WPFAttachmentContainerGenerator attachmentGenerator;

        public IGeneratorCommonHelper htmlGenerator { get; set; }

        private const string text = "Wykaz przedsięwzięć do WPF";

        public PojectWPReportVELVENEXGenerator(IGeneratorCommonHelper htmlGenerator, WPFAttachmentContainerGenerator AttachmentGenerator)
        {
            this.htmlGenerator = htmlGenerator;
            this.attachmentGenerator = AttachmentGenerator;
        }

        public XElement GenerateAttachment(WpfReportOptions options, PlaningDocumentModel document, ILegalActMetric metric, string attachmentNr)
        {
            string title = text;
            PaperKind paperKind = options.ProjectWpf.GetPaperKind;

            var attachement = attachmentGenerator.GetAttachmentXML(metric, attachmentNr, title, GALRIZO.BestiaPlugin.Enums.EnumerationsXML.OrientationValues.Landscape, paperKind, 0);

            // A fresh service per call, built on the same helper, so the attachment and its tables
            // share one builder.
            SplitTableProjectWpfService wpfService = new SplitTableProjectWpfService(htmlGenerator);

            List<TableContentOutput> tables = wpfService.GenerateTables(options, document);
            int idx = 1;
            foreach (var item in tables)
            {
                // Tables keep the order of their year ranges, earliest first.
                attachement.Add(item.XmlTable);             
                attachement.Add(htmlGenerator.CreateNewLineElement());
                idx++;
            }
            return attachement;
        }
    }
}
