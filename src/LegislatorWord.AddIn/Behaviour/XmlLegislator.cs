/*
 * Hands out scratch folders for XML work under the user's temp path: a shared root
 * <temp>\Legislator\LegislatorWordXml and, on request, a fresh subfolder inside it. Both
 * properties create their folder on read, so a returned path points to an existing folder.
 */
using System.IO;
using System.Runtime.InteropServices;
using System;

namespace LegislatorWord.AddIn.Behaviour {
    public static class XmlLegislator {

        public static string DEFAULT_TEMP_DIRECTORY {
            get {
                string path = Path.Combine(Path.GetTempPath(), "Legislator");
                path = Path.Combine(path, DEFAULT_DIRECTORY_NAME);
                if(!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string XML_TEMP_DIRECTORY {
            get {
                // Each read creates a new GUID-named subfolder, as in
                // <temp>\Legislator\LegislatorWordXml\<guid>, so callers must keep the returned
                // path rather than read the property again.
                string result = Path.Combine(DEFAULT_TEMP_DIRECTORY, Guid.NewGuid().ToString());
                if(!Directory.Exists(result))
                    Directory.CreateDirectory(result);
                return result;
            }
        }

        #region private properties
        private static string DEFAULT_DIRECTORY_NAME = "LegislatorWordXml";
        #endregion

        #region private classes
        private const UInt32 PT_LOCAL = (UInt32)0;

        private const UInt32 PT_TEMPORARY = (UInt32)1;

        private const UInt32 PT_ROAMING = (UInt32)2;

        private const UInt32 PT_MANDATORY = (UInt32)4;

        /// <summary>
        /// Same Win32 GetProfileType import as in TemplateFile; it fills pdwflags with the current
        /// user's profile type flags.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("Userenv.dll", EntryPoint = "GetProfileType", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public static extern bool GetProfileType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.UInt32 pdwflags);
        #endregion
    }
}
