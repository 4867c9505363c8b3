/*
 * Contract for an options panel that loads its data with the plugin manager, configuration file,
 * message box and log file controllers, none of which callers can replace.
 */
namespace Legislator.BackstageViewControls.ContainersControls
{
    public interface IPluginsOptionsContainerControl
    {
        VELVENEX.Editor.Plugins.Managment.IPluginManagerControllerSingleton PluginManagerController { get; }
        Configuration.Controllers.IConfigFileControllerSingleton ConfigFileController { get; }
        Legislator.Forms.Controllers.IMessageBoxControllerSingleton MessageBoxController { get; }

        Configuration.Controllers.ILogFileControllerSingleton LogFileController { get; }

        void LoadData();

    }
}
