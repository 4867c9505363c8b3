/*
 * Computes the marker that follows a given list marker in four schemes: letters in a sequence that
 * skips q, v and x, letters over the full alphabet, Roman numerals, and decimal numbers. Each
 * public method is a thin wrapper or a loop over one private step function, and every call works
 * only on its arguments, with no shared state. GetLetterListValueLikeWordAtIndex reaches a
 * position by calling the full-alphabet step again and again, starting from an empty marker. The
 * letter steps handle one letter at a time and recurse or loop over longer markers, while the
 * Roman step rewrites the numeral's ending through a fixed, ordered list of cases.
 */
using CommonShared.Extensions;
using System;
using System.Linq;

namespace CommonShared.Helpers
{
    /// <summary>
    /// Produces the next list marker after a given one: letter, Roman numeral or number.
    /// </summary>
    public static class ListNumberingHelper
    {
        /// <summary>
        /// Public entry to the sequence without q, v and x; for example "p" gives "r", and "az"
        /// gives "aza" because only the last letter advances.
        /// </summary>
        public static string GetNextLetterListValue(string letter, bool getUpper)
        {
            return NextValueOfLetter(letter, getUpper);
        }

        /// <summary>
        /// Public entry to the full-alphabet sequence; for example "p" gives "q" and "z" gives
        /// "aa".
        /// </summary>
        public static string GetNextLetterListValueLikeWord(string letter, bool getUpper)
        {
            return NextValueOfLetterLikeWord(letter, getUpper);
        }

        /// <summary>
        /// Public entry to the Roman step; for example "iv" gives "v", and with getUpper set "VIII"
        /// gives "IX".
        /// </summary>
        public static string GetNextRomanNumberListValue(string romanNumber, bool getUpper)
        {
            return NextValueOfRomanNumber(romanNumber, getUpper);
        }

        /// <summary>
        /// For example, "12" gives "13".
        /// </summary>
        public static string GetNextNumberListValue(string number)
        {
            int value = number.FastToInteger();
            value++;
            return value.ToString();
        }

        /// <summary>
        /// startAt counts from 1. 1 gives "a", 26 gives "z" and 27 gives "aa". The loop stops only
        /// when index equals startAt, so startAt must be at least 1.
        /// </summary>
        public static string GetLetterListValueLikeWordAtIndex(int startAt, bool getUpper)
        {
            // index counts the marker that val holds after the call in the loop, so the first pass
            // yields "a" at index 1.
            int index = 1;
            bool isFinish = false;
            string val = string.Empty;
            while (!isFinish)
            {
                // Each step builds on the previous marker, so reaching startAt takes startAt
                // calls; startAt 3 passes through "a" and "b" and stops at "c".
                val = GetNextLetterListValueLikeWord(val, getUpper);

                if (index == startAt)
                {
                    isFinish = true;
                }

                index++;
            }

            return val;
        }

        /// <summary>
        /// Uses the Polish sequence, which skips q, v and x: "p" is followed by "r", "u" by "w",
        /// and "w" by "y".
        /// </summary>
        private static string NextValueOfLetter(string l, bool upperLetter)
        {
            // Null or empty gives "a", or "A" when upperLetter is set.
            if (string.IsNullOrEmpty(l))
            {
                return upperLetter ? "A" : "a";
            }

            // A single letter is looked up in the table below; a longer marker is handled in the
            // else branch by advancing only its final letter.
            if (l.Length == 1)
            {
                // Lowered so the table matches either case; the output case comes only from
                // upperLetter, so "B" with upperLetter false gives "c".
                string t = l.ToLower();
                string next = t;
                // A single letter outside the sequence, such as "q", matches no case and is
                // returned unchanged, apart from case.
                switch (t)
                {
                    case "a":
                        next = "b";
                        break;
                    case "b":
                        next = "c";
                        break;
                    case "c":
                        next = "d";
                        break;
                    case "d":
                        next = "e";
                        break;
                    case "e":
                        next = "f";
                        break;
                    case "f":
                        next = "g";
                        break;
                    case "g":
                        next = "h";
                        break;
                    case "h":
                        next = "i";
                        break;
                    case "i":
                        next = "j";
                        break;
                    case "j":
                        next = "k";
                        break;
                    case "k":
                        next = "l";
                        break;
                    case "l":
                        next = "m";
                        break;
                    case "m":
                        next = "n";
                        break;
                    case "n":
                        next = "o";
                        break;
                    case "o":
                        next = "p";
                        break;
                    case "p":
                        next = "r";
                        break;
                    case "r":
                        next = "s";
                        break;
                    case "s":
                        next = "t";
                        break;
                    case "t":
                        next = "u";
                        break;
                    case "u":
                        next = "w";
                        break;
                    case "w":
                        next = "y";
                        break;
                    case "y":
                        next = "z";
                        break;
                    // After "z" a second letter is added: "z" gives "za".
                    case "z":
                        next = "za";
                        break;
                }

                // The whole result is recased, so "z" with upperLetter set gives "ZA".
                if (!upperLetter)
                {
                    return next.ToLower();
                }
                else
                {
                    return next.ToUpper();
                }
            }
            else
            {
                // The prefix is kept as it stands, case included, and only the last letter is
                // recursed on: "Ab" with upperLetter false gives "Ac", and "pz" gives "pza".
                string lastLetter = l.Substring(l.Length - 1, 1);
                return l.Substring(0, l.Length - 1) + NextValueOfLetter(lastLetter, upperLetter);
            }
        }

