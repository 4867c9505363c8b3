/*
 * Computes the label that follows a given one in three list numbering styles: letters, Roman
 * numerals and decimal numbers. Each public method passes the previous label and a case flag to a
 * private successor method. That method lowercases its input, works out the next value and then
 * applies the requested case to the result. GetLetterListValueLikeWordAtIndex finds a label by its
 * position by calling the Word-style successor repeatedly, starting from an empty string. The
 * class keeps no state, so calls are independent and need no particular order.
 */
using System;
using System.Linq;
namespace CommonShared.Helpers
{
    public static class ListNumberingHelper
    {
        /// <summary>
        /// Advances only the last letter of the label and keeps any earlier letters unchanged; for
        /// example "ab" becomes "ac" and "az" becomes "aza".
        /// </summary>
        public static string GetNextLetterListValue(string letter, bool getUpper)
        {
            return NextValueOfLetter(letter, getUpper);
        }

        /// <summary>
        /// Liczenie poniżej 3 znaków jest liczone tak jak to ma miejsce w edytorze Word inaczej "za" jest następną liczbą niż "zb"
        /// </summary>
        /// <param name="letter"></param>
        /// <param name="getUpper"></param>
        /// <returns></returns>
        public static string GetNextLetterListValueLikeWord(string letter, bool getUpper)
        {
            // Every letter of a multi-letter label is advanced, not just the last one, so "aa"
            // becomes "bb" and "bb" becomes "cc"; after "z" comes "aa".
            return NextValueOfLetterLikeWord(letter, getUpper);
        }

        /// <summary>
        /// Returns the Roman numeral one above romanNumber, in lowercase or uppercase as getUpper
        /// asks; an empty value gives one, that is "i" or "I".
        /// </summary>
        public static string GetNextRomanNumberListValue(string romanNumber, bool getUpper)
        {
            return NextValueOfRomanNumber(romanNumber, getUpper);
        }

        /// <summary>
        /// Parses the text with FastToInteger and returns the value plus one as decimal text, for
        /// example "5" gives "6".
        /// </summary>
        public static string GetNextNumberListValue(string number)
        {
            int nval = number.FastToInteger();
            nval = nval + 1;
            return nval.ToString();
        }

        /// <summary>
        /// Finds the Word-style letter label at a 1-based position by stepping from the start of
        /// the list, so startAt 1 gives "a", 3 gives "c" and 27 gives "aa"; the work grows with
        /// startAt.
        /// </summary>
        public static string GetLetterListValueLikeWordAtIndex(int startAt, bool getUpper)
        {
            // i holds the position of foundedLetter after each step, so the loop stops on the step
            // whose position equals startAt.
            int i = 1;
            bool wfound = false;
            string foundedLetter = string.Empty;
            while (wfound == false)
            {
                // The first pass turns the empty string into "a"; each later pass moves one label
                // on.
                foundedLetter = GetNextLetterListValueLikeWord(foundedLetter, getUpper);
                if (i == startAt)
                {
                    wfound = true;
                }
                i = i + 1;
            }
            return foundedLetter;
        }

        #region Private methods (numbering)
        /// <summary>
        /// Successor for the non-Word style: null or empty starts at "a", a single letter is looked
        /// up in the table below, and a longer label keeps its prefix and advances its last letter
        /// by recursion. The table skips q, v and x, so p is followed by r, u by w and w by y.
        /// </summary>
        private static string NextValueOfLetter(string l, bool upperLetter)
        {
            if (string.IsNullOrEmpty(l))
            {
                return upperLetter ? "A" : "a";
            }
            else if (l.Length == 1)
            {
                // The switch matches lowercase letters only, so the input is lowercased first and
                // the requested case is applied at the end.
                string pf = l.ToLower();
                string litera = pf;
                switch (pf)
                {
                    case "a":
                        {
                            litera = "b";
                            break;
                        }

                    case "b":
                        {
                            litera = "c";
                            break;
                        }

                    case "c":
                        {
                            litera = "d";
                            break;
                        }

                    case "d":
                        {
                            litera = "e";
                            break;
                        }

                    case "e":
                        {
                            litera = "f";
                            break;
                        }

                    case "f":
                        {
                            litera = "g";
                            break;
                        }

                    case "g":
                        {
                            litera = "h";
                            break;
                        }

                    case "h":
                        {
                            litera = "i";
                            break;
                        }

                    case "i":
                        {
                            litera = "j";
                            break;
                        }

                    case "j":
                        {
                            litera = "k";
                            break;
                        }

                    case "k":
                        {
                            litera = "l";
                            break;
                        }

                    case "l":
                        {
                            litera = "m";
                            break;
                        }

                    case "m":
                        {
                            litera = "n";
                            break;
                        }

                    case "n":
                        {
                            litera = "o";
                            break;
                        }

                    case "o":
                        {
                            litera = "p";
                            break;
                        }

                    case "p":
                        {
                            litera = "r";
                            break;
                        }

                    case "r":
                        {
                            litera = "s";
                            break;
                        }

                    case "s":
                        {
                            litera = "t";
                            break;
                        }

                    case "t":
                        {
                            litera = "u";
                            break;
                        }

                    case "u":
                        {
                            litera = "w";
                            break;
                        }

                    case "w":
                        {
                            litera = "y";
                            break;
                        }

                    case "y":
                        {
                            litera = "z";
                            break;
                        }

                    case "z":
                        {
                            // Only z changes length: "z" becomes "za", and the multi-letter branch
                            // then carries on with "zb", "zc" and so on.
                            litera = "za";
                            break;
                        }
                    // A character outside the table, such as q or a digit, is returned as it came
                    // in, only with the requested case applied.
                    default:
                        {
                            break;
                        }
                }

                // Case is applied to this one letter only; when called from the multi-letter
                // branch, the prefix keeps the case the caller passed, so "Ab" with lowercase
                // requested gives "Ac".
                if (!upperLetter)
                {
                    return litera.ToLower();
                }
                else
                {
                    return litera.ToUpper();
                }
            }
            else
            {
                // For "ab" the last letter "b" becomes "c" and the result is "ac"; for "az" it
                // becomes "za", giving "aza".
                string lastLetter = l.Substring(l.Length - 1, 1);
                return l.Substring(0, l.Length - 1) + NextValueOfLetter(lastLetter, upperLetter);
            }
        }

