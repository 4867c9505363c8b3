using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Legislator.Configuration.Controllers;
using VELVENEX.Editor.Plugins.Core;
using VELVENEX.Editor.Plugins.Managment;

namespace VELVENEX.UI
{
    /// <summary>
    /// The editor's plug-in host: each assembly in the Plugins folder beside the editor is loaded, an instance of each of
    /// its public IPluginLegislator classes is made and its public IPluginLegislatorAction classes are its actions. A
    /// plug-in that fails to load is logged and left out.
    /// </summary>
    public class PluginManagerControllerSingleton : IPluginManagerControllerSingleton
    {
        public const string PLUGINS_DIRECTORY_NAME = "Plugins";

        private List<PluginInfo> m_Plugins;

        public PluginManagerControllerSingleton(ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
        }

        public ILogFileControllerSingleton LogFileController { get; }

        public string PluginsDirectory => Path.Combine(Path.GetDirectoryName(typeof(PluginManagerControllerSingleton).Assembly.Location), PLUGINS_DIRECTORY_NAME);

        public IEnumerable<PluginInfo> GetPlugins()
        {
            if (m_Plugins == null)
            {
                m_Plugins = new List<PluginInfo>();
                if (Directory.Exists(PluginsDirectory))
                {
                    foreach (string file in Directory.GetFiles(PluginsDirectory, "*.dll").OrderBy(x => x))
                    {
                        try
                        {
                            m_Plugins.AddRange(LoadPlugins(Assembly.LoadFrom(file)));
                        }
                        catch (Exception ex)
                        {
                            LogFileController.LogException(ex, "Nie można załadować dodatku " + Path.GetFileName(file));
                        }
                    }
                }
            }
            return m_Plugins;
        }

        private static IEnumerable<PluginInfo> LoadPlugins(Assembly assembly)
        {
            var types = assembly.GetExportedTypes().Where(x => x.IsClass && !x.IsAbstract).ToList();
            var plugins = types.Where(x => typeof(IPluginLegislator).IsAssignableFrom(x)).Select(x => (IPluginLegislator)Activator.CreateInstance(x)).ToList();
            if (plugins.Count == 0)
            {
                return Enumerable.Empty<PluginInfo>();
            }
            var actions = types.Where(x => typeof(IPluginLegislatorAction).IsAssignableFrom(x) && x.GetConstructor(Type.EmptyTypes) != null)
                .Select(x => (IPluginLegislatorAction)Activator.CreateInstance(x)).ToList();
            return plugins.Select(x => new PluginInfo { Plugin = x, Actions = actions }).ToList();
        }

        public object ExecuteAction(PluginActionInfo actionInfo)
        {
            if (!actionInfo.Action.Enabled)
            {
                return null;
            }
            return actionInfo.Action.Execute();
        }
    }
}
