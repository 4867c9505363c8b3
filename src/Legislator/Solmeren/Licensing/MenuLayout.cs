/*
 * Loads a byte table from an embedded resource once, when the class is first used, and serves
 * typed reads from it by byte offset. The resource name is stored base64-encoded and turned into a
 * UTF-8 string before lookup, and TextFileResolver turns the resource stream into the array.
 * LicenseKey takes its constants, flags and offsets through these readers.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Solmeren.Licensing
{
    internal sealed class MenuLayout
    {
        internal static readonly byte[] lineAvailable;
        internal readonly int j;
        static MenuLayout()
        {
            if(lineAvailable == null){
                string text = "QWJjLkxpY2Vuc2luZyU=";
                byte[] nameBytes = Convert.FromBase64String(text);
                text = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);
                Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(text);

                MenuLayout.lineAvailable = TextFileResolver.TestWindow(97L, manifestResourceStream);
            }
        }
        /// <summary>
        /// Reads four bytes at offset i in the machine's byte order; BitConverter throws when fewer
        /// than four bytes remain.
        /// </summary>
        internal static int TestWindow(int i)
        {
            return BitConverter.ToInt32(MenuLayout.lineAvailable, i);
        }

        internal static long ae(int i)
        {
            return BitConverter.ToInt64(MenuLayout.lineAvailable, i);
        }

        internal static float af(int i)
        {
            return BitConverter.ToSingle(MenuLayout.lineAvailable, i);
        }

        internal static double ag(int i)
        {
            return BitConverter.ToDouble(MenuLayout.lineAvailable, i);
        }

        /// <summary>
        /// Reads a length prefix at ptr and copies that many of the following bytes to the start of
        /// array. A first byte below 128 is the length itself. High bits 10 mean two bytes, so 0x81
        /// 0x02 gives 0x0102, which is 258. High bits 11 mean four bytes with those two bits
        /// cleared.
        /// </summary>
        internal static void TestWindow(Array array, int ptr)
        {
            int num = 0;
            if ((MenuLayout.lineAvailable[ptr] & 128) == 0) {
                num = (int)MenuLayout.lineAvailable[ptr];
                ptr++;
            } else if ((MenuLayout.lineAvailable[ptr] & 64) == 0) {
                num = ((int)MenuLayout.lineAvailable[ptr] & -129) << 8;
                num |= (int)MenuLayout.lineAvailable[ptr + 1];
                ptr += 2;
            } else {
                num = ((int)MenuLayout.lineAvailable[ptr] & -193) << 24;
                num |= (int)MenuLayout.lineAvailable[ptr + 1] << 16;
                num |= (int)MenuLayout.lineAvailable[ptr + 2] << 8;
                num |= (int)MenuLayout.lineAvailable[ptr + 3];
                ptr += 4;
            }
            // A zero length copies nothing.
            if(num < 1){
                return;
            }
            Buffer.BlockCopy(MenuLayout.lineAvailable, ptr, array, 0, num);
        }
    }
}
