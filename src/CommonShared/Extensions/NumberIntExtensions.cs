/*
 * Turns integers into text: Polish ordinal words in three genders, Roman numerals and spreadsheet
 * column letters. The three ordinal entry points call GetOrdinal. It looks up single words for
 * 0–19, the tens and 100, and adjusts their endings for feminine or neuter. Other values below 200
 * go through GetHigerNumberOrdinal, which calls GetOrdinal again for each part. GetRomanNumber and
 * ArabicToRomanHelper call each other, taking off one numeral letter or subtractive pair per call.
 */
using System;

namespace CommonShared.Extensions
{
    /// <summary>
    /// Klasa z rozszerzeniami dla int
    /// </summary>
    public static class NumberIntExtensions
    {
        /// <summary>
        /// Zwraca liczbę porządkową w formie tekstowej rodzaju żeńskiego z liczb całkowitych
        /// </summary>
        /// <param name="number">Liczba do przekształcenia</param>
        /// <returns>Liczba porządkowa w formie tekstowej rodzaju żeńskiego</returns>
        public static string GetOrdinalFeminine(this int number)
        {
            // Passing number == 100 as isEqual makes 100 on its own the ordinal "setna". Inside a
            // larger number, 100 stays the cardinal "sto".
            return GetOrdinal(number, number == 100, true, false);
        }

        /// <summary>
        /// Zwraca liczbę porządkową w formie tekstowej rodzaju męskiego z liczb całkowitych
        /// </summary>
        /// <param name="number">Liczba do przekształcenia</param>
        /// <returns>Liczba porządkowa w formie tekstowej rodzaju męskiego</returns>
        public static string GetOrdinalMasculine(this int number)
        {
            // The masculine form keeps the looked-up words unchanged. For example, 21 gives
            // "dwudziesty pierwszy" through the compound path.
            return GetOrdinal(number, number == 100, false, false);
        }

        /// <summary>
        /// Zwraca liczbę porządkową w formie tekstowej rodzaju nijakiego z liczb całkowitych
        /// </summary>
        /// <param name="number">Liczba do przekształcenia</param>
        /// <returns>Liczba porządkowa w formie tekstowej rodzaju nijakiego</returns>
        public static string GetOrdinalNeuther(this int number)
        {
            // Neuter endings replace or append a letter. For example, 2 gives "drugie" and 3 gives
            // "trzecie", both by appending, while 1 gives "pierwsze" by replacing.
            return GetOrdinal(number, number == 100, false, true);
        }

