/*
 * Rewrites a path on a mapped network drive into its UNC form through the Windows
 * WNetGetConnection call, leaving other paths as they are.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;

namespace Legislator.Security.Network.Utils
{
	public class NetworkShare
	{
		[DllImport("mpr.dll", CharSet= CharSet.Unicode, SetLastError = true)]
		private static extern int WNetGetConnection(
			[MarshalAs(UnmanagedType.LPTStr)] string localName,
			[MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName,
			ref int length);

		public string PathToUnc(string fileName)
		{
			// Paths whose first colon comes after the drive position, and those starting with a
			// backslash, are returned unchanged.
			if (fileName == String.Empty || fileName.IndexOf(":") > 1)
			{
				return fileName;
			}

			if (fileName.StartsWith("\\"))
			{
				return fileName;
			}

			var uncName = new StringBuilder(512);
			var uncNameLength = uncName.Capacity;
			// For "Z:\app\Legislator.lic" with Z: mapped to "\\srv\share", the remote name joined
			// with the part after the root "Z:\" gives "\\srv\share\app\Legislator.lic"; local
			// drives leave the buffer empty and the path unchanged.
			if (fileName.Length > 2 && fileName[1] == ':')
			{
				var c = fileName[0];
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
				{
					WNetGetConnection(fileName.Substring(0, 2), uncName, ref uncNameLength);

					if (!string.IsNullOrEmpty(uncName.ToString()))
					{
						var networkRootDirectory = new DirectoryInfo(fileName);
						var fileRelative = Path.GetFullPath(fileName).Substring(Path.GetPathRoot(fileName).Length);
						return Path.Combine(uncName.ToString().TrimEnd(new char[] { }), fileRelative);
					}
				}
			}

			return fileName;
		}
	}
}
