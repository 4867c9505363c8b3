/*
 * Contract for the recently used content controller: it exposes the recently-used files, Zipx
 * configuration and log controllers, reports readiness through Initialized, and refreshes items or
 * selects its tab within a parent control.
 */
using Legislator.BackstageViewControls.Controllers;
using Legislator.Configuration.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface IRecentlyUsedContentControlController
    {
        IRecentlyUsedFilesController RecentlyUsedFilesController { get;}

        IZipxConfigurationControllerSingleton ZipxConfigurationController { get; }

        ILogFileControllerSingleton LogFileController { get; }

        bool Initialized { get; }

        void RefreshItems(Control parent, IRecentlyUsedFilesController recentlyUsedFilesController = null);

        void SelectRecentlyUsedTab(Control parent);
    }
}
