/*
 * Finds typographic errors in Polish legal text and pairs each faulty fragment with a corrected
 * form. The fragments are references to articles, paragraphs, points and letters, plus
 * parenthesised "Dz. U." publication references. GetErrorUnitsOfText gets article references from
 * a RecognitionController, normalises each with GetCorrectTextOfUnit and appends the publication
 * findings. RemoveHardSpaces and RemoveOrphansAndWidows each scan text on their own and return
 * only the first fragment whose correction differs, or null. All the regexes share regOptions and
 * the no-break space, and results are carried in UnitText objects.
 */
using Solmeren.Recognition.LegalBasis;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace LegislatorWord.LegalActs.Formatting
{
    /// <summary>
    /// Detekcja i korekta tekstu.
    /// </summary>
    public static class LegalActFormatting
    {
        /// <summary>
        /// U+00A0 no-break space. .NET's \s also matches it, so the \s* steps below consume
        /// existing hard spaces, and text that is already correct rebuilds to itself and is not
        /// reported.
        /// </summary>
        public const char HARD_SPACE = '\u00A0';

        /// <summary>
        /// Wyszukuje błędy typograficzne w tekście i zwraca je jako listę obiektów UnitText.
        /// </summary>
        /// <param name="text">Tekst do analizy.</param>
        /// <returns>Lista różnic w tekście.</returns>
        public static List<UnitText> GetErrorUnitsOfText(string text)
        {
            List<UnitText> resultList = new List<UnitText>();
            // The controller supplies the regulation-mark and article patterns and splits article
            // captures; the using block disposes it on the early return as well.
            using (RecognitionController rc = new RecognitionController(null))
            {
                string textLower = text.ToLower();

                // Text naming no act (statute, resolution or regulation, with or without Polish
                // letters) yields an empty list, so the publication-address check is skipped too.
                if (!textLower.Contains("ustawy") && !textLower.Contains("uchwały") && !textLower.Contains("uchwaly") && !textLower.Contains("rozporządzenia") && !textLower.Contains("rozporzadzenia"))
                {
                    return new List<UnitText>();
                }
                // Carriage returns are removed before matching, so every StartIndex below is an
                // offset into the text without them.
                text = text.Replace("\r", "");
                Regex patternRecognition = new Regex(rc.GetRegulationMarksPattern(), regOptions);

                Match matchRecognition;

                // Only the first regulation-mark match is examined, so just its ARTICLES captures
                // produce units.
                matchRecognition = patternRecognition.Match(text);
                if (matchRecognition.Success)
                {
                    GroupCollection groups = matchRecognition.Groups;
                    List<Capture> list = new List<Capture>();
                    foreach (string groupName in patternRecognition.GetGroupNames())
                    {
                        if (!(groupName == "ARTICLES"))
                        {
                            continue;
                        }
                        foreach (Capture item in groups[groupName].Captures)
                        {
                            list.Add(item);
                        }
                    }

                    patternRecognition = new Regex(@"^" + rc.GetArticlesAndParagraphsPattern() + "$", regOptions);
                    List<Capture> articlesValuesCaptures_ = new List<Capture>();
                    foreach (var artyc in list)
                    {
                        // Splits one ARTICLES capture into its single unit references, returned
                        // through the out list.
                        rc.GetLegalBasisValues(artyc.Value, rc.GetArticlesAndParagraphsPattern(), "ARTICLES_VALUE", true, out articlesValuesCaptures_);
                        int articleIndex = artyc.Index;
                        foreach (var articlesValuesCapture_current in articlesValuesCaptures_)
                        {
                            UnitText ut1_ = new UnitText();
                            ut1_.Capture = articlesValuesCapture_current;
                            // Adds the value capture's position to the article capture's position;
                            // e.g. an article capture at 40 with a value at 4 inside it gives 44.
                            ut1_.StartIndex = articleIndex + articlesValuesCapture_current.Index;
                            ut1_.SourceText = articlesValuesCapture_current.Value;
                            ut1_.Correcttext = GetCorrectTextOfUnit(articlesValuesCapture_current.Value);

                            // Units whose normalised text equals the source are correct and are
                            // dropped.
                            if (ut1_.SourceText != ut1_.Correcttext)
                            {
                                resultList.Add(ut1_);
                            }
                        }
                    }
                }

                resultList = resultList.Concat(GetErrorUnitsOfText_PublicationAddress(text)).ToList();
                
            }

            return resultList;
        }



        /// <summary>
        /// Zwraca poprawiony tekst jednostki.
        /// </summary>
        /// <param name="unitText">Oryginalny tekst jednostki.</param>
        /// <returns>Poprawiony tekst.</returns>
        private static string GetCorrectTextOfUnit(string unitText)
        {
            string correcttext = unitText;
            // Remembers trailing whitespace so the regexes below, anchored with ^ and $, work on
            // trimmed text and a space can be restored at the end.
            bool wasEndSpace = false;
            //przytnij spacje z końca tekstu
            if (correcttext != correcttext.TrimEnd())
            {
                correcttext = correcttext.TrimEnd();
                wasEndSpace = true;
            }

            Regex pattern;
            // rozdziel artykuł i ustępy
            pattern = new Regex(@"^(?<BEFORE>.*?)\s*,\s*(?<AFTER>ust.*)$", regOptions);
            // The lazy BEFORE makes this hit the first comma followed by "ust"; e.g. "art. 5, ust.
            // 2" becomes "art. 5 ust. 2". The following three steps are greedy, so they hit the
            // last comma before pkt, lit or tiret.
            correcttext = pattern.Replace(correcttext, "${BEFORE} ${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*),\s*(?<AFTER>pkt.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE} ${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*),\s*(?<AFTER>lit.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE} ${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*),\s*(?<AFTER>tiret.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE} ${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*)art\s*(,|\.)?\s*(?<AFTER>.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE}" + "art." + hardSpace + "${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*)(par|§)\s*(,|\.)?\s*(?<AFTER>.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE}" + "§" + hardSpace + "${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*)ust\s*(,|\.)?\s*(?<AFTER>.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE}" + "ust." + hardSpace + "${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*)pkt\s*(,|\.)?\s*(?<AFTER>.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE}" + "pkt" + hardSpace + "${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*)lit\s*(,|\.)?\s*(?<AFTER>.*)$", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE}" + "lit." + hardSpace + "${AFTER}");

            pattern = new Regex(@"^(?<BEFORE>.*\S)\s*[\–\-\−\-\−\—]\s*(?<AFTER>.*)$", regOptions);
            // The dash must follow a non-space character, so a leading dash is kept. Spaces around
            // the last dash are removed and the dash becomes Word's non-breaking hyphen, e.g. "1 -
            // 3" gives "1", U+001E, "3".
            correcttext = pattern.Replace(correcttext, "${BEFORE}" + lacznikNierozdzielajacy + "${AFTER}");

            // Exactly one ordinary space is restored, so trailing whitespace of two spaces or a
            // tab differs from the source and is reported.
            if (wasEndSpace)
            {
                correcttext = correcttext + " ";
            }

            return correcttext;
        }

        /// <summary>
        /// Wyszukuje błędy typograficzne w tekście zawierającym informację o publikacji.
        /// </summary>
        /// <param name="text">Tekst publikacji.</param>
        /// <returns>Lista różnic w tekście.</returns>
        public static List<UnitText> GetErrorUnitsOfText_PublicationAddress(string text)
        {
            // Matches references such as "(Dz. U. z 2001 r. Nr 5, poz. 10)". Text may precede "Dz"
            // inside the parentheses, "nr" is required, and the match ends at the first closing
            // parenthesis.
            Regex pattern = new Regex(@"\(.*?\s*Dz\s*\.*\s*U\s*\.*\s*(z\s+[0-9]+.*)?\s*nr\s*\.*\s*[^\)]*\)", regOptions);
            List<UnitText> resultList = new List<UnitText>();
            foreach (Match match in pattern.Matches(text))
            {
                UnitText ut1_ = new UnitText();
                // Publication units have no capture, and StartIndex keeps its default 0.
                ut1_.Capture = null;
                ut1_.SourceText = match.Value;
                ut1_.Correcttext = GetCorrectTextOfPublicationAddress(match.Value);

                if (ut1_.SourceText != ut1_.Correcttext)
                {
                    resultList.Add(ut1_);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Zwraca poprawiony tekst adresu publikacji.
        /// </summary>
        /// <param name="address">Oryginalny adres publikacji.</param>
        /// <returns>Poprawiony adres publikacji.</returns>
        private static string GetCorrectTextOfPublicationAddress(string address)
        {
            string correcttext = address;
            Regex pattern;
            pattern = new Regex(@"\s+", regOptions);
            // Collapses every whitespace run, hard spaces included, into one space; the steps
            // below put the hard spaces back where they belong.
            correcttext = pattern.Replace(correcttext, " ");

            pattern = new Regex(@"dz\s*\.*\s*u\s*\.*\s*", regOptions);
            correcttext = pattern.Replace(correcttext, "Dz." + hardSpace + "U. ");

            pattern = new Regex(@"(?<BEFORE>.*\d+)\s*r?\s*\.+\s*", regOptions);
            correcttext = pattern.Replace(correcttext, "${BEFORE}" + hardSpace + "r. ");

            pattern = new Regex(@"nr\.*\s*", regOptions);
            correcttext = pattern.Replace(correcttext, "Nr" + hardSpace );

            pattern = new Regex(@"poz\.*\s*", regOptions);
            correcttext = pattern.Replace(correcttext, "poz." + hardSpace );

            pattern = new Regex(@"\s+zm\.*\s*", regOptions);
            correcttext = pattern.Replace(correcttext, " zm.");

            bool process_is_done = false;
            while (!process_is_done)
            {

                pattern = new Regex(@"(?<BEFORE>.*\d+)\s*(?<AFTER>(poz|nr).*)", regOptions);

                if (!pattern.IsMatch(correcttext))
                {
                    process_is_done = true;
                }
                else
                {
                    correcttext = pattern.Replace(correcttext, "${BEFORE}" + ",  " + "${AFTER}");
                }
            }

                return correcttext;
        }

        /// <summary>
        /// Has the MatchEvaluator signature, so Regex.Replace can take it to lower-case each match.
        /// </summary>
        private static string ToLowerEval(Match m)
        {
            return m.Value.ToLower();
        }

        public static UnitText RemoveHardSpaces(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string[] patterns = new string[] {
                    @"((poz|ust|pkt|lit|art|§)\.?\s+[0-9]+)"
                };

                foreach (string part in patterns)
                {
                    string pattern = @"(?<BEFORE>\s+" + part + @")(?<AFTER>\s+){1}";
                    Regex patternRegex = new Regex(pattern, regOptions);
                    if (patternRegex.IsMatch(text))
                    {
                        foreach (Match m in patternRegex.Matches(text))
                        {
                            // The whitespace run is greedy, so a match reaching a paragraph end
                            // ends in "\r". Such matches are skipped to keep the paragraph break
                            // intact.
                            if (!m.Value.EndsWith("\r"))
                            {
                                Regex patternRegex_r = new Regex(pattern, regOptions);
                                // The same pattern is applied to the match alone, which starts
                                // with the whitespace the pattern needs, so only that fragment is
                                // rewritten.
                                string correctText = patternRegex_r.Replace(m.Value, "${BEFORE}" + " ");
                                UnitText ut1_ = new UnitText();
                                ut1_.SourceText = m.Value;
                                ut1_.Correcttext = correctText;
                                if (ut1_.SourceText != ut1_.Correcttext)
                                {
                                    return ut1_;
                                }
                            }

                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Binds one-letter words, "nie" and common abbreviations to the following word by turning
        /// the whitespace after them into a hard space. Then years are bound to "r.". Returns the
        /// first fragment that changes, or null.
        /// </summary>
        public static UnitText RemoveOrphansAndWidows(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                // Patterns are tried in this order and the first changed match wins. Each must be
                // preceded by whitespace, so a word at the very start of the text or right after
                // "(" only matches through the "(Dz." entry.
                string[] patterns = new string[] {
                        @"([A])",
                        @"([a])",
                        @"([I])",
                        @"([i])",
                        @"([O])",
                        @"([o])",
                        @"([W])",
                        @"([w])",
                        @"([Z])",
                        @"([z])",
                        @"([U])",
                        @"([u])",
                        @"(nie)",
                        @"(Dz\.)", 
                        @"(\(Dz\.)",                     
                        @"(poz\.)",                    
                        @"(Urz\.)",                      
                        @"(ust\.)",                   
                        @"(Art\.)",
                        @"(art\.)",
                        @"(nr)",
                        @"(§)",
                        @"zm\.",
                        @"tj\.",
                        @"t\.j\."
                };

                foreach (string part in patterns)
                {
                    string pattern = @"(?<BEFORE>\s+" + part + @")(?<AFTER>\s+){1}";
                    // Detection here has no IgnoreCase, which is why upper- and lower-case letters
                    // are listed separately.
                    Regex patternRegex = new Regex(pattern, RegexOptions.IgnorePatternWhitespace);
                    if (patternRegex.IsMatch(text))
                    {
                        foreach (Match m in patternRegex.Matches(text))
                        {
                            if (!m.Value.EndsWith("\r"))
                            {
                                Regex patternRegex_r = new Regex(pattern, regOptions);
                                string correctText = patternRegex_r.Replace(m.Value, "${BEFORE}" + hardSpace);
                                UnitText ut1_ = new UnitText();
                                ut1_.SourceText = m.Value;
                                ut1_.Correcttext = correctText;
                                if (ut1_.SourceText != ut1_.Correcttext)
                                {
                                    return ut1_;
                                }
                            }

                        }
                    }
                }
                string pattern_hardSpace = @"(?<BEFORE>[0-9]+)(?<AFTER>\s+r\.){1}";
                Regex patternRegex_ = new Regex(pattern_hardSpace, regOptions);
                if (patternRegex_.IsMatch(text))
                {
                    foreach (Match m in patternRegex_.Matches(text))
                    {
                        if (!m.Value.EndsWith("\r"))
                        {
                            Regex patternRegex_r = new Regex(pattern_hardSpace, RegexOptions.IgnorePatternWhitespace);
                            string correctText = patternRegex_r.Replace(m.Value, "${BEFORE}" + hardSpace + "r." );
                            UnitText ut1_ = new UnitText();
                            ut1_.SourceText = m.Value;
                            ut1_.Correcttext = correctText;
                            if (ut1_.SourceText != ut1_.Correcttext)
                            {
                                return ut1_;
                            }
                        }

                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Shared by most regexes here. IgnorePatternWhitespace ignores literal spaces in patterns,
        /// so every pattern writes whitespace as \s.
        /// </summary>
        public static System.Text.RegularExpressions.RegexOptions regOptions =
System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.IgnorePatternWhitespace;
        // Word holds a non-breaking hyphen as character 30 in the text of a range.
        private static string lacznikNierozdzielajacy = "\u001E";
        /// <summary>
        /// String form of HARD_SPACE, for concatenation into replacement strings.
        /// </summary>
        private static string hardSpace = HARD_SPACE.ToString();
    }

    /// <summary>
    /// Zawiera informacje dot. tekstu będącego jednostką.
    /// </summary>
    public class UnitText
    {
        /// <summary>
        /// Właściwości informujące dlacznego jednostka jest rozpoznana w tekscie. Zawiera grupę, indeks, tekst.
        /// </summary>
        public Capture Capture { get; set; }

        /// <summary>
        /// Oryginalny tekst.
        /// </summary>
        public string SourceText { get; set; }

        /// <summary>
        /// Tekst poprawny.
        /// </summary>
        public string Correcttext { get; set; }

        /// <summary>
        /// Jednostka, w której znajduje się poprawiany tekst. Opcjonalnym parametrem jest pozycja jednostki sprawdzanej.
        /// </summary>
        public LegalBasisActUnit Mainunit { get; set; }

        /// <summary>
        /// Indeks znaku, od którego zaczyna się poprawiany tekst.
        /// </summary>
        public int StartIndex { get; set; }
    }
}
