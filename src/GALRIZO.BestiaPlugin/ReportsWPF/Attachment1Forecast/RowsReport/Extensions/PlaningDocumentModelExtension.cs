/*
 * Looks up a forecast position in a planning document by exact, case-sensitive symbol match,
 * returning the first match in order or the default value when none matches.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Indexes;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.Extensions
{
    public static class PlaningDocumentModelExtension
    {
        public static PositionWPF GetWpfPosition(this PlaningDocumentModel document, string symbol)
        {
            return document.WPF.Positions.Where(a => a.Symbol == symbol).FirstOrDefault();
        }
    }
}
