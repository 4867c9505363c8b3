/*
 * Contract for an options panel that loads its data and exposes the configuration file controller.
 */
namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IFormattingOptionsContainerControl
    {

        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }

        void LoadData();
    }
}
