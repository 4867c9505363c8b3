using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Controller of the share page; the page hands the work to the active editor.
    /// </summary>
    public interface IShareController
    {
        IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