        /// <summary>
        /// Konwertuje liczby arabskie na rzymskie
        /// </summary>
        /// <param name="number">Liczba do przekształcenia</param>
        /// <param name="getUpper">Czy zwrócić wielkie litery</param>
        /// <returns>Liczba rzymska</returns>
        public static string GetRomanNumber(this int number, bool getUpper)
        {
            string result = string.Empty;

            // Zero gives an empty string. It is also the base case that ends the recursion once
            // the remainder reaches 0.
            if (number == 0)
            {
                return result;
            }

            try
            {
                // Each branch picks the largest numeral that fits, writes it and recurses on what
                // is left. For example, 1994 gives M plus 994, CM plus 94, XC plus 4, then IV, so
                // MCMXCIV. The 9 and 4 thresholds subtract 10 and 5, which leaves -1 for the
                // helper.
                if (number > 999)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 1000, letter: "M", getUpper: getUpper);
                }
                else if (number > 899)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 900, letter: "CM", getUpper: getUpper);
                }
                else if (number > 499)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 500, letter: "D", getUpper: getUpper);
                }
                else if (number > 399)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 400, letter: "CD", getUpper: getUpper);
                }
                else if (number > 99)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 100, letter: "C", getUpper: getUpper);
                }
                else if (number > 89)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 90, letter: "XC", getUpper: getUpper);
                }
                else if (number > 49)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 50, letter: "L", getUpper: getUpper);
                }
                else if (number > 39)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 40, letter: "XL", getUpper: getUpper);
                }
                else if (number >= 9)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 10, letter: "X", getUpper: getUpper);
                }
                else if (number >= 4)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 5, letter: "V", getUpper: getUpper);
                }
                else if (number >= 1)
                {
                    result = ArabicToRomanHelper(arabicNumber: number - 1, letter: "I", getUpper: getUpper);
                }
                else if (number <= -889)
                {
                    result = ArabicToRomanHelper(arabicNumber: number + 1000, letter: "M", getUpper: getUpper);
                }
                else if (number <= -389)
                {
                    result = ArabicToRomanHelper(arabicNumber: number + 500, letter: "D", getUpper: getUpper);
                }
                else if (number <= -89)
                {
                    result = ArabicToRomanHelper(arabicNumber: number + 100, letter: "C", getUpper: getUpper);
                }
                else if (number <= -39)
                {
                    result = ArabicToRomanHelper(arabicNumber: number + 50, letter: "L", getUpper: getUpper);
                }
                else if (number <= -9)
                {
                    result = ArabicToRomanHelper(arabicNumber: number + 10, letter: "X", getUpper: getUpper);
                }
                else if (number <= -4)
                {
                    result = ArabicToRomanHelper(arabicNumber: number + 5, letter: "V", getUpper: getUpper);
                }
                else if (number <= -1)
                {
                    result = ArabicToRomanHelper(arabicNumber: number + 1, letter: "I", getUpper: getUpper);
                }
            }
            catch
            {
            }

            // Case is applied at every level of the recursion. The letters are written upper-case,
            // so only the lower-case branch changes them.
            if (!getUpper)
            {
                return result.ToLower();
            }
            else
            {
                return result.ToUpper();
            }
        }

        private static string ArabicToRomanHelper(int arabicNumber, string letter, bool getUpper)
        {
            // A negative remainder marks a subtractive numeral, so the smaller letters go in
            // front. For example, 9 becomes GetRomanNumber(-1) + "X", which is IX.
            if (arabicNumber < 0)
            {
                return GetRomanNumber(arabicNumber, getUpper) + letter;
            }
            else
            {
                return letter + GetRomanNumber(arabicNumber, getUpper);
            }
        }

        /// <summary>
        /// Konwertuje wartośc int na nazwę kolumny w Excelu - np: 33 = AG
        /// </summary>
        /// <param name="columnNumber">Wartość int z indeksem kolumny</param>
        /// <returns>Nazwa kolumny</returns>
        public static string GetExcelColumnName(this int columnNumber)
        {
            // This is bijective base 26: subtracting 1 before the modulo maps 1..26 to A..Z with
            // no zero digit. For 33, modulo 6 gives 'G' and the dividend becomes (33-6)/26 = 1.
            // Then modulo 0 gives 'A' and the dividend becomes 0, so the result is "AG". Zero or a
            // negative input gives an empty string.
            int dividend = columnNumber;
            string columnName = String.Empty;
            int modulo;

            while (dividend > 0)
            {
                modulo = (dividend - 1) % 26;
                // 65 is the code of 'A'. Letters are prepended because the least significant
                // letter is found first.
                columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
                dividend = ((dividend - modulo) / 26);
            }

            return columnName;
        }

        private static string GetOrdinal(int number, bool isEqual, bool isFeminine, bool isNeuther)
        {
            // Null marks a value with no single-word form. 0 maps to an empty string instead, so
            // it is treated as a word.
            string start = null;
            switch (number)
            {
                case 0:
                    start = string.Empty;
                    break;
                case 1:
                    start = "pierwszy";
                    break;
                case 2:
                    start = "drugi";
                    break;
                case 3:
                    start = "trzeci";
                    break;
                case 4:
                    start = "czwarty";
                    break;
                case 5:
                    start = "piąty";
                    break;
                case 6:
                    start = "szósty";
                    break;
                case 7:
                    start = "siódmy";
                    break;
                case 8:
                    start = "ósmy";
                    break;
                case 9:
                    start = "dziewiąty";
                    break;
                case 10:
                    start = "dziesiąty";
                    break;
                case 11:
                    start = "jedenasty";
                    break;
                case 12:
                    start = "dwunasty";
                    break;
                case 13:
                    start = "trzynasty";
                    break;
                case 14:
                    start = "czternasty";
                    break;
                case 15:
                    start = "piętnasty";
                    break;
                case 16:
                    start = "szesnasty";
                    break;
                case 17:
                    start = "siedemnasty";
                    break;
                case 18:
                    start = "osiemnasty";
                    break;
                case 19:
                    start = "dziewiętnasty";
                    break;
                case 100:
                    if (isEqual)
                    {
                        start = "setny";
                    }
                    else
                    {
                        start = "sto";
                    }
                    break;

                case 90:
                    start = "dziewięćdziesiąty";
                    break;
                case 80:
                    start = "osiemdziesiąty";
                    break;
                case 70:
                    start = "siedemdziesiąty";
                    break;
                case 60:
                    start = "sześćdziesiąty";
                    break;
                case 50:
                    start = "pięćdziesiąty";
                    break;
                case 40:
                    start = "czterdziesty";
                    break;
                case 30:
                    start = "trzydziesty";
                    break;
                case 20:
                    start = "dwudziesty";
                    break;
            }

            // Values of 200 and above give an empty string. Negative values also end empty, after
            // passing through GetHigerNumberOrdinal without a match.
            if (number >= 200)
            {
                return string.Empty;
            }

            // The tens words and 100 are single words, and the cardinal "sto" keeps its form; all
            // missing values go to the compound path.
            if (start != null)
            {
                // For example, "setny" becomes "setna" or "setne", and "pierwszy" becomes
                // "pierwsza" or "pierwsze". Masculine words pass through unchanged.
                if ((isFeminine || isNeuther) && (number != 100 || isEqual))
                {
                    if (ShouldReplaceLastChar(number, isNeuther))
                    {
                        if (isNeuther)
                        {
                            start = start.ReplaceLastChar('e');
                        }
                        else
                        {
                            start = start.ReplaceLastChar('a');
                        }
                    }
                    else if (isNeuther)
                    {
                        start = string.Format("{0}e", start);
                    }
                    else
                    {
                        start = string.Format("{0}a", start);
                    }
                }
            }
            else
            {
                start = GetHigerNumberOrdinal(100, number, isFeminine, isNeuther);
            }

            return start;
        }

        /// <summary>
        /// Decides whether the final letter is swapped or kept. "trzeci" always keeps its i
        /// ("trzecia", "trzecie"). "drugi" swaps it only for feminine ("druga", but neuter
        /// "drugie"). All the other words in the table end in y and swap it.
        /// </summary>
        private static bool ShouldReplaceLastChar(int number, bool isNeuther)
        {
            switch (number)
            {
                case 2:
                    return isNeuther ? false : true;
                case 3:
                    return false;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Steps down from 100 in tens (100, 90, …, 20) to the first value not above correctNumber.
        /// It then joins that word with the ordinal of the remainder. For example, 45 stops at 40
        /// and gives "czterdziesty piąty", and 120 gives "sto dwudziesty".
        /// </summary>
        private static string GetHigerNumberOrdinal(int numberToSubtract, int correctNumber, bool isFeminine, bool isNeuther)
        {
            if (correctNumber >= numberToSubtract)
            {
                var subtractResult = correctNumber - numberToSubtract;
                // isEqual is false here, because exact tens and 100 are resolved by GetOrdinal's
                // table and never reach this method. So a leading 100 stays "sto", while the
                // remainder's word still gets its gender ending.
                var part = GetOrdinal(numberToSubtract, numberToSubtract == correctNumber, isFeminine, isNeuther);
                var end = GetOrdinal(subtractResult, numberToSubtract == correctNumber, isFeminine, isNeuther);

                return string.Format("{0} {1}", part, end).Trim();
            }
            else if (numberToSubtract > 20)
            {
                int numberToSubtractLowNumber = numberToSubtract - 10;
                return GetHigerNumberOrdinal(numberToSubtractLowNumber, correctNumber, isFeminine, isNeuther);
            }

            // Reached only when stepping down passes 20 without a fit, which happens for negative
            // numbers.
            return string.Empty;
        }
    }
}
