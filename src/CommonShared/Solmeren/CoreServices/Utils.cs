/*
 * Tells which program hosts the code by reading the product name from the entry assembly's
 * AssemblyProductAttribute and testing it, case-sensitively, against the given names.
 */
using System;
using System.Reflection;

namespace Solmeren.CoreServices
{
    public class Utils
    {
        public static bool IsProgram(params string[] programsNames)
        {
            var entryAssembly = Assembly.GetEntryAssembly();
            // GetEntryAssembly can be null, for example under an unmanaged host; that case and a
            // missing attribute both end in false.
            if (entryAssembly != null)
            {
                var attributes = entryAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length > 0)
                {
                    var m = ((AssemblyProductAttribute)attributes[0]).Product;
                    foreach (var programName in programsNames)
                    {
                        // Substring match, so "VELVENEX" also matches any longer product name that
                        // contains it.
                        if (m.ContainsAny(programName))
                            return true;
                    }
                }
            }
            return false;
        }

        public static bool IsLegislator() => IsProgram("Legislator");

        /// <summary>
        /// Either name is enough, since each one is tested on its own.
        /// </summary>
        public static bool IsVelvenex()       => IsProgram("VELVENEX", "Edytor Aktów Prawnych XML");
    }
}
