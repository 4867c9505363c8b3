/*
 * Produces the lead-in of the wizard output. When the report parts include a budget text part
 * marked to generate, its text attachment is returned and is also written to a temporary RTF file.
 * Otherwise, the lead-in is generated from the legal act metric.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn
{
    using ZipxXML = GALRIZO.BestiaPlugin.Model.ZipxXML;
    using System.Collections.Generic;
    using System.Linq;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.BudgedCreator;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Utils;
    using VELVENEX.Editor.Plugins.Core.API;

    public class DocumentLeadInGenerator : IDocumentLeadInGenerator
    {
        private ITempFilesGeneratorService tempFilePathService;

        private LegalActMetricLeadInGenerator metrichtmlGenratorService;

        public DocumentLeadInGenerator()
        {
            this.tempFilePathService = new TempFilesGeneratorService();
            this.metrichtmlGenratorService = new LegalActMetricLeadInGeneratorImp();
        }


        public WizardOutputModelMagic GetMetricOrBudgetText(List<CreatorReportPart> reportPartsToCreate, ZipxXML.ILegalActMetric metric)
        {
            // Only the first budget text part is used, and any later duplicates are ignored.
            var budgedReportPart = reportPartsToCreate.Where(a => a.ReportElement == BudgedCreatorReportElement.BudgedText).FirstOrDefault();
            // A budget text part that exists but is not marked to generate falls back to the
            // metric, exactly as when no such part is present.
            if (budgedReportPart != null && budgedReportPart.Generate)
            {
                WizardOutputModelMagic outputModel = new WizardOutputModelMagic();
                outputModel.ReportResult = budgedReportPart.TextAttachment;
                outputModel.FullPath = this.tempFilePathService.GetRftTempPath();

                // The text is written before returning, so FullPath names a file that already
                // holds the attachment bytes when the caller receives the model.
                ExtensionStream.ToFile(outputModel.FullPath, budgedReportPart.TextAttachment.ToByteArray());
                return outputModel;
            }
            else
            {
                return this.metrichtmlGenratorService.GenrateMetricPart(metric);
            }
        }
    }
}
