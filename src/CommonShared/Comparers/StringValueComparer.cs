/*
 * Decides whether two strings count as the same value, trying looser and looser matches. It first
 * tests for an exact match, then a case-insensitive match, then a match after removing whitespace
 * and punctuation and folding Polish diacritics to plain letters. Compare returns true at the
 * first stage that matches and false only when all three fail. PrepareStringToCompare does the
 * rewriting for the last stage.
 */
using System;
using System.Text.RegularExpressions;

namespace CommonShared.Comparers
{
    public static class StringValueComparer
    {
        /// <summary>
        /// metoda porównuje dwie wartości w wyczyszczonym z elementów typu: przecinki, spacje itp 
        /// </summary>
        /// <param name="value">Wartość x</param>
        /// <param name="valueToCompare">Wartość y</param>
        /// <returns>Czy wartości są równe</returns>
        public static bool Compare(string value, string valueToCompare)
        {
            // When IsNull reports a value as missing, it becomes an empty string, so null and
            // empty compare as equal and later steps never see null.
            if (value.IsNull())
            {
                value = string.Empty;
            }

            if (valueToCompare.IsNull())
            {
                valueToCompare = string.Empty;
            }

            if (value == valueToCompare)
            {
                return true;
            }


            // Lower-casing must come before PrepareStringToCompare, because its diacritic
            // replacements list only lower-case letters. For example, "Ł" has to become "ł" before
            // it can turn into "l".
            value = value.ToLower();
            valueToCompare = valueToCompare.ToLower();

            if (value == valueToCompare)
            {
                return true;
            }


            string xTmp = PrepareStringToCompare(value);
            string yTmp = PrepareStringToCompare(valueToCompare);
            if (xTmp == yTmp)
            {
                return true;
            }

            return false;
        }

        private static string PrepareStringToCompare(string value)
        {
            // Whitespace of any kind is removed, not collapsed, so "art 5" and "art5" end up
            // equal.
            Regex rgxWhiteSpace = new Regex(@"\s+", RegexOptions.Singleline);
            value = rgxWhiteSpace.Replace(value, "");

            // Deletes quotes, commas, slashes, pipes, semicolons, colons, question and exclamation
            // marks, dots, square brackets and several dash characters. For example, "ust.2,"
            // becomes "ust2".
            Regex rgxSpecialChars1 = new Regex(@"[\"",\/|'„”;:?!\.\[\]\–\-\−\-\−\—\‒\˗]", RegexOptions.Singleline);
            value = rgxSpecialChars1.Replace(value, "");

            // Each Polish diacritic is mapped to its base letter, so "zażółć" and "zazolc" compare
            // as equal.
            Regex rgxSpecialChars2 = new Regex(@"[ą]", RegexOptions.Singleline);
            value = rgxSpecialChars2.Replace(value, "a");

            Regex rgxSpecialChars3 = new Regex(@"[ć]", RegexOptions.Singleline);
            value = rgxSpecialChars3.Replace(value, "c");

            Regex rgxSpecialChars4 = new Regex(@"[ę]", RegexOptions.Singleline);
            value = rgxSpecialChars4.Replace(value, "e");

            Regex rgxSpecialChars5 = new Regex(@"[ł]", RegexOptions.Singleline);
            value = rgxSpecialChars5.Replace(value, "l");

            Regex rgxSpecialChars6 = new Regex(@"[ń]", RegexOptions.Singleline);
            value = rgxSpecialChars6.Replace(value, "n");

            Regex rgxSpecialChars7 = new Regex(@"[ó]", RegexOptions.Singleline);
            value = rgxSpecialChars7.Replace(value, "o");

            Regex rgxSpecialChars8 = new Regex(@"[ś]", RegexOptions.Singleline);
            value = rgxSpecialChars8.Replace(value, "s");

            Regex rgxSpecialChars9 = new Regex(@"[ż]", RegexOptions.Singleline);
            value = rgxSpecialChars9.Replace(value, "z");

            Regex rgxSpecialChars10 = new Regex(@"[ź]", RegexOptions.Singleline);
            value = rgxSpecialChars10.Replace(value, "z");

            return value.Trim();
        }
    }
}
