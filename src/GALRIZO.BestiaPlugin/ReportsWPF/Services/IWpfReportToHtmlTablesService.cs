/*
 * Turns a planning document and the user's options into a list of TableContentOutput items
 * covering the report.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public interface IWpfReportToHtmlTablesService
    {
        List<TableContentOutput> GetHtmlReport(PlaningDocumentModel documentModel, WpfReportOptions userOptions);
    }
}
