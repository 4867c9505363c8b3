/*
 * Header configuration for a column report. It keeps a settable list of position symbols and
 * builds the header elements through the IGeneratorCommonHelper passed to GetTableHeader.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.Service;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.ColumnsReport
{
    public interface IWpfColumsReportHeaderConfiguration
    {
        List<string> PositionsSymbol { get; set; }
        XElement[] GetTableHeader(IGeneratorCommonHelper htmlGenerator, PlaningDocumentModel document);
    }
}
