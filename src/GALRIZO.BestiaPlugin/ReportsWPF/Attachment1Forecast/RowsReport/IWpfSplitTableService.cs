/*
 * Computes split settings for the forecast table as a list of WpfForecastSplitTableModel. It works
 * from the forecast options and the target ClientApplication, either Legislator or Magic.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport.SplitTable;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using GALRIZO.BestiaPlugin.ReportsWPF.Models.Options;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Attachment1Forecast.RowsReport
{
    public interface IWpfSplitTableService
    {
        List<WpfForecastSplitTableModel> CalculateSplitOptions(WpfForecastOptions wpfForecastOptions, ClientApplication contentGenerator);
    }
}
