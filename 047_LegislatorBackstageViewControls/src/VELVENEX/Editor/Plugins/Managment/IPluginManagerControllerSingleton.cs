using System.Collections.Generic;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Plugins.Managment
{
    /// <summary>
    /// Loads the editor's plug-ins from its Plugins folder and runs their actions.
    /// </summary>
    public interface IPluginManagerControllerSingleton
    {
        IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// The plug-ins, loaded on the first call; later calls give the same objects.
        /// </summary>
        IList<PluginInfo> GetPlugins();

        /// <summary>
        /// Runs the action; what it throws is shown to the user.
        /// </summary>
        object ExecuteAction(PluginActionInfo actionInfo);
    }
}
