namespace System
{
    public static partial class StringExtensions
    {
        /// <summary>
        /// The counterpart of RemoveLastChar: drops the first of the given prefixes that the text starts with.
        /// </summary>
        public static string RemoveFirstChar(this string text, params string[] s)
        {
            if (!String.IsNullOrEmpty(text) && s != null)
            {
                foreach (string e in s)
                {
                    if (!String.IsNullOrEmpty(e) && text.StartsWith(e))
                    {
                        return text.Substring(e.Length);
                    }
                }
            }
            return text;
        }
    }
}
