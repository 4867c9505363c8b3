/*
 * Exposes the plugin's identity by reading assembly-level attributes of the executing assembly:
 * the GuidAttribute value as id, plus title, description, company and the assembly version. Each
 * string property returns the first matching attribute or an empty string when none is present.
 * Dispose does nothing, as the class holds no resources.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GALRIZO.BestiaPlugin.Utils
{
    public class AssemblyInfoService : IAssemblyInfoService, IDisposable
    {


        #region IAssemblyInfoService Members

        public string PluginId
        {
            get
            {
                // GetExecutingAssembly is the assembly containing this class, so the values
                // describe this plugin even when the host calls in. Nothing is cached, and every
                // read repeats the reflection.
                var attribs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
                if (attribs.Length > 0)
                {
                    return ((GuidAttribute) attribs[0]).Value;
                }
                return string.Empty;
            }
        }

        public string PluginName
        {
            get
            {
                var attribs = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attribs.Length > 0)
                {
                    return ((AssemblyTitleAttribute) attribs[0]).Title;
                }
                return string.Empty;
            }
        }

        public string PluginDescription
        {
            get
            {
                var attribs =
                    Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attribs.Length > 0)
                {
                    return ((AssemblyDescriptionAttribute) attribs[0]).Description;
                }
                return string.Empty;
            }
        }

        public Version PluginVersion => Assembly.GetExecutingAssembly().GetName().Version;

        public string PluginManufacturer
        {
            get
            {
                var attribs =
                    Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attribs.Length > 0)
                {
                    return ((AssemblyCompanyAttribute) attribs[0]).Company;
                }
                return string.Empty;
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
