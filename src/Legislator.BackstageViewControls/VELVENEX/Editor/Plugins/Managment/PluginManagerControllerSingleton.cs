using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using VELVENEX.Editor.Plugins.Core;
using Legislator.Forms.Controllers;

namespace VELVENEX.Editor.Plugins.Managment
{
    /// <summary>
    /// Loads the editor's plug-ins from its Plugins folder (each plug-in class of an assembly there, with the action
    /// classes of that assembly) and runs their actions.
    /// </summary>
    public class PluginManagerControllerSingleton : IPluginManagerControllerSingleton
    {
        public const string PLUGINS_DIRECTORY = "Plugins";

        private List<PluginInfo> plugins;

        public PluginManagerControllerSingleton(IMessageBoxControllerSingleton messageBoxController)
        {
            MessageBoxController = messageBoxController;
        }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        /// <summary>
        /// The Plugins folder beside the program's assemblies; its subfolders are searched too.
        /// </summary>
        public string PluginsDirectory => Path.Combine(Path.GetDirectoryName(typeof(PluginManagerControllerSingleton).Assembly.Location), PLUGINS_DIRECTORY);

        /// <summary>
        /// The plug-ins, loaded on the first call; later calls give the same objects.
        /// </summary>
        public IEnumerable<PluginInfo> GetPlugins()
        {
            if (plugins == null)
            {
                plugins = new List<PluginInfo>();
                if (PluginsDirectory.DirectoryExists())
                {
                    foreach (var file in Directory.GetFiles(PluginsDirectory, "*.dll", SearchOption.AllDirectories))
                    {
                        // A file that is not a plug-in, or fails to load, is logged and skipped.
                        try
                        {
                            plugins.AddRange(LoadPlugins(file));
                        }
                        catch (Exception ex)
                        {
                            MessageBoxController.LogFileController.LogException(ex);
                        }
                    }
                }
            }
            return plugins;
        }

        /// <summary>
        /// Runs the action; what it throws is shown to the user.
        /// </summary>
        public object ExecuteAction(PluginActionInfo actionInfo)
        {
            try
            {
                return actionInfo.Action.Execute();
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
                return null;
            }
        }

        private static IEnumerable<PluginInfo> LoadPlugins(string file)
        {
            var types = Assembly.LoadFrom(file).GetTypes().Where(x => x.IsClass && !x.IsAbstract && x.GetConstructor(Type.EmptyTypes) != null).ToList();
            var pluginTypes = types.Where(x => typeof(IPluginLegislator).IsAssignableFrom(x)).ToList();
            if (pluginTypes.Count == 0)
            {
                yield break;
            }
            var actions = types.Where(x => typeof(IPluginLegislatorAction).IsAssignableFrom(x))
                               .Select(x => (IPluginLegislatorAction)Activator.CreateInstance(x)).ToList();
            foreach (var type in pluginTypes)
            {
                yield return new PluginInfo { Plugin = (IPluginLegislator)Activator.CreateInstance(type), Actions = actions };
            }
        }
    }
}
