/*
 * Reads unit marks such as art., §, ust., pkt and lit. in reference text: one method strips them
 * to get a type and a bare value, another puts that type's mark before a bare value, and a third
 * tests for any mark word.
 */
using System.Text;
using System.Text.RegularExpressions;

using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Extensions;

namespace Solmeren.Recognition.Shared.Helpers
{
    public static class UnitMarkHelper
    {
        /// <summary>
        /// IgnorePatternWhitespace makes literal spaces in a pattern insignificant; the patterns
        /// using it contain none, so only IgnoreCase changes matching.
        /// </summary>
        private static RegexOptions regOptions => RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;

        /// <summary>
        /// Tries the article, paragraph, subparagraph, point and letter patterns in that order,
        /// each unanchored, on whatever text the previous hit left; every hit overwrites the type
        /// and keeps only the text after the match. Example: "art. 5 ust. 2 pkt 3" becomes " 5 ust.
        /// 2 pkt 3", then " 2 pkt 3", then " 3", giving Point and "3". A null input throws from
        /// Regex.Match.
        /// </summary>
        public static LegalActElementType GetElementTypeFromTextAndCorrectUnitValue(string firstValue, out string outFirstValue)
        {
            var type = LegalActElementType.Unrecognized;

            var match = Regex.Match(firstValue, @"art(\.|ykuł)?", regOptions);
            if (match.Success)
            {
                type = LegalActElementType.Article;
                firstValue = firstValue.Substring(match.Index + match.Length);
            }

            match = Regex.Match(firstValue, @"(§|par(\.|agraf)?)", regOptions);
            if (match.Success)
            {
                type = LegalActElementType.Paragraph;
                firstValue = firstValue.Substring(match.Index + match.Length);
            }

            match = Regex.Match(firstValue, @"ust(\.|ęp)?", regOptions);
            if (match.Success)
            {
                type = LegalActElementType.SubParagraph;
                firstValue = firstValue.Substring(match.Index + match.Length);
            }

            match = Regex.Match(firstValue, @"(pkt\.?|punkt)", regOptions);
            if (match.Success)
            {
                type = LegalActElementType.Point;
                firstValue = firstValue.Substring(match.Index + match.Length);
            }

            match = Regex.Match(firstValue, @"lit(\.|era)?", regOptions);
            if (match.Success)
            {
                type = LegalActElementType.Letter;
                firstValue = firstValue.Substring(match.Index + match.Length);
            }

            outFirstValue = firstValue.Trim();

            return type;
        }

        public static string GetCorrectRegulationValueFromOtherValue(string unitValue, string otherUnitWithValue)
        {
            var firstValue = otherUnitWithValue;
            // Only the detected type is used; the stripped value written to firstValue is
            // discarded. For example, unitValue " 4 " with "ust. 2" yields SubParagraph's mark, a
            // space, then "4".
            var otherUnitType = GetElementTypeFromTextAndCorrectUnitValue(otherUnitWithValue, out firstValue);

            var result = new StringBuilder(otherUnitType.GetUnitMarkByRecognizedElementType())
                .Append(" ")
                .Append(unitValue.Trim());

            return result.ToString();
        }

        /// <summary>
        /// True means no mark word occurs anywhere, ignoring case; digits are never checked, so
        /// "12a" and "abc" both give true while "pkt 3" gives false.
        /// </summary>
        public static bool IsUnitValueOnlyNumber(string regulationValue)
        {
            var regex = new Regex(@"(art|par|§|ust|lit|pkt|punkt|tir|rozdział|oddział|dział|księga|część|załącznik|za[lł]\.)", RegexOptions.IgnoreCase);
            var matchMarks = regex.IsMatch(regulationValue);

            return !matchMarks;
        }
    }
}
