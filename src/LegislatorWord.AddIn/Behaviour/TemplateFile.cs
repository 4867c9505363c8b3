/*
 * Manages the add-in's Word template and config files in a folder under the user's temp path.
 * LoadTemplate writes the embedded template to a uniquely named file, while the parameterless
 * Validate and ToString look at a fixed template path in that folder. Config files are checked by
 * parsing them as XML, and one that fails to parse is deleted.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace LegislatorWord.AddIn.Behaviour {
    public static class TemplateFile {
        #region public properties
        public static string DEFAULT_DIRECTORY {
            // Resolves to <temp>\Legislator\LegislatorWord, the same folder DEFAULT_TEMP_DIRECTORY
            // returns, and creates it on first read.
            get {
                string appDataPath = Path.GetTempPath();
                string directory = Path.Combine(Path.Combine(appDataPath, "Legislator"), DEFAULT_DIRECTORY_NAME);
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                return directory;
            }
        }

        public static string DEFAULT_TEMP_DIRECTORY {
            get {
                string path = Path.Combine(Path.GetTempPath(), "Legislator");
                path = Path.Combine(path, DEFAULT_DIRECTORY_NAME);
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string CustomDirectory { get; set; } = null;

        public static string DEFAULT_TEMPLATE_NAME = "EditorTemplate.dotm";

        public static string DEFAULT_FILE_PATH {
            get {
                return Path.Combine(DEFAULT_DIRECTORY, DEFAULT_TEMPLATE_NAME);
            }
        }

        public static string DEFAULT_TEMP_FILE_PATH {
            // Each read prefixes a new GUID, as in ...\<guid>EditorTemplate.dotm, so no two reads
            // give the same path.
            get {
                return Path.Combine(DEFAULT_TEMP_DIRECTORY, Guid.NewGuid().ToString() + DEFAULT_TEMPLATE_NAME);
            }
        }

        #endregion

        #region public methods
        public static bool Validate() {
            return File.Exists(DEFAULT_FILE_PATH) && IsZipPackage(DEFAULT_FILE_PATH);
        }

        private static bool IsZipPackage(string path) {
            try {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    // Checks for the zip signature 50 4B 03 04 that a .dotm package starts with.
                    // ReadByte gives -1 at end of file, so a file under four bytes fails.
                    return stream.ReadByte() == 0x50 && stream.ReadByte() == 0x4B && stream.ReadByte() == 0x03 && stream.ReadByte() == 0x04;
                }
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Returns true only for an existing file that parses as XML. A file that fails to parse is
        /// deleted, and a failed delete is ignored.
        /// </summary>
        public static bool Validate(string configFilePath) {
            if (File.Exists(configFilePath)) {
                try {
                    XElement.Load(configFilePath);
                    return true;
                } catch {
                    try {
                        File.Delete(configFilePath);
                    } catch { }
                }
            }
            return false;
        }

        public static string ToString() {
            if (File.Exists(DEFAULT_FILE_PATH)) {
                return File.ReadAllText(DEFAULT_FILE_PATH);
            } else
                return string.Empty;
        }

        public static string ToString(string configFilePath) {
            if (File.Exists(configFilePath)) {
                return File.ReadAllText(configFilePath);
            } else
                return string.Empty;
        }

        /// <summary>
        /// Returns the path of a fresh GUID-named temp copy of the embedded template. Failures are
        /// rethrown with the same message and the original as inner exception.
        /// </summary>
        public static string LoadTemplate() {
            try {
                Byte[] buffer = Properties.Resources.EditorTemplate;
                string result = TemplateFile.DEFAULT_TEMP_FILE_PATH;
                FileStream stream = new FileStream(result, FileMode.Create, FileAccess.Write);
                stream.Write(buffer, 0, buffer.Length);
                stream.Close();

                return result;
            } catch (Exception exc) {
                throw new Exception(exc.Message, exc);
            }
        }
        #endregion

        #region private properties
        /// <summary>
        /// Subfolder under &lt;temp&gt;\Legislator for both directory properties; changing it moves
        /// where they point.
        /// </summary>
        public static string DEFAULT_DIRECTORY_NAME = "LegislatorWord";
        #endregion

        #region private classes
        private const UInt32 PT_LOCAL = (UInt32)0;

        private const UInt32 PT_TEMPORARY = (UInt32)1;

        private const UInt32 PT_ROAMING = (UInt32)2;

        private const UInt32 PT_MANDATORY = (UInt32)4;

        /// <summary>
        /// Win32 GetProfileType writes the user's profile flags, matched by the PT_ constants, into
        /// pdwflags and returns false on failure, with SetLastError keeping the error code.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("Userenv.dll", EntryPoint = "GetProfileType", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Bool)]
        public static extern bool GetProfileType([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref System.UInt32 pdwflags);

        #endregion
    }
}
