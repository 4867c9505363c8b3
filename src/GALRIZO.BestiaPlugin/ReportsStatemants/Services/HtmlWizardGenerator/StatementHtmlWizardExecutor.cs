/*
 * Produces the ordered HTML outputs for a statement report wizard. GetGeneratedReportModels
 * renders the legal act metric lead-in first, then walks the sorted report parts. Each part marked
 * Generate that the factory can serve has its control options passed to the shared configuration.
 * A new StatementHtmlReportPartsExecutor then renders that part against the constructor's package.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn;
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using GALRIZO.BestiaPlugin.ReportsStatemants.Services.VELVENEX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator
{
    public class StatementHtmlWizardExecutor
    {
        public IStatementWizardGeneratorFactory reportFactory { get; set; }
        private StatementConfiguration statementConfiguration;
        private StatementPackage packageWithUnits;
        private LegalActMetricLeadInGenerator leadInGenerator = new LegalActMetricLeadInGeneratorImp();
        /// <summary>
        /// Only this constructor checks the package for null.
        /// </summary>
        public StatementHtmlWizardExecutor(StatementConfiguration statementConfiguration, StatementPackage packageWithUnits)
        {
            if (packageWithUnits == null)
            {
                throw new Exception("Nie przekazano paczki sprawozdań");
            }
            this.statementConfiguration = statementConfiguration;
            this.packageWithUnits = packageWithUnits;
            reportFactory = new StatementWizardGeneratorFactory();
        }
        public StatementHtmlWizardExecutor(StatementConfiguration statementConfiguration, StatementPackage packageWithUnits, IStatementWizardGeneratorFactory statementWizardGeneratorFactory)
        {
            this.packageWithUnits = packageWithUnits;
            this.statementConfiguration = statementConfiguration;
            reportFactory = statementWizardGeneratorFactory;
        }
        public List<WizardOutputModelMagic> GetGeneratedReportModels(List<CreatorStatementReportPart> allReportParts, ILegalActMetric metric)
        {
            var htmlModels = new List<WizardOutputModelMagic>();
            // This runs before any part is handled, so the lead-in is always the first output,
            // even when no part is generated.
            var result = leadInGenerator.GenrateMetricPart(metric);
            htmlModels.Add(result);
            var reportPartsToCreate = GetSortedPartsToGenerateReport(allReportParts);
            foreach (var item in reportPartsToCreate)
            {
                // The factory result is only null-checked here. Because of short-circuit
                // evaluation, the factory is asked only about parts with Generate set.
                if (item.Generate == false || reportFactory.CreateStetementGeneratorFactoryForReport(item) == null)
                {
                    continue;
                }
                // MargeOptions is called on the same configuration object for every part, before
                // that part's executor is created.
                statementConfiguration.MargeOptions(item.GetControlOptions());
                var exec = new StatementHtmlReportPartsExecutor(statementConfiguration);
                var htmlResult = exec.GenerateHtmlReport(packageWithUnits, item, metric);
                htmlModels.Add(htmlResult);
            }
            return htmlModels;
        }
        /// <summary>
        /// Parts with GenerateAsParagraph true come first, then parts follow in ascending
        /// ElementNumber via ToInt. For example, parts (false,"2"), (true,"5"), (true,"3") are
        /// taken as (true,"3"), (true,"5"), (false,"2").
        /// </summary>
        private IOrderedEnumerable<CreatorStatementReportPart> GetSortedPartsToGenerateReport(List<CreatorStatementReportPart> reportPartsToCreate) =>
                      reportPartsToCreate.OrderByDescending(ord => ord.GenerateAsParagraph).ThenBy(a => a.ElementNumber.ToInt());


    }
}
