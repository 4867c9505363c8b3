using System.Linq;

namespace System
{
    /// <summary>
    /// White-space helpers of the editor's word deletion (Ctrl+Backspace, Ctrl+Delete) and the
    /// character check of its keyboard handler.
    /// </summary>
    public static class EditorStringExtensions
    {
        public static int WhiteSpaceCount(this string text)
        {
            return text.IsNullOrEmpty() ? 0 : text.Count(char.IsWhiteSpace);
        }

        /// <summary>
        /// The index of the last white-space character, or -1.
        /// </summary>
        public static int LastWhiteSpace(this string text)
        {
            if (text.IsNotNullOrEmpty())
            {
                for (int i = text.Length - 1; i >= 0; i--)
                {
                    if (char.IsWhiteSpace(text[i]))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public static bool StartsWithWhiteSpace(this string text)
        {
            return text.IsNotNullOrEmpty() && char.IsWhiteSpace(text[0]);
        }

        public static bool ContainsInTable(this char character, params char[] characters)
        {
            return characters.Contains(character);
        }
    }
}
