/*
 * Obtains the user's WpfReportOptions for a given planning document.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public interface IWpfOptionsService
    {
        WpfReportOptions GetUserOptions(PlaningDocumentModel documentModel);
    }
}
