/*
 * Base contract for content controllers: each one exposes the config file controller and supplies
 * a title string.
 */
using Legislator.Configuration.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.Controllers
{
    public interface ILegislatorContentControlControllerBase
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        string GetTitle();
    }

}
