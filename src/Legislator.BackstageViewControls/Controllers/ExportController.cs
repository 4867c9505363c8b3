/*
 * Holds the configuration controller given at construction and exposes it read-only for the export
 * page; no other state is kept.
 */
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    public class ExportController : IExportController
    {
        public ExportController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
