/*
 * Maps Polish ordinal words to numbers and back, turns genitive titles of a "kodeks" or "prawo"
 * act into the nominative, and pulls year, issue number, position and a consolidated-text flag out
 * of a free-text journal citation. It also converts between px and pt. GetDashStringValue and
 * GetHigerNumberDashStringValue call each other to build ordinals above 19 by peeling off the
 * largest listed ten. Every method is static and stateless, so any of them can be called alone and
 * in any order.
 */
using System;
using System.Linq;
using CommonShared.Enumerations;
using CommonShared;

namespace CommonShared
{
    public static class Utils
    {
        public const string CYVERA_DOWNLOAD = @"http://files.vendor.example/download/legislator/";
        public const string CYVERA_CDN_DOWNLOAD = @"https://cdn.vendor.example/download/legislator/";

        public const string LEGISLATOR = "Legislator";

        /// <summary>
        /// Zwraca liczbę na bazie wartości text
        /// </summary>
        /// <param name="value">Wartość tekstowa</param>
        /// <returns></returns>
        public static int GetDashValue(string value)
        {
            // Only the ordinals for 1 to 10 are recognised. Any other text, including null and the
            // higher ordinals that GetDashStringValue can produce, falls to default and yields 0,
            // so the two methods round-trip only for 1–10.
            switch (value)
            {
                case "pierwsze":
                    return 1;
                case "drugie":
                    return 2;
                case "trzecie":
                    return 3;
                case "czwarte":
                    return 4;
                case "piąte":
                    return 5;
                case "szóste":
                    return 6;
                case "siódme":
                    return 7;
                case "ósme":
                    return 8;
                case "dziewiąte":
                    return 9;
                case "dziesiąte":
                    return 10;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Expects a non-null title, because it is lowercased first. A title that is neither
        /// special-cased nor matched by either regex comes back lowercased but otherwise unchanged.
        /// </summary>
        public static string GetNominativeLegalActTitle(string genitiveTitle)
        {
            //ordynacji podatkowej
            genitiveTitle = genitiveTitle.ToLower();
            if (genitiveTitle == "ordynacji podatkowej")
            {
                return "ordynacja podatkowa";
            }

            // FRAGMENT1 is lazy, so it stops at the first "ego" that still lets the rest match.
            // For example, "kodeksu karnego wykonawczego" gives FRAGMENT1 "karn" and FRAGMENT2
            // "wykonawcz", and "prawa geologicznego i górniczego" also fills AND.
            System.Text.RegularExpressions.Regex match = new System.Text.RegularExpressions.Regex(@"^\s*(?<NAME>(kodeksu|prawa))\s+(?<FRAGMENT1>.+?)ego(\s+(?<AND>i\s+)?(?<FRAGMENT2>.+)ego)?$");
            if (match.IsMatch(genitiveTitle))
            {
                var m = match.Match(genitiveTitle);
                var and = m.Groups["AND"].Value;
                // AND becomes " i" without a trailing space, because fragment2 already carries its
                // own leading space.
                and = and != "" ? " i" : "";
                var fragment1 = m.Groups["FRAGMENT1"].Value;
                var fragment2 = m.Groups["FRAGMENT2"].Value != "" ? " " + m.Groups["FRAGMENT2"].Value : "";
                var name = m.Groups["NAME"].Value;
                // Only "kodeksu" ends in "u", so this branch rebuilds masculine adjectives. The
                // other branch handles "prawa" and rebuilds neuter adjectives.
                if (name.EndsWith("u"))
                {
                    name = "kodeks ";
                    // A stem ending in "i" keeps it and a stem without one gets "y". So
                    // "morskiego" gives "morski" unchanged, and "karnego" gives "karn" plus "y",
                    // which is "kodeks karny".
                    fragment1 += fragment1.EndsWith("i") ? "" : "y";
                    if (fragment2 != "")
                    {
                        fragment2 += fragment2.EndsWith("i") ? "" : "y";
                    }
                }
                else
                {
                    // A neuter adjective ends in "e". For example, "prawa budowlanego" gives
                    // "prawo budowlane", and the "i" case gives "prawo geologiczne i górnicze".
                    name = "prawo ";
                    fragment1 += "e";
                    if (fragment2 != "")
                    {
                        fragment2 += "e";
                    }
                }

                return name + fragment1 + and + fragment2;
            }
            else
            {
                // Used when the words after the act name do not end in "ego". The rest is kept as
                // written, so "kodeksu pracy" becomes "kodeks pracy".
                match = new System.Text.RegularExpressions.Regex(@"^\s*(?<NAME>(kodeksu|prawa))\s+(?<FRAGMENT1>.+)$");
                if (match.IsMatch(genitiveTitle))
                {
                    var m = match.Match(genitiveTitle);
                    var fragment1 = m.Groups["FRAGMENT1"].Value;
                    var name = m.Groups["NAME"].Value;
                    return (name.EndsWith("u") ? "kodeks " : "prawo ") + fragment1;
                }
            }
            return genitiveTitle;
        }



        /// <summary>
        /// Zwraca informację o dzienniku
        /// </summary>
        /// <param name="journalText"></param>
        public static JournalType GetJournalInformation(string journalText, out int year, out int? number, out int position, out bool isConsolidationText)
        {
            // Falls back to DzU unless the trimmed text starts with "M". Null and empty text also
            // get DzU.
            JournalType jt = JournalType.DzU;
            if (journalText != null && journalText.Trim().StartsWith("M"))
            {
                jt = JournalType.MP;
            }
            // Every out value gets a default before any parsing. A null or empty citation
            // therefore returns year 0, number null, position 0 and false.
            year = 0;
            number = null;
            position = 0;
            isConsolidationText = false;
            if (!string.IsNullOrEmpty(journalText))
            {
                // The match is on the lowercased text, so "Tj." and "T.J." also mark a
                // consolidated text.
                isConsolidationText = new string[] { "tj.", "t.j." }.Any(s => journalText.ToLower().Contains(s));
                try
                {
                    //Rok
                    //Dz.U. 1990 nr 43 poz. 75 - nie ma roku
                    year = !string.IsNullOrEmpty(journalText.GetNextWordAfter("z")) ? int.Parse(journalText.GetNextWordAfter("z")) : int.Parse(journalText.GetNextWordAfter(jt == JournalType.DzU ? "Dz.U." : "M.P."));
                    // A second chance for citations written with "MP" instead of "M.P.". It runs
                    // only when the first lookup parsed to 0.
                    if (year == 0)
                    {
                        year = !string.IsNullOrEmpty(journalText.GetNextWordAfter("MP")) ? int.Parse(journalText.GetNextWordAfter("MP")) : 0;
                    }
                }
                catch
                {
                }

                // "Nr" is tried first and "Nr." only when the word after "Nr" is empty. The number
                // stays null when neither gives a parseable word.
                try
                {
                    //Numer
                    //Dz.U. 1998 nr 156, poz. 1019.
                    if (journalText.GetNextWordAfter("Nr").IsNotNullOrEmpty())
                    {
                        number = journalText.GetNextWordAfter("Nr").TryParseNullable();
                    }
                    else
                    {
                        number = journalText.GetNextWordAfter("Nr.").TryParseNullable();
                    }
                }
                catch
                {
                }
                // "poz." is tried first. Only if that parse throws is the bare "poz" tried, and if
                // both fail the position stays 0.
                try
                {
                    position = int.Parse(journalText.GetNextWordAfter("poz."));
                }
                catch
                {
                    try
                    {
                        position = int.Parse(journalText.GetNextWordAfter("poz"));
                    }
                    catch { }
                }
            }
            return jt;
        }

        /// <summary>
        /// Zwraca wartość słowną liczby
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string GetDashStringValue(int number)
        {
            // Explicit cases cover 0–19, the tens from 20 to 90, and 100. Zero maps to an empty
            // string, so a remainder of zero adds nothing.
            switch (number)
            {
                case 0:
                    return String.Empty;

                case 1:
                    return "pierwsze";

                case 2:
                    return "drugie";

                case 3:
                    return "trzecie";

                case 4:
                    return "czwarte";

                case 5:
                    return "piąte";

                case 6:
                    return "szóste";

                case 7:
                    return "siódme";

                case 8:
                    return "ósme";

                case 9:
                    return "dziewiąte";

                case 10:
                    return "dziesiąte";

                case 11:
                    return "jedenaste";

                case 12:
                    return "dwunaste";

                case 13:
                    return "trzynaste";

                case 14:
                    return "czternaste";

                case 15:
                    return "piętnaste";

                case 16:
                    return "szesnaste";

                case 17:
                    return "siedemnaste";

                case 18:
                    return "osiemnaste";

                case 19:
                    return "dziewiętnaste";

                case 100:
                    return "sto";

                case 90:
                    return "dziewięćdziesiąte";

                case 80:
                    return "osiemdziesiąte";

                case 70:
                    return "siedemdziesiąte";

                case 60:
                    return "sześćdziesiąte";

                case 50:
                    return "pięćdziesiąte";

                case 40:
                    return "czterdzieste";

                case 30:
                    return "trzydzieste";

                case 20:
                    return "dwudzieste";

                // Values of 200 or more give an empty string. Anything else falls to the helper,
                // which also returns an empty string for negatives once its walk reaches 20.
                default:
                    if (number >= 200)
                        return String.Empty;

                    // Worked example for 45: the helper steps 100, 90, … down to 40, and 45 ≥ 40
                    // leaves 5. That gives "czterdzieste piąte". Likewise 150 gives "sto
                    // pięćdziesiąte" and 21 gives "dwudzieste pierwsze".
                    return GetHigerNumberDashStringValue(100, number);
            }
        }

        /// <summary>
        /// Divides by the 4/3 px-per-pt ratio, so 16 px comes out as about 12 pt. ConvertPtToPx
        /// multiplies by the same factor to go back.
        /// </summary>
        public static float ConvertPxToPt(float value)
        {
            value /= 1.333333f;
            return value;
        }

        public static double ConvertPxToPt(double value)
        {
            value /= 1.33333301544189453;
            return value;
        }

        public static float ConvertPtToPx(float value)
        {
            value *= 1.333333f;
            return value;
        }

        public static double ConvertPtToPx(double value)
        {
            value *= 1.33333301544189453;
            return value;
        }

        /// <summary>
        /// Walks numberToSubtract down from 100 in steps of 10 until correctNumber reaches it. It
        /// then joins that ten's word with the word for the remainder.
        /// </summary>
        private static string GetHigerNumberDashStringValue(int numberToSubtract, int correctNumber)
        {
            if (correctNumber >= numberToSubtract)
            {
                var tmpCorrectNumber = correctNumber - numberToSubtract;
                var higher = GetDashStringValue(numberToSubtract);
                // Trim removes the trailing space that would be left when the remainder's word is
                // empty.
                return String.Format("{0} {1}", higher, GetDashStringValue(tmpCorrectNumber)).Trim();
            }
            else
            {
                // The walk stops at 20. The caller handles 0–19 itself, so only a negative number
                // ends here, and it yields an empty string.
                if (numberToSubtract > 20)
                {
                    return GetHigerNumberDashStringValue(numberToSubtract - 10, correctNumber);
                }
                return String.Empty;
            }
        }

    }
}
