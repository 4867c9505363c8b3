/*
 * Writes byte data to files by copying between streams in fixed 256-byte chunks. Both ToFile
 * overloads end in WriteToStream, which closes the source and target streams itself once copying
 * ends.
 */
using System;
using System.IO;

namespace GALRIZO.BestiaPlugin.Utils
{
    public static class ExtensionStream
    {
        public static void ToFile(this Stream stream, string path)
        {
            // FileMode.Create makes a new file, or truncates an existing one, at path.
            using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                WriteToStream(stream, fileStream);
            }
        }

        /// <summary>
        /// Rejects a null or empty path, null data and zero-length data before wrapping the bytes
        /// in a MemoryStream.
        /// </summary>
        public static void ToFile(string path, byte[] fileData)
        {
            if (String.IsNullOrEmpty(path))
            {
                throw new ArgumentException("Nie podano ścieżki zapisywanego pliku.");
            }

            if (fileData == null)
            {
                throw new ArgumentNullException("fileData");
            }
            if (fileData.Length == 0)
            {
                throw new ArgumentException("Nie mozna zapisac pliku o wielkosci 0.");
            }

            MemoryStream stream = new MemoryStream(fileData);
            stream.ToFile(path);
        }

        public static void WriteToStream(this Stream readStream, Stream writeStream)
        {
            const int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);

            // A Read result of 0 marks the end of the source; a 600-byte source is written as 256,
            // 256 and then 88 bytes.
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }

            // Callers get both streams back closed, including any stream they passed in.
            readStream.Close();
            writeStream.Close();
        }
    }
}
