/*
 * Builds the body of a column report as an array of XElements. It works from the report options,
 * the planning document and a list of position symbols.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public interface IColumnCommonTableBodyGenerator
    {
        XElement[] GetReport(WpfReportOptions options, PlaningDocumentModel document, List<string> positionsSymbol);
    }
}