        /// <summary>
        /// Word-style successor: it uses the full 26-letter alphabet, follows "z" with "aa", and
        /// advances a multi-letter label letter by letter, with each letter's case set by the
        /// recursive call.
        /// </summary>
        private static string NextValueOfLetterLikeWord(string l, bool upperLetter)
        {
            if (string.IsNullOrEmpty(l))
            {
                return upperLetter ? "A" : "a";
            }
            else if (l.Length == 1)
            {
                string pf = l.ToLower();
                string litera = pf;
                switch (pf)
                {
                    case "a":
                        {
                            litera = "b";
                            break;
                        }

                    case "b":
                        {
                            litera = "c";
                            break;
                        }

                    case "c":
                        {
                            litera = "d";
                            break;
                        }

                    case "d":
                        {
                            litera = "e";
                            break;
                        }

                    case "e":
                        {
                            litera = "f";
                            break;
                        }

                    case "f":
                        {
                            litera = "g";
                            break;
                        }

                    case "g":
                        {
                            litera = "h";
                            break;
                        }

                    case "h":
                        {
                            litera = "i";
                            break;
                        }

                    case "i":
                        {
                            litera = "j";
                            break;
                        }

                    case "j":
                        {
                            litera = "k";
                            break;
                        }

                    case "k":
                        {
                            litera = "l";
                            break;
                        }

                    case "l":
                        {
                            litera = "m";
                            break;
                        }

                    case "m":
                        {
                            litera = "n";
                            break;
                        }

                    case "n":
                        {
                            litera = "o";
                            break;
                        }

                    case "o":
                        {
                            litera = "p";
                            break;
                        }

                    case "p":
                        {
                            litera = "q";
                            break;
                        }

                    case "q":
                        {
                            litera = "r";
                            break;
                        }

                    case "r":
                        {
                            litera = "s";
                            break;
                        }

                    case "s":
                        {
                            litera = "t";
                            break;
                        }

                    case "t":
                        {
                            litera = "u";
                            break;
                        }

                    case "u":
                        {
                            litera = "v";
                            break;
                        }

                    case "v":
                        {
                            litera = "w";
                            break;
                        }

                    case "w":
                        {
                            litera = "x";
                            break;
                        }

                    case "x":
                        {
                            litera = "y";
                            break;
                        }

                    case "y":
                        {
                            litera = "z";
                            break;
                        }

                    case "z":
                        {
                            // Doubling after z starts the run "aa", "bb", "cc" that the
                            // multi-letter branch continues.
                            litera = "aa";
                            break;
                        }
                    // Characters outside a to z come back unchanged apart from case.
                    default:
                        {
                            break;
                        }
                }

                if (!upperLetter)
                {
                    return litera.ToLower();
                }
                else
                {
                    return litera.ToUpper();
                }
            }
            else
            {
                // Each character is advanced on its own and the results are joined, so "cc" gives
                // "dd" and the whole result is in the requested case.
                string liczba = string.Empty;

                foreach (char znak in l)
                {
                    string nliczba = NextValueOfLetterLikeWord(znak.ToString(), upperLetter);
                    // A successor longer than one letter is cut with FirstLetterOfText unless the
                    // character equals the label's last character. The test compares characters by
                    // value, not by position, so every character equal to the last one keeps its
                    // full successor.
                    if (znak != l.Last() && nliczba.Length > 1)
                    {
                        nliczba = nliczba.FirstLetterOfText();
                    }
                    // Appends the advanced character to the result built so far.
                    liczba = string.Format("{0}{1}", liczba, nliczba);
                }
                return liczba;
            }
        }

