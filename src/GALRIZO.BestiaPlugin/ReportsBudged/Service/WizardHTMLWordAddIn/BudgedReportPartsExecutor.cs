/*
 * Renders a single budget report part to HTML for the wizard and writes it to a temporary file. A
 * factory picks the report generator from the part, and a decorator supplies the attachment header
 * and title. The generator's HTML is appended after that header inside one div. The returned model
 * carries the combined element, the generator's landscape setting and the path of the written
 * file.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn
{
    using ZipxXML = GALRIZO.BestiaPlugin.Model.ZipxXML;
    using System.IO;
    using System.Text;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.BudgedCreator;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Service.HtmlGenerator;

    public class BudgedReportPartsExecutor : IBudgedReportPartsExecutor
    {
        private IAttachmentHeaderTextGeneratorHtml atachmentHeaderService;

        private ITempFilesGeneratorService tempFilePathService;

        /// <summary>
        /// Chooses the report generator for each part; settable so another factory can be supplied
        /// after construction.
        /// </summary>
        private IBudgedReportWizardFactory reportWizardFactory;

        public IBudgedReportWizardFactory ReportWizardFactory
        {
            get { return this.reportWizardFactory; }
            set { this.reportWizardFactory = value; }
        }

        /// <summary>
        /// Default wiring with the concrete temp-file service, header generator and wizard factory.
        /// </summary>
        public BudgedReportPartsExecutor()
        {
            this.tempFilePathService = new TempFilesGeneratorService();
            this.atachmentHeaderService = new AttachmentHeaderTextGeneratorHtml();
            this.reportWizardFactory = new BudgedReportWizardFactory();
        }

        /// <summary>
        /// Arguments are stored without null checks; a null factory or temp-file service throws
        /// only inside GenerateReport.
        /// </summary>
        public BudgedReportPartsExecutor(IAttachmentHeaderTextGeneratorHtml _atachmentHeaderService, ITempFilesGeneratorService _tempFilePathService, IBudgedReportWizardFactory _reportWizardFactory)
        {
            this.tempFilePathService = _tempFilePathService;
            this.atachmentHeaderService = _atachmentHeaderService;
            this.reportWizardFactory = _reportWizardFactory;
        }


        /// <summary>
        /// Builds one div holding the attachment header and title, followed by the report HTML, and
        /// writes it as UTF-8 to a new temp HTML path.
        /// </summary>
        public WizardOutputModelMagic GenerateReport(CreatorReportPart partItem, ZipxXML.ILegalActMetric metric)
        {
            // The factory returns null for element kinds it does not map, which makes
            // GetWizardHtmlReport throw below.
            var reportService = this.reportWizardFactory.GetReportGenerator(partItem);

            var combinedElements = new XElement("div");

            // A new decorator is created per call; its output is added first, so the header and
            // title come before the report content in the div.
            var reportCreatorPartHeadedAttachmentDecorator = new ReportCreatorPartHeadedAttachmentoParagrphDecorator();

            var headedAttachmentWithIndex = reportCreatorPartHeadedAttachmentDecorator.DecorateReportWithAttachmentAndTitle(partItem, metric);

            combinedElements.Add(headedAttachmentWithIndex);

            // The report content is driven by the part's own control options.
            var reportData = reportService.GetWizardHtmlReport(partItem.GetControlOptions());

            combinedElements.Add(reportData);

            WizardOutputModelMagic outputModel = new WizardOutputModelMagic();
            outputModel.ReportResult = combinedElements;
            // InsertPageBreak is not assigned here; BudgedHtmlWizardExecutor sets it after this
            // method returns.
            outputModel.IsLanscapce = reportService.IsLandscape();
            // The path comes from the temp-file service, and the text written there is the same
            // XML held in ReportResult.
            outputModel.FullPath = this.tempFilePathService.GetTempHatmlPath();

            // The file is written before returning, so FullPath already points to finished
            // content.
            File.WriteAllText(outputModel.FullPath, combinedElements.ToString(), Encoding.UTF8);
            return outputModel;
        }
    }
}
