using System.IO;

namespace System
{
    /// <summary>
    /// The string helpers the configuration (017) calls: the first letter as an initial, and a text saved to a file.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>
        /// The first letter in upper case ("jnowak" gives "J"); null or empty gives an empty string.
        /// </summary>
        public static string GetFirstLetterUpperCase(this string text)
        {
            return string.IsNullOrEmpty(text) ? string.Empty : text.Substring(0, 1).ToUpper();
        }

        /// <summary>
        /// Writes the text to the file, replacing what it held.
        /// </summary>
        public static void Save(this string text, string filePath)
        {
            File.WriteAllText(filePath, text);
        }
    }
}
