/*
 * Reads the location, version and product name of the assembly holding this code, and turns any
 * failure or missing data into an empty string instead of throwing.
 */
using System;
using System.Reflection;

namespace LegislatorWord.Common.Extensions
{
    public static class AssemblyEx
    {
        public static string GetAppLocation()
        {
            try
            {
                // GetExecutingAssembly is the assembly that contains AssemblyEx, not necessarily
                // the entry executable, so a host that loads this library gets the library's own
                // path.
                Assembly assm = Assembly.GetExecutingAssembly();
                if (assm == null)
                    return string.Empty; 
                return assm.Location;
            }
            catch
            { }
            return string.Empty;
        }
        public static string GetAppVersion()
        {
            try
            {
                Assembly assm = Assembly.GetExecutingAssembly();
                if (assm == null)
                    return string.Empty;
                return assm.GetName().Version.ToString();
            }
            catch
            { }
            return string.Empty;
        }
        public static string GetAppName()
        {
            try
            {
                Assembly assm = Assembly.GetExecutingAssembly();
                if (assm == null)
                    return string.Empty;
                // Only an AssemblyProductAttribute declared on the assembly is read; without one
                // the result is an empty string.
                Object[] attributes = assm.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                    return "";
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
            catch
            { }
            return string.Empty;
        }
    }
}
