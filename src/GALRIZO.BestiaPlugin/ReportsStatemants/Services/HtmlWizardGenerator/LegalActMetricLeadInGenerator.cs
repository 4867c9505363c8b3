using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.HtmlWizardGenerator
{
    /// <summary>
    /// Generate Metric info or Budged info based on ILegalActMetric from metric control.
    /// </summary>
    public interface LegalActMetricLeadInGenerator
    {
        /// <summary>
        /// Returns the lead-in output built from the metric alone.
        /// </summary>
        GALRIZO.BestiaPlugin.Model.WizardOutputModelMagic GenrateMetricPart(GALRIZO.BestiaPlugin.Model.ZipxXML.ILegalActMetric metric);
    }
}
