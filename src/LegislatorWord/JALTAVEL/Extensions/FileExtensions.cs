/*
 * Writes a byte array to a file, quietly doing nothing when the bytes are null or the path is null
 * or empty.
 */
using System.IO;

namespace LegislatorWord.JALTAVEL.Extensions
{
    static class FileExtensions
    {
        public static void SaveBytes(this byte[] bytes, string filePath)
        {
            if (bytes.IsNotNull() && filePath.IsNotNullOrEmpty())
                File.WriteAllBytes(filePath, bytes);
        }

    }
}
