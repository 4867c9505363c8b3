/*
 * Source of options for the WPF wizard. The interface call is routed to the base class's wizard
 * options path.
 */
using GALRIZO.BestiaPlugin.ReportsWPF.Models;
using VELVENEX.Editor.Plugins.Core.API;
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services.WpfServices
{
    public class WpfWordWizardReportSourceService : WpfWordWizzardSourceService, IWpfWordWReportSourceService
    {
        public WpfWordWizardReportSourceService(IEnumerable<ILegalActAuthor> authors) : base(authors)
        {
        }

        /// <summary>
        /// Runs the wizard path, which passes the author list to the options service.
        /// </summary>
        public WpfDataSourceModel GetOptionsWizzardReport()
        {
            return GetOptionsWizzardReportResult();
        }
    }
}
