/*
 * Keeps the configuration controller passed in at construction and exposes it read-only for the
 * share page; nothing else is stored.
 */
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    public class ShareController : IShareController
    {
        public ShareController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
