using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.Model.BudgetClassificationDictionariesPackage;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged;
using GALRIZO.BestiaPlugin.Model.UnifiedBudged.ReportModel;
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.Service;

namespace GALRIZO.BestiaPlugin.ReportsBudged.Service.WizardHTMLWordAddIn
{
    /// <summary>
    /// Generates the output for one budget report part together with the legal-act metric.
    /// </summary>
    public interface IBudgedReportPartsExecutor
    {
        WizardOutputModelMagic GenerateReport(CreatorReportPart partItem,
            ILegalActMetric metric);
    }

    /// <summary>
    /// Factory to get Wizard gerenartor for expecitive Report Part.
    /// The output retunr ssomething like icon in generated report and 
    /// contain Html or Xml used by Word Bestia Plugin
    /// </summary>
    public interface IBudgedReportWizardFactory
    {
        IWizardReportServiceGenerator GetReportGenerator(CreatorReportPart reportPart);
    }
}
