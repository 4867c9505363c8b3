/*
 * Produces header XElements for a column table from the position symbols used as column headers
 * and the planning document.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public interface ITableHeader
    {
        XElement[] GetTableHeader(List<string> columnHeaderPositons, PlaningDocumentModel document);
    }
}
