/*
 * Decides whether the running executable lives on a network share. PathToUnc turns a mapped
 * drive-letter path into its remote form through the Windows WNetGetConnection call.
 * IsRunFromNetworkShare checks that result against the local host name.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Legislator.Updater.Common
{
    public static class NetworkShare
    {
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);

        /// <summary>
        /// Returns fileName unchanged when it is empty, has its first colon past the second
        /// character, starts with a backslash, is not a letter and colon followed by more text, or
        /// names an unmapped drive. For Z:\apps\bin with Z: mapped to \\srv\share, the remote name
        /// and the part after the root join to \\srv\share\apps\bin.
        /// </summary>
        public static String PathToUnc(String fileName)
        {
            if (fileName == String.Empty || fileName.IndexOf(@":") > 1)
                return fileName;

            if (fileName.StartsWith(@"\"))
                return fileName;

            StringBuilder tagName = new StringBuilder(512);
            int tagSize = tagName.Capacity;
            if (fileName.Length > 2 && fileName[1] == ':')
            {
                char c = fileName[0];
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
                {
                    // Only the drive letter and colon are passed; a drive with no remote
                    // connection leaves tagName empty, so the path is returned as given.
                    int error = WNetGetConnection(fileName.Substring(0, 2), tagName, ref tagSize);
                    if (!String.IsNullOrEmpty(tagName.ToString()))
                    {
                        DirectoryInfo dir = new DirectoryInfo(fileName);
                        string path = Path.GetFullPath(fileName).Substring(Path.GetPathRoot(fileName).Length);
                        return Path.Combine(tagName.ToString().TrimEnd(), path);
                    }
                }
            }
            return fileName;
        }

        /// <summary>
        /// True when the UNC form of the exe folder starts with \\ and does not contain this
        /// machine's upper-cased host name. Otherwise it is true only if the exe folder itself
        /// starts with \\, so a share on this machine counts only when the exe was reached by a UNC
        /// path.
        /// </summary>
        public static bool IsRunFromNetworkShare()
        {
            var isNetworkShare = false;
            var networkShare = string.Empty;
            var softwareUser = string.Empty;
            var exeDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            if (networkShare == string.Empty)
            {
                networkShare = PathToUnc(exeDir);
            }
            if (softwareUser == string.Empty)
            {
                softwareUser = Dns.GetHostName().ToUpper();
            }

            if (!string.IsNullOrEmpty(softwareUser) && !networkShare.ToUpper().Contains(softwareUser) && networkShare.StartsWith("\\\\"))
            {
                isNetworkShare = true;
                return isNetworkShare;
            }
            isNetworkShare = exeDir.StartsWith("\\\\");
            return isNetworkShare;
        }
    }
}
