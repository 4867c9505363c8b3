/*
 * Copies the whole content of a seekable stream into a byte array without moving its position, and
 * computes a Base64 SHA-512 digest of a byte array.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace LegislatorWord.Common.Extensions
{
    public static class StreamEx
    {
        public static byte[] ToArray(this Stream stream)
        {
            // Reading always starts at 0 and the old position is restored in finally, so the
            // stream must support seeking and the caller's position is unchanged afterwards.
            var originalPosition = stream.Position;
            stream.Position = 0;

            try
            {
                byte[] readBuffer = new byte[4096];

                int totalBytesRead = 0;
                int bytesRead;

                while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                {
                    totalBytesRead += bytesRead;

                    // A full buffer does not prove the end, so one extra byte is probed. For a
                    // 5000-byte stream, 4096 bytes are read, probe byte 4097 doubles the buffer to
                    // 8192, and the next read adds 903.
                    if (totalBytesRead == readBuffer.Length)
                    {
                        int lastByte = stream.ReadByte();
                        if (lastByte != -1)
                        {
                            byte[] buffer = new byte[readBuffer.Length * 2];
                            Buffer.BlockCopy(readBuffer, 0, buffer, 0, readBuffer.Length);
                            Buffer.SetByte(buffer, totalBytesRead, (byte)lastByte);
                            readBuffer = buffer;
                            totalBytesRead++;
                        }
                    }
                }

                byte[] buffer2 = readBuffer;
                // The result is trimmed to the exact length; an empty stream returns a zero-length
                // array.
                if (readBuffer.Length != totalBytesRead)
                {
                    buffer2 = new byte[totalBytesRead];
                    Buffer.BlockCopy(readBuffer, 0, buffer2, 0, totalBytesRead);
                }
                return buffer2;
            }
            finally { stream.Position = originalPosition; }
        }

        public static string GetHash(this byte[] bytes)
        {
            string c = "";
            if (bytes == null)
                return c;

            // SHA-512 yields 64 bytes, which Base64 turns into an 88-character string; null input
            // returns an empty string instead of a hash.
            using (HashAlgorithm crypto = new SHA512CryptoServiceProvider())
                c = Convert.ToBase64String(crypto.ComputeHash(bytes));

            return c;
        }
    }
}
