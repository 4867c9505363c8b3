using System.Text.RegularExpressions;

namespace VELVENEX.Meltaza
{
    /// <summary>
    /// Text helpers of the act search.
    /// </summary>
    public static class MeltazaStringExtensions
    {
        /// <summary>Replaces every dash (en dash, em dash, figure dash, minus sign) with the replacement.</summary>
        public static string ReplaceDashes(this string text, string replacement) => Regex.Replace(text, "[\u2012\u2013\u2014\u2015\u2212]", replacement);

        public static bool EndsWithPattern(this string text, string pattern) => Regex.IsMatch(text, pattern);

        /// <summary>Removes every match of the pattern.</summary>
        public static string RemoveWithPattern(this string text, string pattern) => Regex.Replace(text, pattern, string.Empty);
    }
}
