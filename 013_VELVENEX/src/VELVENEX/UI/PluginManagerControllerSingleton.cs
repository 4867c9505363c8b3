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
    /// The editor's plug-in host: the plug-ins are the assemblies in the editor's folder built on the plug-in API
    /// (VELVENEX.Editor.Plugins.Core); an instance of each public IPluginLegislator class of one is made, and the public
    /// IPluginLegislatorAction classes beside it are its actions. A plug-in that fails to load is logged and left out.
    /// </summary>
    public class PluginManagerControllerSingleton : IPluginManagerControllerSingleton
    {
        private List<PluginInfo> m_Plugins;

        public PluginManagerControllerSingleton(ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
        }

        public ILogFileControllerSingleton LogFileController { get; }

        public string PluginsDirectory => Path.GetDirectoryName(typeof(PluginManagerControllerSingleton).Assembly.Location);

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
                            if (IsBuiltOnPluginApi(file))
                            {
                                m_Plugins.AddRange(LoadPlugins(Assembly.LoadFrom(file)));
                            }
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

        /// <summary>
        /// Whether the assembly references the plug-in API, read without running it.
        /// </summary>
        private static bool IsBuiltOnPluginApi(string file)
        {
            string api = typeof(IPluginLegislator).Assembly.GetName().Name;
            return Assembly.ReflectionOnlyLoadFrom(file).GetReferencedAssemblies().Any(x => x.Name == api);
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