        /// <summary>
        /// Matches the numeral's ending against a fixed list, tested in order, and rewrites that
        /// ending to the next value. Order matters: an ending that also ends with a shorter tested
        /// one must be tested first. For example "viii" comes before "iii", "iv" before "v" and
        /// "xxxix" before "ix"; otherwise 8 would turn into "viv", 4 into "ivi" and 39 into "xxxx".
        /// </summary>
        private static string NextValueOfRomanNumber(string rn, bool getUpper)
        {
            // An empty previous value starts the list at one.
            if (rn.IsNullOrEmpty())
            {
                if (getUpper == false)
                {
                    return "i";
                }
                return "I";
            }
            // Lowercasing lets both cases match the endings; the result takes its case from
            // getUpper alone, not from the input.
            string numeral = rn.ToLower();
            if (numeral.EndsWith("m"))
            {
                // A numeral ending in m, such as 1000, gains a trailing i: "m" becomes "mi".
                string nrn = numeral.ReplaceLastRegex("m", "mi");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("cmxcix"))
            {
                // 999 becomes 1000: "cmxcix" is replaced by "m", so "mcmxcix" (1999) gives "mm".
                string nrn = numeral.ReplaceLastRegex("cmxcix", "m");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("dcccxcix"))
            {
                // 899 becomes 900: "dcccxcix" turns into "cm".
                string nrn = numeral.ReplaceLastRegex("dcccxcix", "cm");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("d"))
            {
                // A numeral ending in d, such as 500, gains a trailing i: "d" becomes "di".
                string nrn = numeral.ReplaceLastRegex("d", "di");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("cdxcix"))
            {
                // 499 becomes 500: "cdxcix" turns into "d".
                string nrn = numeral.ReplaceLastRegex("cdxcix", "d");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("cccxcix"))
            {
                // 399 becomes 400: "cccxcix" turns into "cd".
                string nrn = numeral.ReplaceLastRegex("cccxcix", "cd");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("c"))
            {
                // A numeral ending in c, such as 100, gains a trailing i: "c" becomes "ci".
                string nrn = numeral.ReplaceLastRegex("c", "ci");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("xcix"))
            {
                // 99 becomes 100: "xcix" turns into "c", so "cxcix" (199) gives "cc".
                string nrn = numeral.ReplaceLastRegex("xcix", "c");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("lxxxix"))
            {
                // 89 becomes 90: "lxxxix" turns into "xc".
                string nrn = numeral.ReplaceLastRegex("lxxxix", "xc");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("l"))
            {
                // A numeral ending in l, such as 50, gains a trailing i: "l" becomes "li".
                string nrn = numeral.ReplaceLastRegex("l", "li");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("xlix"))
            {
                // 49 becomes 50: "xlix" turns into "l"; it is tested before "ix", which would give
                // "xlx".
                string nrn = numeral.ReplaceLastRegex("xlix", "l");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("xxxix"))
            {
                // 39 becomes 40: "xxxix" turns into "xl".
                string nrn = numeral.ReplaceLastRegex("xxxix", "xl");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("ix"))
            {
                // Any other ending in ix steps to the next ten: "ix" (9) gives "x" and "xix" (19)
                // gives "xx".
                string nrn = numeral.ReplaceLastRegex("ix", "x");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("x"))
            {
                // A numeral ending in x gains a trailing i: "x" gives "xi" and "xx" gives "xxi".
                string nrn = numeral.ReplaceLastRegex("x", "xi");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("viii"))
            {
                // 8 becomes 9: "viii" turns into "ix", and "xviii" (18) gives "xix".
                string nrn = numeral.ReplaceLastRegex("viii", "ix");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("iv"))
            {
                // 4 becomes 5: "iv" turns into "v", and "xiv" (14) gives "xv".
                string nrn = numeral.ReplaceLastRegex("iv", "v");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("v"))
            {
                // A numeral ending in v gains a trailing i: "v" gives "vi" and "xv" gives "xvi".
                string nrn = numeral.ReplaceLastRegex("v", "vi");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("iii"))
            {
                // 3 becomes 4: "iii" turns into "iv", and "xiii" (13) gives "xiv".
                string nrn = numeral.ReplaceLastRegex("iii", "iv");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("ii"))
            {
                // "ii" becomes "iii", which also covers "vii" (7) giving "viii".
                string nrn = numeral.ReplaceLastRegex("ii", "iii");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }
            else if (numeral.EndsWith("i"))
            {
                // A single trailing i becomes "ii", so "i" gives "ii" and "vi" gives "vii".
                string nrn = numeral.ReplaceLastRegex("i", "ii");
                if (getUpper == false)
                {
                    return nrn;
                }
                return nrn.ToUpper();
            }

            // number is too big return empty value or can return m in infinity loop
            return string.Empty;
        }
        #endregion
    }
}
