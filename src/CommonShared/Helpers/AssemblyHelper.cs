/*
 * Reads file metadata of a loaded assembly from the file at its Location. It can return the file
 * version string, the last-write time, or both joined into one display string, and each call reads
 * the file again.
 */
using System;
using System.Reflection;
using System.Diagnostics;

namespace CommonShared.Helpers
{

    public static class AssemblyHelper
    {
        /// <summary>
        /// Returns FileVersionInfo.FileVersion, which is null when the file has no version
        /// resource.
        /// </summary>
        public static string GetVersion(Assembly asm)
        {
            string version = string.Empty;

            FileVersionInfo fieVersion = FileVersionInfo.GetVersionInfo(asm.Location);
            version = fieVersion.FileVersion;

            return version;
        }

        public static DateTime GetLastWriteTime(Assembly asm)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(asm.Location);
            DateTime lastWrite = fi.LastWriteTime;

            return lastWrite;
        }

        public static string GetVersionAndLastWriteTime(Assembly asm)
        {
            string version = string.Empty;

            FileVersionInfo fieVersion = FileVersionInfo.GetVersionInfo(asm.Location);
            version = fieVersion.FileVersion;
            System.IO.FileInfo fi = new System.IO.FileInfo(asm.Location);
            DateTime lastWrite = fi.LastWriteTime;
            // Produces '<version> z dnia: <yyyy-MM-dd HH:mm:ss>' using the local last-write time.
            version = string.Format("{0} z dnia: {1:yyyy-MM-dd HH:mm:ss}", version, lastWrite);

            return version;
        }
    }
}
