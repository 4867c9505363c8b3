/*
 * Extension helpers that build random identifiers from a new GUID and strip substrings; GenerateId
 * ignores the string it is called on.
 */
using System;

namespace VELVENEX.UI.CommandLine.Utils
{
    static class StringEx
    {
        #region Metody publiczne
        public static string GenerateId(this string text)
        {
            return GenerateId(text, 0, false);
        }

        /// <summary>
        /// The uppercase GUID has 36 characters with hyphens and 32 without. A length of 8 returns
        /// the first eight hex digits, while 0 or more than 32 returns the full hyphenated form.
        /// </summary>
        public static string GenerateId(this string text, int length, bool toLower)
        {
            text = Guid.NewGuid().ToString().Replace("{", String.Empty).Replace("}", String.Empty).ToUpper().Trim();

            if (length < 1 || length > text.Remove("-").Length)
                return toLower ? text.ToLower() : text;

            string guid = text.Remove("-").Substring(0, length);

            return toLower ? guid.ToLower() : guid;
        }

        /// <summary>
        /// Null or empty text is returned unchanged, and null or empty entries in s are skipped.
        /// </summary>
        public static string Remove(this string text, params string[] s)
        {
            if (!String.IsNullOrEmpty(text))
            {
                if (s.Length > 0)
                {
                    foreach (string element in s)
                    {
                        if (!String.IsNullOrEmpty(element))
                            text = text.Replace(element, String.Empty);
                    }
                }
            }

            return text;
        }
        #endregion
    }
}
