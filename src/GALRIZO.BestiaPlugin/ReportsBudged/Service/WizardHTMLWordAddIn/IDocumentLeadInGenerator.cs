/*
 * Declares two wizard output builders. One writes the document lead-in text from the chosen report
 * parts and the legal act metric; the other writes HTML for one statement report part.
 */
using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn
{
    public interface IDocumentLeadInGenerator
    {
        WizardOutputModelMagic GetMetricOrBudgetText(List<CreatorReportPart> reportPartsToCreate,
            ILegalActMetric metric
            );
    }
    public interface IStatementReportPartsExecutor
    {

        /// <summary>
        /// The caller supplies the statement package directly, together with the part and the
        /// metric.
        /// </summary>
        WizardOutputModelMagic GenerateHtmlReport(ReportsStatemants.Model.StatementPackage _statementPackate,CreatorStatementReportPart partItem, ILegalActMetric metric);
    }

}
