/*
 * Contract for an options panel that loads its data with the configuration choice and
 * configuration file controllers; unlike most panels here it does not extend IDisposable.
 */
namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface ICommonOptionsContainerControl 
    {

        Configuration.Controllers.IChooseConfigurationControllerSingleton ChooseConfigurationController { get; }

        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }
        void LoadData();
    }
}
