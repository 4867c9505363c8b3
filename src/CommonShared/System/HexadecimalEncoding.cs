/*
 * Converts strings to and from hexadecimal text of their UTF-16 bytes, and extracts the text
 * between two markers.
 */
using System.Text;

namespace System
{
	public static class HexadecimalEncoding
    {
        public static string ToHexString(this string str)
        {
            var sb = new StringBuilder();

            // Encoding.Unicode is UTF-16 little-endian, so each character gives four hex digits:
            // "A" becomes "4100".
            byte[] bytes = Encoding.Unicode.GetBytes(str);
            foreach (byte t in bytes)
            {
                sb.Append(t.ToString("X2"));
            }

            return sb.ToString();
        }
        
        public static string FromHexString(this string hexString)
        {
            // Integer division drops a trailing odd digit.
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }

            return Encoding.Unicode.GetString(bytes);
        }

		/// <summary>
		/// Returns the text after the first strStart up to the next strEnd, so "a[b]c" with "[" and
		/// "]" gives "b". It returns an empty string when either marker is absent.
		/// </summary>
		public static string GetBetween(this string strSource, string strStart, string strEnd)
		{
			if (strSource.Contains(strStart) && strSource.Contains(strEnd))
			{
				Int32 start = strSource.IndexOf(strStart, 0) + strStart.Length;
				// The search for strEnd starts after strStart, so an end marker that only occurs
				// earlier gives -1 and an empty string is returned.
				Int32 end = strSource.IndexOf(strEnd, start);
				if (end < 0) return "";
				return strSource.Substring(start, end - start);
			}
			return "";
		}
	}
}
