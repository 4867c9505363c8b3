/*
 * Splits a unit number made of leading digits and letters, such as 7b, into its parts to produce
 * following values. NextValueOfDigitLetter reads the leading run of digits and returns it plus
 * one. NextValuesOfDigitLetter combines that result with
 * ListNumberingHelper.GetNextLetterListValue applied to all the non-digit characters.
 */
using System;
using System.Collections.Generic;
namespace CommonShared.Helpers
{
    /// <summary>
    /// Obsługa numeracji liter-liczb z dwóch elementów UnitNumbering i UnitNumberingL
    /// np xa7b 
    /// </summary>
    public static class UnitNumberingHelper
    {
        public static List<string> NextValuesOfDigitLetter(string l)
        {
            List<string> values = new List<string>();
            var numberValue = NextValueOfDigitLetter(l);
            char[] charactersInNumbering = l.ToCharArray();
            string literValue = "";
            int number1 = 0;
            foreach (char litera in charactersInNumbering)
            {
                if (!IsNumeric(litera.ToString(), ref number1))
                {
                    literValue += litera.ToString();
                }
            }
            string nextLiterValue = ListNumberingHelper.GetNextLetterListValue(literValue, false);
            // Subtracting one recovers the original leading number, or 0 when there was none,
            // because NextValueOfDigitLetter then returns "1". For 7b the list holds "8", then "7"
            // followed by the next letter value for b.
            var numberInt = Convert.ToInt32(numberValue) - 1;
            literValue = numberInt.ToString() + nextLiterValue;
            nextLiterValue = literValue;
            values.Add(numberValue);
            values.Add(nextLiterValue);
            return values;
        }

        #region Private methods

        public static bool IsNumeric(string value, ref int number1)
        {
            return int.TryParse(value, out number1);
        }

        public static string NextValueOfDigitLetter(string l)
        {
            int liczbaPom = 0;
            if (!string.IsNullOrEmpty(l))
            {
                char[] charactersInNumbering = l.ToCharArray();
                string liczba = "";
                // Collection stops at the first non-digit, so xa7b has no leading digits and
                // yields "1". A run too long for int fails TryParse and also yields "1".
                foreach (char c in charactersInNumbering)
                {
                    if (!IsNumeric((c.ToString()), ref liczbaPom))
                    {
                        break;
                    }
                    else
                    {
                        liczba += liczbaPom.ToString();
                    }
                }
                if (IsNumeric(liczba, ref liczbaPom))
                {
                    int numb = liczbaPom + 1;
                    return numb.ToString();
                }
            }

            return "1";
        }
        #endregion
    }
}
