using System.IO;

namespace System
{
    /// <summary>
    /// Text helpers of the mailbox requests: a default for empty text, and whether a path names a
    /// .zipx package.
    /// </summary>
    public static class OfficeMailboxStringExtensions
    {
        public static string DefaultIfNullOrEmpty(this string value, string defaultValue)
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        public static bool IsZipxFilePath(this string path)
        {
            return !string.IsNullOrEmpty(path) && string.Equals(Path.GetExtension(path), ".zipx", StringComparison.OrdinalIgnoreCase);
        }
    }
}
