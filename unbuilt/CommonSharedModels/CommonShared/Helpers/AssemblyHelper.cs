/*
 * Reads details of the file an assembly was loaded from, via its Location path: the file version
 * from the file's version resource, the last write time from the file system, or both joined into
 * one display string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace CommonShared.Helpers
{
    public static class AssemblyHelper
    {
        public static string GetVersion(Assembly asm)
        {
            string assemblyVersion = string.Empty;

            FileVersionInfo fv = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);

            assemblyVersion = fv.FileVersion;

            return assemblyVersion;
        }

        public static DateTime GetLastWriteTime(Assembly asm)
        {
            FileInfo fi = new FileInfo(asm.Location);
            DateTime dt = fi.LastWriteTime;

            return dt;
        }

        public static string GetVersionAndLastWriteTime(Assembly asm)
        {
            string assemblyVersion = string.Empty;

            assemblyVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location).FileVersion;

            FileInfo fi = new FileInfo(asm.Location);
            DateTime datetime = fi.LastWriteTime;

            // The time is formatted to the second on a 24-hour clock, so two builds made on the
            // same day still read differently.
            assemblyVersion = $"{assemblyVersion} z dnia: {datetime.ToString("yyyy-MM-dd HH:mm:ss")}";

            return assemblyVersion;
        }
    }
}
