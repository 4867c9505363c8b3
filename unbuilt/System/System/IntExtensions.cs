/*
 * Converts integers to letter labels and to Roman numerals. ArabicToLetter builds its label from
 * the 26-letter alphabet, with each leading Z standing for a full run of 26, the reverse of how
 * LetterToArabic in the string extensions counts 26 for every character before the last.
 * ArabicToRoman and ArabicToRomanHelper call each other recursively: each step peels off one
 * symbol, and the helper decides whether that symbol goes before or after the rest.
 */
using System;

namespace System
{
    public static class IntExtensions
    {
        /// <summary>
        /// Zwraca odpowiednik cyfry arabskiej w postaci literowej np. 1 -> A, 2 -> B
        /// </summary>
        /// <param name="toLower">Przekształcenie literki w postać małą lub dużą</param>
        public static string ArabicToLetter(this int number, bool toLower = true)
        {
            string letter = String.Empty;

            // Any value of 1 or less, including zero and negatives, falls to the else branch and
            // yields "A" (or "a").
            if (number - 1 > 0)
            {
                // Covers 2 to 25 directly, e.g. 3 gives "C"; 26 itself is not below the alphabet
                // length and goes to the else branch.
                if (number < "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length)
                {
                    // Mamy do czynienia z jedną literą (tzn. liczba arabska nie jest większa niż liczba liter w alfabecie)
                    letter = "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[number - 1].ToString();
                }
                else
                {
                    // Integer division counts whole runs of 26, each written as one Z: 27 / 26 = 1
                    // gives "Z", 53 / 26 = 2 gives "ZZ".
                    int processedArabicNumber = 0;
                    // Kręcimy tak długo aż będzie to możliwe
                    int howManyTurns = (number / "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length).ToInt();
                    for (int i = 0; i < howManyTurns; i++)
                    {
                        letter += "ABCDEFGHIJKLMNOPQRSTUVWXYZ"["ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length - 1].ToString();
                        processedArabicNumber += "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Length;
                    }
                    // Zostało nam jeszcze trochę treści
                    int rest = number - processedArabicNumber - 1;
                    // rest is the zero-based index of the final letter: 27 - 26 - 1 = 0 appends
                    // "A" for "ZA", while 26 - 26 - 1 = -1 appends nothing and leaves "Z".
                    if(rest > -1)
                        letter += "ABCDEFGHIJKLMNOPQRSTUVWXYZ"[rest].ToString();
                }

                if (toLower)
                    letter = letter.ToLower();
            }
            else
            {
                if (toLower)
                    letter = "A".ToLower();
                else
                    letter = "A";
            }

            return letter;
        }

        /// <summary>
        /// Funkcja zwraca literal liczby arabskiej w postaci rzymskiej lub pustą wartość w sytuacji kiedy <paramref name="number"/> nie istnieje
        /// </summary>
        public static string ArabicToRoman(this int number)
        {
            
            // liczba początkowa, wartość zwracana
                string romanNumber = string.Empty;
            // 0 nie istnieje w cyfrach rzymskich
                if (number == 0)
                {
                    return romanNumber;
                }

                try
                {
                    // Each branch takes the largest symbol or subtractive pair that fits and
                    // recurses on the remainder through the helper, e.g. 1994 becomes "M" + 994,
                    // then "CM" + 94, then "XC" + 4, giving "MCMXCIV".
                    if (number > 999)
                    {
                        romanNumber = ArabicToRomanHelper(number - 1000, "M");
                    }
                    else if (number > 899)
                    {
                        romanNumber = ArabicToRomanHelper(number - 900, "CM");
                    }
                    else if (number > 499)
                    {
                        romanNumber = ArabicToRomanHelper(number - 500, "D");
                    }
                    else if (number > 399)
                    {
                        romanNumber = ArabicToRomanHelper(number - 400, "CD");
                    }
                    else if (number > 99)
                    {
                        romanNumber = ArabicToRomanHelper(number - 100, "C");
                    }
                    else if (number > 89)
                    {
                        romanNumber = ArabicToRomanHelper(number - 90, "XC");
                    }
                    else if (number > 49)
                    {
                        romanNumber = ArabicToRomanHelper(number - 50, "L");
                    }
                    else if (number > 39)
                    {
                        romanNumber = ArabicToRomanHelper(number - 40, "XL");
                    }
                    else if (number >= 9)
                    {
                        // 9 and 4 are reached from 10 and 5, leaving a remainder of -1; from every
                        // positive branch the remainder is never below -1.
                        romanNumber = ArabicToRomanHelper(number - 10, "X");
                    }
                    else if (number >= 4)
                    {
                        romanNumber = ArabicToRomanHelper(number - 5, "V");
                    }
                    else if (number >= 1)
                    {
                        romanNumber = ArabicToRomanHelper(number - 1, "I");
                    }
                        // wartości ujemne
                        // poprostu odejmujemy ccyfry rzymskie na początku
                        // bazując na oryginalnej liczbie
                    else if (number <= -889)
                    {
                        romanNumber = ArabicToRomanHelper(number + 1000, "M");
                    }
                    else if (number <= -389)
                    {
                        romanNumber = ArabicToRomanHelper(number + 500, "D");
                    }
                    else if (number <= -89)
                    {
                        romanNumber = ArabicToRomanHelper(number + 100, "C");
                    }
                    else if (number <= -39)
                    {
                        romanNumber = ArabicToRomanHelper(number + 50, "L");
                    }
                    else if (number <= -9)
                    {
                        romanNumber = ArabicToRomanHelper(number + 10, "X");
                    }
                    else if (number <= -4)
                    {
                        romanNumber = ArabicToRomanHelper(number + 5, "V");
                    }
                    else if (number <= -1)
                    {
                        // A remainder of -1 lands here and yields "I", which the helper places in
                        // front, so 9 becomes "IX" and 4 becomes "IV".
                        romanNumber = ArabicToRomanHelper(number + 1, "I");
                    }
                }

                catch
                {
                    // pass
                }

                return romanNumber.ToUpper();
        }

        /// <summary>
        /// A negative remainder means the symbol overshoots, so the rest is written before the
        /// letter; otherwise the letter leads, e.g. helper(4, "X") gives "X" + "IV".
        /// </summary>
        private static string ArabicToRomanHelper(int arabicNumber, string letter)
        {
            if (arabicNumber < 0)
                return ArabicToRoman(arabicNumber) + letter;

            return letter + ArabicToRoman(arabicNumber);
        }
    }
}
