/*
 * Works out the number that should follow a unit's current number in several styles: plain
 * integers, letter sequences, Roman numerals, and Roman numerals with a letter suffix.
 * GetNextValues picks the routine from a NumberingTypes value and returns a list, so styles with
 * more than one possible successor can offer each candidate. Roman text is read into an integer by
 * RomanToArabicNumeral, incremented, and written back by ArabicToRoman, which builds each decimal
 * place with Paste. IsNumeric checks a number's characters against a style once punctuation is
 * stripped. No state is kept.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.XmlParser.Parser
{
    public static class UnitNumbering
    {
        /// <summary>
        /// Utils.GetNumberingType assigns these values. GetNextValues produces successors only for
        /// CyfraArabska, CyfraArabskaLitera, CyfraRzymska, CyfraRzymskaLitera and Litera. Undefined
        /// is the enum's default value.
        /// </summary>
        public enum NumberingTypes
        {
            Undefined = 0,

            BrakNumerowania = 1,
            CyfraArabskaLitera = 2,
            CyfraRzymska = 3,
            Litera = 4,
            Kolejnosc = 5,
            CyfraArabska = 6,
            CyfraRzymskaLitera = 7,
            WielkaLitera = 8
        }

        /// <summary>
        /// number1 is passed by reference so the helper can hand back the parsed value that
        /// NextValueOfDigit increments.
        /// </summary>
        public static bool IsNumeric(string value, ref int number1)
        {
            return CommonShared.Helpers.UnitNumberingHelper.IsNumeric(value, ref number1);
        }

        /// <summary>
        /// "12" gives "13". When the helper does not accept the text as numeric, the sequence
        /// restarts at "1".
        /// </summary>
        public static string NextValueOfDigit(string l)
        {

            int num = 0;
            if (IsNumeric(l, ref num))
                return (num + 1).ToString();
            else
                return "1";
        }

        public static string NextValueOfDigitLetter(string l)
        {
            return CommonShared.Helpers.UnitNumberingHelper.NextValueOfDigitLetter(l);
        }

        /// <summary>
        /// Works character by character. Each character is trimmed and stripped of '.', ')', space
        /// and form feed, and anything left empty is skipped, so in "12." only "1" and "2" are
        /// tested. Only CyfraRzymskaLitera uses the Roman test, which requires one of the
        /// upper-case letters M, D, C, L, X, V, I, so "IVa" fails. Every other style, CyfraRzymska
        /// included, sends each character to the numeric helper. Text with nothing left after
        /// stripping returns true.
        /// </summary>
        public static bool IsNumeric(NumberingTypes numType, string l)
        {
            bool isRomanNumb = numType == NumberingTypes.CyfraRzymskaLitera;
            char[] tabChar = l.ToCharArray();
            int number1 = 0;
            foreach (char item in tabChar)
            {
                string strItem = item.ToString();
                try
                {
                    strItem = strItem.Trim().Replace(".", "");
                    strItem = strItem.Trim().Replace(")", "");
                    strItem = strItem.Trim().Replace(" ", "");
                    strItem = strItem.Trim().Replace("\f", "");
                }
                catch { }
                if (!string.IsNullOrWhiteSpace(strItem))
                {
                    if (!isRomanNumb)
                    {
                        if (!IsNumeric(strItem, ref number1))
                            return false;
                    }
                    else
                    {
                        if (isRomanNumb && (strItem != "M")
                                        && (strItem != "D")
                                        && (strItem != "C")
                                        && (strItem != "L")
                                        && (strItem != "X")
                                        && (strItem != "V")
                                        && (strItem != "I"))
                            return false;

                    }

                }
            }
            return true;
        }

        public static List<string> NextValuesOfDigitLetter(string l)
        {
            return CommonShared.Helpers.UnitNumberingHelper.NextValuesOfDigitLetter(l);
        }

        /// <summary>
        /// Gives two candidates: the next Roman number, and the same Roman part with the next
        /// letter. For "IVa" the first is "V" (from the leading "IV") and the second is "IVb". A
        /// bare "IV" gives "V" and "IVa", because an empty letter part advances to "a".
        /// </summary>
        public static List<string> NextValuesOfRomanDigitLetter(string l)
        {
            List<string> list = new List<string>();
            string str = NextValueOfRomanDigitLetter(l);
            char[] tabChar = l.ToCharArray();
            string romanDigit = "";
            string letter = "";
            foreach (char item in tabChar)
            {
                // The split goes by character, not position: upper-case Roman letters go to the
                // Roman part, and everything else, lower case included, goes to the letter part.
                if ((item.ToString() != "M")
                    && (item.ToString() != "D")
                    && (item.ToString() != "C")
                    && (item.ToString() != "L")
                    && (item.ToString() != "X")
                    && (item.ToString() != "V")
                    && (item.ToString() != "I"))
                    letter += item.ToString();
                else
                    romanDigit += item.ToString();
            }
            string nextLetter = NextValueOfLetter(letter, false);
            letter = romanDigit + nextLetter;
            string otherStr = letter;
            list.Add(str);
            list.Add(otherStr);
            return list;
        }

        //a => b, b => c, c => d, d => e, e => f, f => g, g => h, h => i, i => j, j => k, k => l, l => m, m => n, n => o, o => p, p = r, r => s, s => t, t => u, u => w, w => y, y => z, z => za
        public static string NextValueOfLetter(string l, bool upperLetter)
        {
            if (string.IsNullOrEmpty(l))
                return "a";

            // A single letter is matched in lower case. Letters outside the switch, such as "q",
            // "v" or "x", come back unchanged apart from case, and "z" rolls over to "za".
            if (l.Length == 1)
            {
                string lower = l.ToLower();
                string letter = lower;
                switch (lower)
                {
                    case "a":
                        letter = "b";
                        break;
                    case "b":
                        letter = "c";
                        break;
                    case "c":
                        letter = "d";
                        break;
                    case "d":
                        letter = "e";
                        break;
                    case "e":
                        letter = "f";
                        break;
                    case "f":
                        letter = "g";
                        break;
                    case "g":
                        letter = "h";
                        break;
                    case "h":
                        letter = "i";
                        break;
                    case "i":
                        letter = "j";
                        break;
                    case "j":
                        letter = "k";
                        break;
                    case "k":
                        letter = "l";
                        break;
                    case "l":
                        letter = "m";
                        break;
                    case "m":
                        letter = "n";
                        break;
                    case "n":
                        letter = "o";
                        break;
                    case "o":
                        letter = "p";
                        break;
                    case "p":
                        letter = "r";
                        break;
                    case "r":
                        letter = "s";
                        break;
                    case "s":
                        letter = "t";
                        break;
                    case "t":
                        letter = "u";
                        break;
                    case "u":
                        letter = "w";
                        break;
                    case "w":
                        letter = "y";
                        break;
                    case "y":
                        letter = "z";
                        break;
                    case "z":
                        letter = "za";
                        break;

                }

                if (!upperLetter)
                    return letter.ToLower();
                else
                    return letter.ToUpper();
            }
            else
            {
                // Longer text advances only its last character and keeps the prefix as typed, so
                // "za" becomes "zb" and "ab" becomes "ac".
                string letter1 = l.Substring(l.Length - 1, 1);

                return l.Substring(0, l.Length - 1) + NextValueOfLetter(letter1, upperLetter);
            }



        }

        //I => II => III => IV => V => VI => VII => VIII => IX => X
        public static string NextValueOfRomanDigit(string l)
        {
            if (string.IsNullOrEmpty(l))
                return "I";


            // The conversion upper-cases first, so "iv" gives 4 and then "V". Unreadable text
            // yields 0, which restarts at "I".
            int number1 = RomanToArabicNumeral(l);
            if (number1 > 0)
            {
                number1++;

                return ArabicToRoman(number1);
            }
            else
                return "I";
        }

        //I => II
        //II => III
        //III => IV
        //IV => V
        //V => VI
        //VI => VII
        //VII => VIII
        //VIII => IX
        //IX => X
        //X => XI
        //XLIV => XLV
        public static string NextValueOfRomanDigitLetter(string l)
        {
            // Only the leading run of upper-case Roman letters counts: "XLIVb" gives "XLV". Input
            // starting with any other character, lower case included, gives "I".
            if (!string.IsNullOrEmpty(l))
            {
                char[] tabChar = l.ToCharArray();
                string romanDigit = "";
                foreach (char item in tabChar)
                {
                    if ((item.ToString() != "M")
                        && (item.ToString() != "D")
                        && (item.ToString() != "C")
                        && (item.ToString() != "L")
                        && (item.ToString() != "X")
                        && (item.ToString() != "V")
                        && (item.ToString() != "I"))
                        break;
                    else
                        romanDigit += item.ToString();
                }
                if (!string.IsNullOrEmpty(romanDigit))
                    return NextValueOfRomanDigit(romanDigit);
            }

            return "I";
        }

        /// <summary>
        /// Uses the subtractive rule: every character but the last is subtracted when the next one
        /// is larger and added otherwise, then the last is added. "XLIV" gives -10 + 50 - 1 + 5 =
        /// 44. Non-canonical forms are accepted, so "IIII" gives 4. Empty text, null, or a
        /// character outside the table throws inside the try and comes back as 0, which
        /// GetNumberingType reads as not Roman.
        /// </summary>
        public static int RomanToArabicNumeral(string romanNumeral)
        {

            try
            {
                Dictionary<char, int> romanNumeralDict = new Dictionary<char, int>();

                romanNumeralDict.Add('M', 1000);
                romanNumeralDict.Add('D', 500);
                romanNumeralDict.Add('C', 100);
                romanNumeralDict.Add('L', 50);
                romanNumeralDict.Add('X', 10);
                romanNumeralDict.Add('V', 5);
                romanNumeralDict.Add('I', 1);

                romanNumeral = romanNumeral.ToUpper();
                int result = 0;
                for (int i = 1; i < romanNumeral.Length; i++)
                {
                    if (romanNumeralDict[romanNumeral[i - 1]] < romanNumeralDict[romanNumeral[i]])
                        result -= romanNumeralDict[romanNumeral[i - 1]];
                    else
                        result += romanNumeralDict[romanNumeral[i - 1]];
                }
                result += romanNumeralDict[romanNumeral[romanNumeral.Length - 1]];

                return result;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes one decimal digit from that place's one, five and ten symbols: 4 with X, L, C
        /// gives "XL", and 7 with I, V, X gives "VII". Zero, negative values and values above 9
        /// give an empty string.
        /// </summary>
        public static string Paste(int num, string one, string five, string ten)
        {
            string result = "";

            if (num < 4)
                for (int i = 1; i <= num; ++i)   // "one" is repeated
                    result += one;
            if (num == 4)
                result = one + five;
            if (num == 5)
                result = five;   // "five"
            if (num > 5 && num < 9)
            {
                result = five;
                for (int i = 1; i <= num - 5; ++i)   // "fives" - "final one"
                    result += one;
            }
            if (num == 9)
                result = one + ten;

            return result;
        }

        /// <summary>
        /// Goes place by place from the top, keeping only the remainder after each place. For 44:
        /// 44/10 = 4 gives "XL", leaving 4, which gives "IV". Zero or negative input gives an empty
        /// string.
        /// </summary>
        public static string ArabicToRoman(int arabicNumeral)
        {
            string result = "";

            if (arabicNumeral / 1000 > 0)
                for (int i = 1; i <= arabicNumeral / 1000; arabicNumeral %= 1000, ++i)
                    result += "M";

            if (arabicNumeral / 100 > 0)
            {
                result += Paste(arabicNumeral / 100, "C", "D", "M");
                arabicNumeral %= 100;
            }

            if (arabicNumeral / 10 > 0)
            {
                result += Paste(arabicNumeral / 10, "X", "L", "C");
                arabicNumeral %= 10;
            }

            if (arabicNumeral > 0)
                result += Paste(arabicNumeral, "I", "V", "X");

            return result;
        }


        /// <summary>
        /// Single-successor styles are wrapped in a one-item list. Litera successors are always
        /// lower case, and styles without a case return an empty list.
        /// </summary>
        public static List<string> GetNextValues(string value, NumberingTypes numType)
        {
            switch (numType)
            {
                case NumberingTypes.CyfraArabska:
                    return new List<string>(new string[] { NextValueOfDigit(value) });

                case NumberingTypes.CyfraArabskaLitera:
                    return NextValuesOfDigitLetter(value);

                case NumberingTypes.CyfraRzymska:
                    return new List<string>(new string[] { NextValueOfRomanDigit(value) });

                case NumberingTypes.CyfraRzymskaLitera:
                    return NextValuesOfRomanDigitLetter(value);

                case NumberingTypes.Litera:
                    return new List<string>(new string[] { NextValueOfLetter(value, false) });

                default:
                    return new List<string>();

            }
        }

    }
}
