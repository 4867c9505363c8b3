using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices
{
    /// <summary>
    /// The forecast (WPF) file and the user's options for a report in Word.
    /// </summary>
    public interface IWpfWordWReportSourceService
    {
        WpfDataSourceModel GetOptionsWizzardReport();
    }
}
