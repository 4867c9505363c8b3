/*
 * Contract for the personalization options container: it exposes the config file controller and a
 * LoadData call.
 */
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IPersonalizationOptionsContainerControl
    {
        IConfigFileControllerSingleton ConfigFileController { get; }

        void LoadData();
    }
}
