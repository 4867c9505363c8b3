/*
 * Source of options for a single WPF report. The interface call is routed to the base class's
 * single-report chooser.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using VELVENEX.Editor.Plugins.Core.API;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices
{
    public class WpfWordSingleReportSourceService : WpfWordWizzardSourceService, IWpfWordWReportSourceService
    {
        public WpfWordSingleReportSourceService(IEnumerable<ILegalActAuthor> authors) : base(authors)
        {

        }
        
        /// <summary>
        /// Runs the single-report path, which passes no author list to the options service.
        /// </summary>
        public WpfDataSourceModel GetOptionsWizzardReport()
        {
            return GetOptionsSingleReport();
        }

    }
}
