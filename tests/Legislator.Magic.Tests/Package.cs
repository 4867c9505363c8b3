/*
 * Opens a ZIPX package as a zip with DotNetZip and reads back the names of its entries, one
 * entry's bytes, or that entry decoded as UTF-8 text; each call opens and disposes the archive
 * itself, so calls share no state.
 */
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;

namespace Legislator.Magic.Tests
{
    /// <summary>What a ZIPX file holds, read as a zip.</summary>
    internal static class Package
    {
        public static string[] Entries(string zipx)
        {
            using (var zip = ZipFile.Read(zipx))
                return zip.Entries.Select(e => e.FileName).ToArray();
        }

        public static byte[] Bytes(string zipx, string entry)
        {
            using (var zip = ZipFile.Read(zipx))
            using (var stream = new MemoryStream())
            {
                // Extract writes the entry's uncompressed content into the memory stream, and
                // ToArray copies all of it whatever the stream's position.
                zip[entry].Extract(stream);
                return stream.ToArray();
            }
        }

        public static string Text(string zipx, string entry) => Encoding.UTF8.GetString(Bytes(zipx, entry));
    }
}
