/*
 * Requests report input options for a single-mode report type and a list of positions, returning a
 * ReportOptionInputResponse.
 */
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Model;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IReportInputOptionsConfigService
    {
        ReportOptionInputResponse GetReportOptions(BudgedReportSingleMode reportType, List<BudgedPosition> positions);
    }
}
