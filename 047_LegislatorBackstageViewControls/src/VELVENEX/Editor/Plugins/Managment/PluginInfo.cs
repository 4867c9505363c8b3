using System.Collections.Generic;
using VELVENEX.Editor.Plugins.Core;

namespace VELVENEX.Editor.Plugins.Managment
{
    /// <summary>
    /// A loaded plug-in with the actions of its assembly and the file it came from.
    /// </summary>
    public class PluginInfo
    {
        public IPluginLegislator Plugin { get; set; }
        public List<IPluginLegislatorAction> Actions { get; set; } = new List<IPluginLegislatorAction>();
        public string FilePath { get; set; }
    }

    /// <summary>
    /// An action with the plug-in it belongs to, as a menu item carries it.
    /// </summary>
    public class PluginActionInfo
    {
        public IPluginLegislatorAction Action { get; set; }
        public PluginInfo PluginInfo { get; set; }
    }
}
