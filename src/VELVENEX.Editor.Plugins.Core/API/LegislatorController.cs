using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// Hands out the editor's controller: <c>LegislatorApiController.Singleton</c> of VELVENEX.UI.exe, the one already
    /// running in this process or the one in the given Legislator folder.
    /// </summary>
    public static class LegislatorController
    {
        public const string EDITOR_FILE_NAME = "VELVENEX.UI.exe";

        public const string EDITOR_CONTROLLER_TYPE = "VELVENEX.UI.LegislatorApiController";

        /// <summary>
        /// For a plug-in inside the editor: the editor's own controller.
        /// </summary>
        public static IController CreatePluginController()
        {
            return CreateController(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// The controller of the editor in <paramref name="legislatorPath"/>. The editor already loaded in this process is
        /// used first; null when neither it nor the folder's VELVENEX.UI.exe is there.
        /// </summary>
        public static IController CreateController(string legislatorPath)
        {
            Assembly editor = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == Path.GetFileNameWithoutExtension(EDITOR_FILE_NAME));
            if (editor == null)
            {
                if (string.IsNullOrEmpty(legislatorPath) || !File.Exists(Path.Combine(legislatorPath, EDITOR_FILE_NAME)))
                {
                    return null;
                }
                editor = Assembly.LoadFrom(Path.Combine(legislatorPath, EDITOR_FILE_NAME));
            }
            return editor.GetType(EDITOR_CONTROLLER_TYPE, true).GetProperty("Singleton").GetValue(null, null) as IController;
        }
    }
}
