/*
 * Decides from the planning document whether section 15 is shown, returning a plain bool.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport.Table_11_From
{
    public interface ISectoin15VisibleManager
    {
        bool ShowSection15(PlaningDocumentModel document);
    }
}