        /// <summary>
        /// A single letter follows the full a–z alphabet, and "z" gives "aa".
        /// </summary>
        private static string NextValueOfLetterLikeWord(string l, bool upperLetter)
        {
            // Null or empty starts the sequence, in the same way as the sequence without q, v and
            // x.
            if (string.IsNullOrEmpty(l))
            {
                return upperLetter ? "A" : "a";
            }

            if (l.Length == 1)
            {
                string t = l.ToLower();
                // A single character outside a to z, such as a digit, matches no case and comes
                // back unchanged apart from its case.
                string next = t;
                switch (t)
                {
                    case "a":
                        next = "b";
                        break;
                    case "b":
                        next = "c";
                        break;
                    case "c":
                        next = "d";
                        break;
                    case "d":
                        next = "e";
                        break;
                    case "e":
                        next = "f";
                        break;
                    case "f":
                        next = "g";
                        break;
                    case "g":
                        next = "h";
                        break;
                    case "h":
                        next = "i";
                        break;
                    case "i":
                        next = "j";
                        break;
                    case "j":
                        next = "k";
                        break;
                    case "k":
                        next = "l";
                        break;
                    case "l":
                        next = "m";
                        break;
                    case "m":
                        next = "n";
                        break;
                    case "n":
                        next = "o";
                        break;
                    case "o":
                        next = "p";
                        break;
                    case "p":
                        next = "q";
                        break;
                    case "q":
                        next = "r";
                        break;
                    case "r":
                        next = "s";
                        break;
                    case "s":
                        next = "t";
                        break;
                    case "t":
                        next = "u";
                        break;
                    case "u":
                        next = "v";
                        break;
                    case "v":
                        next = "w";
                        break;
                    case "w":
                        next = "x";
                        break;
                    case "x":
                        next = "y";
                        break;
                    case "y":
                        next = "z";
                        break;
                    case "z":
                        next = "aa";
                        break;
                }

                if (!upperLetter)
                {
                    return next.ToLower();
                }
                else
                {
                    return next.ToUpper();
                }
            }
            else
            {
                // Every letter of a longer marker is advanced, not only the last one; so "aa"
                // gives "bb", which is the value GetLetterListValueLikeWordAtIndex reaches at 28.
                string result = string.Empty;
                foreach (char c in l)
                {
                    var next = NextValueOfLetterLikeWord(c.ToString(), upperLetter);
                    // A letter other than the final one whose step gives two letters, as "z" does,
                    // is passed through FirstLetterOfText before it is appended.
                    if (c != l.Last() && next.Length > 1)
                    {
                        next = next.FirstLetterOfText();
                    }

                    result = string.Format("{0}{1}", result, next);
                }

                return result;
            }
        }

