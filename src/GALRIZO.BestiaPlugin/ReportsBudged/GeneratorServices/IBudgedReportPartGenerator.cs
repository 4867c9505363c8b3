/*
 * Generates the output for one creator report part, using a temporary path, and returns a
 * ReportPartItemResult.
 */
using GALRIZO.BestiaPlugin.Model.BudgedCreator;
using GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsBudged.GeneratorServices
{
    public interface IBudgedReportPartGenerator
    {
        ReportPartItemResult GenerateReport(CreatorReportPart part, string tempPath);
    }
}
