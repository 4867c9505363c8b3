/*
 * Builds one legislator API controller with an Invoker on the given directory, caches it, and
 * returns the cached instance on later calls whatever path they pass.
 */
using System;
using VELVENEX.Editor.Plugins.Core.API;
using System.IO;
using VELVENEX.UI.CommandLine.Utils;

namespace VELVENEX.Editor.Word.API
{
    public static class ControllerFactory
    {
        private static ILegislatorApiController m_Controller;

        public static ILegislatorApiController GetController(string legislatorDirectoryPath)
        {
            // If the directory path is empty or the directory does not exist, nothing is cached
            // and the current value, possibly null, is returned; a later call with a valid path
            // can still build the controller.
            if (m_Controller == null && legislatorDirectoryPath.IsNotNullOrEmpty() && Directory.Exists(legislatorDirectoryPath))
            {
                var invoker = new Invoker(legislatorDirectoryPath);
                m_Controller = (ILegislatorApiController)invoker.GetStaticPropertyValue("VELVENEX.UI.exe", "LegislatorApiController", "Singleton");
            }
            return m_Controller;
        }
    }
}
