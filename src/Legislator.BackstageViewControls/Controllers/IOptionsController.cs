using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Controller of the options page: the configuration its pages edit.
    /// </summary>
    public interface IOptionsController
    {
        IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
