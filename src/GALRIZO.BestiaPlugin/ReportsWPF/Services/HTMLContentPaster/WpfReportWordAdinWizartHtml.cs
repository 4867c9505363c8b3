/*
 * Produces the ordered list of files a wizard or Magic client inserts one by one. The list holds
 * an optional attachment RTF first, then each generated report table saved as an HTML file, and
 * last an optional explanation RTF. In wizard mode the first part of each report is wrapped with
 * an attachment header numbered in sequence from a legal-act metric. Page-break flags are set so
 * that each table after the first, and the explanation, start on a new page.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.CommonServices;
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast;
using GALRIZO.BestiaPlugin.Service;
using GALRIZO.BestiaPlugin.Service.HtmlGenerator; 
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services.HTMLContentPaster
{
    /// <summary>
    /// Generates Wpf HTML raports and prepare them for magic plugin
    /// In magic reports attachemnt are sended as files and later are inserted one by one
    /// </summary>
    public class WpfReportWordAdinWizartHtml
    {
        public WpfReportWordAdinWizartHtml()
        {
            fileStoreService = new RdfDocumentStoreService();
            reportGenerator = new WpfReportToHtmlTablesService();
        }
        private RdfDocumentStoreService fileStoreService;
        private WpfReportToHtmlTablesService reportGenerator; 
        public List<WizardOutputModelMagic> GetReportParts(WpfDataSourceModel model,bool isWizard)
        {
            List<WizardOutputModelMagic> filesInOrder = new List<WizardOutputModelMagic>();
            // The flag is stored on the caller's options object before report generation and stays
            // set after this call.
            model.UserOptions.IsWizzard = isWizard;
            // The attachment RTF is included only in wizard mode and only when it is non-empty. It
            // goes first and has no page-break flag.
            if (isWizard && (!string.IsNullOrEmpty(model.DocumentModel.AttachmentRTF)))
            {
                WizardOutputModelMagic item = new WizardOutputModelMagic();
                item.FullPath = fileStoreService.SaveRtfTextToFile(model.DocumentModel.AttachmentRTF);
                filesInOrder.Add(item);
                
            }
            List<TableContentOutput> raportsAttachments = reportGenerator.GetHtmlReport(model.DocumentModel, model.UserOptions);


            // Headers are added before the tables are saved, so the saved HTML already contains
            // them.
            if (isWizard)
            {
                var metricProvider = new MetricFromOptionsWpf();
                var metric = metricProvider.GetMetric(model.DocumentModel);
                AddHeadersToAttachments(raportsAttachments, metric);
            }
            // The first table never gets a page break, even when an RTF file precedes it, and
            // every later table does.
            bool insetr = false;
            foreach (var tableContent in raportsAttachments)
            {
                WizardOutputModelMagic table = new WizardOutputModelMagic();
                // The table XML is written out as text to a file with the "html" extension.
                table.FullPath = fileStoreService.SaveHtmlContentToFile(tableContent.XmlTable.ToString(), "html");
                table.InsertPageBreak = insetr;
                table.ModelIndexes = tableContent.ModelIndexes;
                table.IsLanscapce = tableContent.IsLandscape;
                table.LegislatorPageSize = tableContent.PageSize;
                table.ReportResult = tableContent.XmlTable;
               
                filesInOrder.Add(table);
                insetr = true;
            }
            // The explanation RTF is added last and always starts on a new page.
            if (isWizard && !String.IsNullOrEmpty(model.DocumentModel.ExplanationRTF))
            {
                WizardOutputModelMagic item = new WizardOutputModelMagic();
                item.InsertPageBreak = true;
                item.FullPath = fileStoreService.SaveRtfTextToFile(model.DocumentModel.ExplanationRTF); 
                filesInOrder.Add(item);
            }

            return filesInOrder;
        }

        private XElement WrapInHtmlDocumentWithCodePage(XElement reportxml)
        {
            XElement html = new XElement("html");
            XElement head = new XElement("header", new XElement("meta", new XAttribute("charset", "UTF-8")));
            html.Add(head);
            html.Add(new XElement("body",reportxml));
            return html;
        }
        /// <summary>
        /// Only parts numbered 1 start a new attachment. For example, forecast parts 1 and 2
        /// followed by the project part 1 give header "1" to forecast part 1 and header "2" to the
        /// project, while forecast part 2 gets no header. The header is placed before the table in
        /// a new div, which replaces XmlTable.
        /// </summary>
        private void AddHeadersToAttachments(List<TableContentOutput> raportsAttachments, ILegalActMetric iMetric)
        {
            var attachmentNumber = 1;
            foreach (var attachment in raportsAttachments)
            {
                if (attachment.AttachmentPartNumber == 1)
                {
                    XElement divWrapper = new XElement("div");
                    AttachmentHeaderTextGeneratorHtml attachmentHeader = new AttachmentHeaderTextGeneratorHtml();
                    divWrapper.Add(attachmentHeader.GetHtml(iMetric, attachmentNumber.ToString()));
                    divWrapper.Add(attachment.XmlTable);
                    attachment.XmlTable = divWrapper;
                    attachmentNumber++;
                }
            }
        }
    } 
}
