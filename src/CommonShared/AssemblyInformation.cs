/*
 * Reads identifying and descriptive metadata of one assembly through reflection, plus a
 * process-wide flag for whether the process has a main window. The assembly is fixed when the
 * object is built: it is either the entry assembly or one passed in. Each property reads its
 * custom attribute again on every call, with no caching. With no assembly set, the getters give an
 * empty string or an empty version. With an attribute missing, most give an empty string, but
 * Title and Trademark fall back to the assembly's file name, and GetBuildDate reads bytes from the
 * assembly file on disk instead.
 */
using System;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CommonShared
{
    public class AssemblyInformation : IAssemblyInformation
    {
        public const string DEV = "DEV";
        public const string RTM = "RTM";
        /// <summary>
        /// Cache for IsGuiApplication, shared by all instances: it stays null until the first read
        /// and then stays fixed for the life of the process.
        /// </summary>
        static bool? m_IsGuiApplication;
        public System.Reflection.Assembly CurrentAssembly
        {
            get;
            private set;
        }

        public static bool IsGuiApplication
        {
            get
            {
                // Only the first call probes the process, so if no main window exists yet at that
                // moment, later calls also get false.
                if (!m_IsGuiApplication.HasValue)
                {
                    m_IsGuiApplication = false;
                    Process process = Process.GetCurrentProcess();
                    if (process != null && process.MainWindowHandle != IntPtr.Zero)
                    {
                        m_IsGuiApplication = true;
                    }
                }

                return m_IsGuiApplication.Value;

            }
        }
        public string Guid
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                // Reads only attributes declared on the assembly itself (inherit is false) and
                // takes the first one found.
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(GuidAttribute), false);
                if (attributes.Length > 0)
                {
                    GuidAttribute guidAttribute = (GuidAttribute)attributes[0];
                    if (guidAttribute.Value.IsNotNullOrEmpty())
                    {
                        return guidAttribute.Value;

                    }
                }
                // Reached when the attribute is missing or when its value fails the
                // IsNotNullOrEmpty check.
                return string.Empty;
            }
        }
        public string Title
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // A title attribute holding an empty string is treated like a missing one.
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(CurrentAssembly.CodeBase);
            }
        }
        public string Version
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                // Gives the four-part text form, e.g. 1.2.0.0.
                return CurrentAssembly.GetName().Version.ToString();
            }
        }

        public System.Version VersionNumber
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    // The parameterless Version is 0.0, so callers get a comparable value instead
                    // of null.
                    return new System.Version();
                }
                return CurrentAssembly.GetName().Version;
            }
        }
        public string Description
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }
        public string InformationalVersion
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
            }
        }

        public string DevInfo
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyDevInfoAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                // An AssemblyDevInfoAttribute built without an argument holds an empty string, so
                // that case also yields empty here.
                return ((AssemblyDevInfoAttribute)attributes[0]).Info;
            }
        }
        public bool IsDeveloperVersion
        {
            get
            {
                // Upper-casing makes the check case-insensitive, so dev or Dev counts, but only
                // the whole text matches, so 1.0-dev does not. A missing assembly or attribute
                // gives an empty string and therefore false.
                return InformationalVersion.ToUpper() == DEV;
            }
        }


        public string Product
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }
        public string Copyright
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }
        public string Company
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        public string Trademark
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                object[] attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTrademarkAttribute trademarkAttribute = (AssemblyTrademarkAttribute)attributes[0];
                    if (trademarkAttribute.Trademark != "")
                    {
                        return trademarkAttribute.Trademark;
                    }
                }
                // Same fallback as Title: a missing or empty trademark yields the file name taken
                // from CodeBase.
                return System.IO.Path.GetFileNameWithoutExtension(CurrentAssembly.CodeBase);
            }
        }

        public string ApplicationDir
        {
            get
            {
                if (CurrentAssembly == null)
                {
                    return string.Empty;
                }
                // Location is the full file path of the loaded assembly, so C:\bin\Tool.exe gives
                // C:\bin.
                return Path.GetDirectoryName(CurrentAssembly.Location);
            }
        }

        public AssemblyInformation()
        {
            // GetEntryAssembly can return null, for example when the entry point is unmanaged. In
            // that case the getters fall back to empty values, while GetBuildDate throws.
            CurrentAssembly = System.Reflection.Assembly.GetEntryAssembly();
        }

        public AssemblyInformation(Assembly assembly)
        {
            CurrentAssembly = assembly;
        }

        /// <summary>
        /// Unlike the properties, this requires CurrentAssembly to be set. It reads the first 2048
        /// bytes of the assembly file, follows the 32-bit offset stored at byte 60, and treats the
        /// 32-bit value 8 bytes past that offset as seconds since the Unix epoch.
        /// </summary>
        public DateTime GetBuildDate()
        {
            string filePath = CurrentAssembly.Location;
            const int c_PeHeaderOffset = 60;
            const int c_LinkerTimestampOffset = 8;

            byte[] buffer = new byte[2048];

            Stream stream = null;
            try
            {
                stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
                // Only this one chunk is read, so the offset found at byte 60 must lie between 0
                // and 2036, or the second BitConverter call below throws.
                stream.Read(buffer, 0, 2048);
            }
            finally
            {
                // Closing in finally releases the file handle even when the read throws.
                if (stream != null)
                    stream.Close();
            }

            int i = BitConverter.ToInt32(buffer, c_PeHeaderOffset);
            int secondsSince1970 = BitConverter.ToInt32(buffer, i + c_LinkerTimestampOffset);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Only the whole-hour part of the local UTC offset is added, so a +05:30 zone shifts
            // the result by 5 hours. The returned DateTime has Kind Unspecified.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);
            return dt;
        }
    }
}
