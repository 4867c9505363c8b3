using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Solmeren.Zipx.ICSharpCodeZipLib
{
	public static class ICSharpCodeZip
	{
		/// <summary>
		/// Does nothing when the zip file is missing. Existing files in dir may be overwritten.
		/// </summary>
		public static void Extract(string zipFilePath,
			string dir)
		{
			if (File.Exists(zipFilePath))
			{
				// Tworze katalog do rozpakowania gdy nie istnieje
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}

				var fastZip = new FastZip();

				// Wypakowuje zipa na dysk do wskazanego katalogu
				fastZip.ExtractZip(zipFilePath, dir, string.Empty);
			}
		}
	}
}
