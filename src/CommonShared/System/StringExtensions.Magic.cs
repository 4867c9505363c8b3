using System.IO;

namespace System
{
    /// <summary>
    /// The string helpers the Word add-in (037, 104) calls.
    /// </summary>
    public static partial class StringExtensions
    {
        /// <summary>
        /// Whether two paths name the same file (full paths compared, case ignored); a null or empty path gives false.
        /// </summary>
        public static bool PathsCompare(this string path, string other)
        {
            return path.IsNotNullOrEmpty() && other.IsNotNullOrEmpty()
                && string.Equals(Path.GetFullPath(path), Path.GetFullPath(other), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Whether the text is not a GUID (such as the names GenerateId gives temporary files).
        /// </summary>
        public static bool IsNotGuid(this string text)
        {
            return !Guid.TryParse(text, out _);
        }

        /// <summary>
        /// The text on one line (line breaks become spaces), without the characters XML does not allow; null stays null.
        /// </summary>
        public static string ReplaceNewLinesAndStripNonValidXMLCharacters(this string text)
        {
            return text?.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ').RemoveInvalidXmlChars();
        }
    }
}
