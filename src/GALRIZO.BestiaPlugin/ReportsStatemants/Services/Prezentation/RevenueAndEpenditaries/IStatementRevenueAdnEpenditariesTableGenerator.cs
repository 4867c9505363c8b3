/*
 * Renders a list of RevExoReportModel rows, the type IRevenueExpCalculationService returns, into a
 * single XElement of table content.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.Prezentation.RevenueAndEpenditaries
{
    public interface IStatementRevenueAdnEpenditariesTableGenerator
    {
        XElement GetTableContent(List<RevExoReportModel> reportData);
    }
}
