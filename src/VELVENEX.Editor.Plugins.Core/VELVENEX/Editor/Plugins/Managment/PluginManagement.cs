using System.Collections.Generic;
using VELVENEX.Editor.Plugins.Core;

namespace VELVENEX.Editor.Plugins.Managment
{
    /// <summary>
    /// The editor's plug-ins: those found in its plug-in folder, and running one of their actions.
    /// </summary>
    public interface IPluginManagerControllerSingleton
    {
        IEnumerable<PluginInfo> GetPlugins();

        object ExecuteAction(PluginActionInfo actionInfo);
    }

    /// <summary>
    /// A loaded plug-in with the actions of its assembly.
    /// </summary>
    public class PluginInfo
    {
        public IPluginLegislator Plugin { get; set; }

        public IEnumerable<IPluginLegislatorAction> Actions { get; set; }
    }

    /// <summary>
    /// An action with the plug-in it belongs to, as a button carries it.
    /// </summary>
    public class PluginActionInfo
    {
        public IPluginLegislatorAction Action { get; set; }

        public PluginInfo PluginInfo { get; set; }
    }
}
