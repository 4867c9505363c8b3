/*
 * Turns a list of budget report parts into the ordered output models the HTML wizard consumes. The
 * lead-in generator supplies the first model, from the budget text part or the legal-act metric.
 * The part executor then renders each remaining selected part, which this class filters and sorts
 * itself. Both collaborators can be replaced through the second constructor or the properties, and
 * the default constructor wires the concrete implementations. No state is kept between calls
 * beyond these two references.
 */
namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn
{
    using ZipxXML = GALRIZO.BestiaPlugin.Model.ZipxXML;
    using System.Collections.Generic;
    using System.Linq;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Model.BudgedCreator;
    using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
    using GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator;
    using GALRIZO.BestiaPlugin.Service;
    using GALRIZO.BestiaPlugin.Service.VelvenexXMLElements;
    using GALRIZO.BestiaPlugin.Service.HtmlGenerator;
    using GALRIZO.BestiaPlugin.Utils;
    using VELVENEX.Editor.Plugins.Core.API;

    /// <summary>
    /// The wizard document generator 
    /// </summary>

    public class BudgedHtmlWizardExecutor
    {
        /// <summary>
        /// Produces the first output model; replacing it changes only the lead-in, not how the
        /// report parts are filtered or ordered.
        /// </summary>
        private IDocumentLeadInGenerator leadInGenerator;

        /// <summary>
        /// Renders one part per call; GetGeneratedReportModels calls it once for each filtered
        /// part, in sorted order.
        /// </summary>
        private IBudgedReportPartsExecutor partExecutor;

        public IDocumentLeadInGenerator LeadInGenerator
        {
            get { return this.leadInGenerator; }
            set { this.leadInGenerator = value; }
        }


        public IBudgedReportPartsExecutor PartExecutor
        {
            get { return this.partExecutor; }
            set { this.partExecutor = value; }
        }

        /// <summary>
        /// Default wiring with the concrete part executor and lead-in generator; use the other
        /// constructor or the properties to substitute them.
        /// </summary>
        public BudgedHtmlWizardExecutor()
        {
            this.partExecutor = new BudgedReportPartsExecutor();
            this.leadInGenerator = new DocumentLeadInGenerator();
        }


        /// <summary>
        /// Stores the arguments as given without null checks, so a null collaborator fails only
        /// when GetGeneratedReportModels first uses it.
        /// </summary>
        public BudgedHtmlWizardExecutor(IDocumentLeadInGenerator _leadInGenerator, IBudgedReportPartsExecutor _partExecutor)
        {
            this.leadInGenerator = _leadInGenerator;
            this.partExecutor = _partExecutor;
        }

        /// <summary>
        /// The lead-in (budget text or metric) is always the first model; report parts follow, and
        /// attachment parts get a page break before them.
        /// </summary>
        public List<WizardOutputModelMagic> GetGeneratedReportModels(List<CreatorReportPart> allReportParts, ZipxXML.ILegalActMetric metric)
        {
            List<WizardOutputModelMagic> outputResult = new List<WizardOutputModelMagic>();
            // The whole list is passed, not the filtered one, because the lead-in searches it for
            // the BudgedText part that the sort below drops.
            WizardOutputModelMagic leadInModel = this.leadInGenerator.GetMetricOrBudgetText(allReportParts, metric);

            outputResult.Add(leadInModel);

            foreach (CreatorReportPart rep in this.GetSortedPartsToGenerateReport(allReportParts))
            {
                WizardOutputModelMagic outputPart = this.partExecutor.GenerateReport(rep, metric);
                // Set after the executor returns, so it overwrites any value the executor left:
                // paragraph parts get no break, attachment parts get one.
                outputPart.InsertPageBreak = !rep.GenerateAsParagraph;
                outputResult.Add(outputPart);
            }

            return outputResult;
        }

        /// <summary>
        /// Non and BudgedText are excluded because the lead-in already handles the budget text;
        /// otherwise the part's Generate flag decides.
        /// </summary>
        private bool IsPartNotBudtedText(CreatorReportPart item)
        {
            if (item.ReportElement == BudgedCreatorReportElement.None || item.ReportElement == BudgedCreatorReportElement.BudgedText)
            {
                return false;
            }
            else
            {
                return item.Generate;
            }
        }

        private IOrderedEnumerable<CreatorReportPart> GetSortedPartsToGenerateReport(List<CreatorReportPart> reportPartsToCreate)
        {
            // Filtering into a new list leaves the caller's list unchanged; the returned ordering
            // is deferred and runs when the foreach in GetGeneratedReportModels enumerates it.
            List<CreatorReportPart> byPoriorityListReportGenerating = new List<CreatorReportPart>();
            foreach (var item in reportPartsToCreate)
            {
                if (this.IsPartNotBudtedText(item))
                {
                    byPoriorityListReportGenerating.Add(item);
                }
            }

            // Paragraph parts come first (true sorts before false when descending), then
            // attachments; each group ascends by ElementNumber. Example: attachment 1, paragraph
            // 3, paragraph 2 gives 2, 3, 1.
            return byPoriorityListReportGenerating.OrderByDescending(ord => ord.GenerateAsParagraph).ThenBy(a => a.ElementNumber.ToInt());
        }
    }
}
