/*
 * Keeps the configuration controller passed to its constructor and exposes it unchanged to the
 * options pages; it holds no other state.
 */
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    public class OptionsController : IOptionsController
    {
        public OptionsController(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
