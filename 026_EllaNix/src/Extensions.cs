namespace EllaNix
{
    /// <summary>
    /// The plug-in's helpers, on CommonShared's System extensions (its actions do not import the System namespace).
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// The text's UTF-8 bytes.
        /// </summary>
        internal static byte[] ToByteArray(this string text) => System.StringExtensions.ToByteArray(text);
    }
}
