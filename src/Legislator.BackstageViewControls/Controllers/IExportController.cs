using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Controller of the export page; the page hands the work to the active editor's export helper.
    /// </summary>
    public interface IExportController
    {
        IConfigFileControllerSingleton ConfigFileController { get; }
    }
}