        /// <summary>
        /// Input case is ignored and the result is in the case set by getUpper. Null or empty gives
        /// "i" or "I".
        /// </summary>
        private static string NextValueOfRomanNumber(string rn, bool getUpper)
        {
            if (rn.IsNullOrEmpty())
            {
                if (!getUpper)
                {
                    return "i";
                }
                else
                {
                    return "I";
                }
            }

            // Order matters: longer endings are tested before shorter ones they end with. "viii"
            // must come before "iii", "ii" and "i", "iv" before "v", and "xcix" and "cmxcix"
            // before "ix". Otherwise, for example, "iv" would become "ivi".
            string romanNumber = rn.ToLower();

            // An ending of m, d, c, l, x or v simply gains an "i". For example, "xv" gives "xvi".
            if (romanNumber.EndsWith("m"))
            {
                var ends = romanNumber.ReplaceLastRegex("m", "mi");

                // Every branch returns lowercase unless getUpper is set, whatever the input's
                // case: "XV" with getUpper false gives "xvi".
                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("cmxcix"))
            {
                // 999 becomes 1000, since "cmxcix" turns into "m"; so "mcmxcix" gives "mm".
                var ends = romanNumber.ReplaceLastRegex("cmxcix", "m");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("dcccxcix"))
            {
                // 899 becomes 900. This is tested ahead of "xcix", which would otherwise give
                // "dcccc".
                var ends = romanNumber.ReplaceLastRegex("dcccxcix", "cm");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("d"))
            {
                var ends = romanNumber.ReplaceLastRegex("d", "di");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("cdxcix"))
            {
                // 499 becomes 500. This is tested ahead of "xcix", which would otherwise give
                // "cdc".
                var ends = romanNumber.ReplaceLastRegex("cdxcix", "d");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("cccxcix"))
            {
                // 399 becomes 400. This is tested ahead of "xcix", which would otherwise give
                // "cccc".
                var ends = romanNumber.ReplaceLastRegex("cccxcix", "cd");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("c"))
            {
                var ends = romanNumber.ReplaceLastRegex("c", "ci");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("xcix"))
            {
                // 99 becomes 100, and the same holds after hundreds: "cxcix" (199) gives "cc".
                var ends = romanNumber.ReplaceLastRegex("xcix", "c");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("lxxxix"))
            {
                // 89 becomes 90. This is tested ahead of "ix", which would otherwise give "lxxxx".
                var ends = romanNumber.ReplaceLastRegex("lxxxix", "xc");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("l"))
            {
                var ends = romanNumber.ReplaceLastRegex("l", "li");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("xlix"))
            {
                // 49 becomes 50. This is tested ahead of "ix", which would otherwise give "xlx".
                var ends = romanNumber.ReplaceLastRegex("xlix", "l");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("xxxix"))
            {
                // 39 becomes 40. This is tested ahead of "ix", which would otherwise give "xxxx".
                var ends = romanNumber.ReplaceLastRegex("xxxix", "xl");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("ix"))
            {
                // Any other ending in 9 carries into the tens: "xix" (19) gives "xx", and "lix"
                // (59) gives "lx".
                var ends = romanNumber.ReplaceLastRegex("ix", "x");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("x"))
            {
                var ends = romanNumber.ReplaceLastRegex("x", "xi");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("viii"))
            {
                // 8 becomes 9, so "xviii" gives "xix".
                var ends = romanNumber.ReplaceLastRegex("viii", "ix");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("iv"))
            {
                // 4 becomes 5, so "xiv" gives "xv".
                var ends = romanNumber.ReplaceLastRegex("iv", "v");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("v"))
            {
                var ends = romanNumber.ReplaceLastRegex("v", "vi");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("iii"))
            {
                // 3 becomes 4, so "xiii" gives "xiv".
                var ends = romanNumber.ReplaceLastRegex("iii", "iv");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("ii"))
            {
                // A final "ii" gains one more "i", so "vii" gives "viii".
                var ends = romanNumber.ReplaceLastRegex("ii", "iii");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }
            else if (romanNumber.EndsWith("i"))
            {
                // Only a single final "i" reaches this branch: "vi" gives "vii" and "xi" gives
                // "xii".
                var ends = romanNumber.ReplaceLastRegex("i", "ii");

                if (!getUpper)
                {
                    return ends;
                }
                else
                {
                    return ends.ToUpper();
                }
            }

            // Input that matches no ending gives an empty string.
            return string.Empty;
        }
    }
}
