/*
 * Browser setup contract: FixBrowserVersion returns whether it succeeded, Fixed tells the current
 * state, and CreateBrowser builds an IBrowser with an optional tag.
 */
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface IFixWebBrowserControllerSingleton
    {
        IConfigFileControllerSingleton ConfigFileController { get; }
        bool Fixed { get; }
        bool FixBrowserVersion();
        IBrowser CreateBrowser(WebBrowserTag tag = null);
    }
}
