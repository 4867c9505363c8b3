/*
 * Holds three income summary rows, general, asset and current, together.
 */
namespace GALRIZO.BestiaPlugin.Service.IncomeReports
{
    public class SummaryModelContainer
{
    public IncomeSummaryArgs General { get; set; }
    public IncomeSummaryArgs Assets { get; set; }

    public IncomeSummaryArgs Currents { get; set; }
}
}
