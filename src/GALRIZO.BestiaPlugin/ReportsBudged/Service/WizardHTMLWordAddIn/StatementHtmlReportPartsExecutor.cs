/*
 * Renders a single statement report part to HTML for the wizard and writes it to a temporary file.
 * The factory creates a generator for the part, and the decorator's attachment header and title go
 * first in a div. The generator's HTML, built from the statement package and the stored
 * configuration, follows them. The returned model carries that div, the generator's landscape
 * flag, a page break for parts not placed as paragraphs, and the path of the written UTF-8 file.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn
{
    using ZipxXML = GALRIZO.BestiaPlugin.Model.ZipxXML;
    using System.IO;
    using System.Text;
    using System.Xml.Linq;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.BudgedCreator;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Service.HtmlGenerator;

    public class StatementHtmlReportPartsExecutor : IStatementReportPartsExecutor
    {
        private IAttachmentHeaderTextGeneratorHtml atachmentHeaderService;

        private ITempFilesGeneratorService tempFilePathService;

        private IStatementWizardGeneratorFactory reportWizardFactory;


        /// <summary>
        /// Read on every GenerateHtmlReport call, so replacing it affects later reports without
        /// rebuilding the executor.
        /// </summary>
        public IStatementConfiguration statementConfiguration { get; set; }

        /// <summary>
        /// Default wiring for the collaborators; only the configuration must come from the caller.
        /// </summary>
        public StatementHtmlReportPartsExecutor(IStatementConfiguration configuration)
        {
            this.statementConfiguration = configuration;
            this.tempFilePathService = new TempFilesGeneratorService();
            this.atachmentHeaderService = new AttachmentHeaderTextGeneratorHtml();
            this.reportWizardFactory = new StatementWizardGeneratorFactory();
        }

        /// <summary>
        /// Stores all arguments without null checks; a null factory or temp-file service fails only
        /// when a report is generated.
        /// </summary>
        public StatementHtmlReportPartsExecutor(IStatementConfiguration configuration, IAttachmentHeaderTextGeneratorHtml _atachmentHeaderService, ITempFilesGeneratorService _tempFilePathService, IStatementWizardGeneratorFactory _reportWizardFactory)
        {
            this.statementConfiguration = configuration;
            this.tempFilePathService = _tempFilePathService;
            this.atachmentHeaderService = _atachmentHeaderService;
            this.reportWizardFactory = _reportWizardFactory;
        }


        /// <summary>
        /// Same layout as the budget executor, but the report comes from the statement package and
        /// configuration, and the page break is set here rather than by the caller.
        /// </summary>
        public WizardOutputModelMagic GenerateHtmlReport(StatementPackage _statementPackate, CreatorStatementReportPart partItem, ZipxXML.ILegalActMetric metric)
        {
            var reportService = this.reportWizardFactory.CreateStetementGeneratorFactoryForReport(partItem);
            var combinedElements = new XElement("div");

            var reportCreatorPartHeadedAttachmentDecorator = new ReportCreatorPartHeadedAttachmentoParagrphDecorator();

            var headedAttachmentWithIndex = reportCreatorPartHeadedAttachmentDecorator.DecorateReportWithAttachmentAndTitle(partItem, metric);

            combinedElements.Add(headedAttachmentWithIndex);

            // The content comes from the package and configuration; the part only selects the
            // generator and feeds the header decorator.
            var reportData = reportService.GetHtmlWizardReport(_statementPackate, this.statementConfiguration);

            combinedElements.Add(reportData);

            WizardOutputModelMagic outputModel = new WizardOutputModelMagic();
            outputModel.ReportResult = combinedElements;
            // IsLandscape is a property here, unlike the method on the budget generators.
            outputModel.IsLanscapce = reportService.IsLandscape;
            // Attachment parts start on a new page, while paragraph parts continue on the current
            // one.
            outputModel.InsertPageBreak = !partItem.GenerateAsParagraph;
            outputModel.FullPath = this.tempFilePathService.GetTempHatmlPath();

            // Written before returning, so FullPath points at the finished HTML when the caller
            // gets the model.
            File.WriteAllText(outputModel.FullPath, combinedElements.ToString(), Encoding.UTF8);
            return outputModel;
        }
    }
}
