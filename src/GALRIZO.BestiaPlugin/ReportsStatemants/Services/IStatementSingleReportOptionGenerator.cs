/*
 * Builds the option collection for a single statement report mode, using settable paragraph group
 * mappings.
 */
using GALRIZO.BestiaPlugin.Model.Config;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services
{
    /// <summary>
    /// Generate StatemntReportOption 
    /// </summary>
    public interface IStatementSingleReportOptionGenerator
    {
        List<ParagrafGroupMappingItem> ParagrafOptions { get; set; }

        StOptionsCollection GetReportOptions(GALRIZO.BestiaPlugin.Enums.StatementReportSingleMode reportType);
    }



}
