/*
 * Loads a WpfDataSourceModel from the path to an XML file.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.ReportsWPF.Services
{
    public interface IWpfReportDataSourceService
    {
       WpfDataSourceModel GetReportSource(string pathtoXml);
    }
}
