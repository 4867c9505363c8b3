/*
 * Finds a reference to an official journal inside free text and turns it into a Journal holding
 * type, year, number and position. The reference is first located with JOURNAL_PATTERN, a journal
 * marker enclosed in parentheses, slashes or a brace closed by a parenthesis. If that fails,
 * GetCorrectJournalText takes a bare marker and grows it to the left with CheckTextBefore and to
 * the right with CheckTextAfter. GetJournalFromJournalText then reads each field from the found
 * text with its own regex. GetJournalWithText also widens the span both ways and reports the start
 * offset shifted by the caller's index. The instance holds only pattern strings and options, and
 * every regex is built anew on each call.
 */
#nullable enable

using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using CommonShared;
using CommonShared.Enumerations;
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.Shared.Services
{
    public class JournalParser : BaseRecognitionService, IJournalParser
    {
        /// <summary>
        /// Optional uniform-text prefix, then a journal abbreviation, then one required following
        /// token (z with a space or digit, woj, ue, t. j., digits, poz, nr or r.); a bare
        /// abbreviation with nothing recognisable after it does not match.
        /// </summary>
        private string JOURNAL_TYPE_PATTERN => @"((t\.\s*j\.|tekst\sjednolity)\s*.*?)?(dz\.*\s*u(rz)?\.*|m\.*\s*p\.*)\s*(z(\s+|[0-9])|woj|ue|t\.\s*j\.|[0-9]+|poz|nr|r\.)";

        /// <summary>
        /// Three alternatives: "(" to ")", "/" to "/", and "{" to ")". Each needs at least one
        /// character after the type marker and stops at the first closing character because of the
        /// lazy ".+?"; the string is rebuilt on every access.
        /// </summary>
        private string JOURNAL_PATTERN => new StringBuilder(@"((\(\s*")
           .Append(JOURNAL_TYPE_PATTERN)
           .Append(@".+?\))|(\/\s*")
           .Append(JOURNAL_TYPE_PATTERN)
           .Append(@".+?\/)|({\s*")
           .Append(JOURNAL_TYPE_PATTERN)
           .Append(@".+?\)))")

           .ToString();

        /// <summary>
        /// YEAR is four digits after "z". The variable-length lookbehind rejects any candidate
        /// preceded somewhere earlier by "poz", so a number after the position is not read as a
        /// year. Example: "Dz. U. z 2019 r. poz. 1145" gives 2019.
        /// </summary>
        private string YEAR_PATTERN => @"(?<!poz\.?.+?)z\s?(?<YEAR>\d{4})\s?((r\.?)|(roku))?";
        /// <summary>
        /// Fallback for references without "z": four digits followed by poz, nr, r. or ", str",
        /// e.g. "Dz.U.2019 poz. 5" gives 2019; the same "poz" lookbehind applies.
        /// </summary>
        private string YEAR_NEWPATTERN => @"(?<!poz\.?.+?)((?<YEAR>\d{4})\s*(poz|nr|r\.?|,\sstr))";
        /// <summary>
        /// VALUE takes at most four digits after "poz", allowing an optional dot and opening
        /// parenthesis in between.
        /// </summary>
        private string POSSITION_PATTERN => @"poz\.?\s*\(?(?<VALUE>\d{1,4})";

        private string TYPE_DU_PATTERN => @"(?i)(dz\.?\s*U\.?)(?-i)";
        private string TYPE_MP_PATTERN => @"(?i)(m\.?\s*p\.?)(?-i)";
        private string TYPE_UE_PATTERN => @"(?i)(dz\.?\s*Urz\.?\s*ue\.?\s*l\.?)(?-i)";
        /// <summary>
        /// NAME is captured lazily up to the first "nr" or "poz", so it holds only the voivodeship
        /// name text that GetJournalTypeByName inspects.
        /// </summary>
        private string TYPE_DZ_URZ_WOJ_PATTERN => @"(dz\.?\s*urz\.?\s*woj\.?\s*(?<NAME>.+?)(nr|poz))";
        /// <summary>
        /// With IgnorePatternWhitespace, unescaped spaces and "#" in any pattern run with these
        /// options are ignored, which is why the patterns spell whitespace as \s.
        /// </summary>
        private RegexOptions _regOptions = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
        public JournalParser()
        {
        }

        /// <summary>
        /// The caller's index is added to the offset of the found text within basisText, so
        /// positions are reported relative to a larger document; null comes back both when no text
        /// is found and when no field could be read.
        /// </summary>
        public Journal? GetJournal(string basisText, int index = 0)
        {
            var journalText = GetJournalText(basisText);

            if (!string.IsNullOrEmpty(journalText))
            {
                int textIndex = basisText.IndexOf(journalText) + index;
                return GetJournalFromJournalText(journalText, textIndex);
            }

            return null;
        }

        /// <summary>
        /// Always returns an object; when no journal text is found it is left at its defaults, and
        /// Journal inside it can still be null when the text yields no fields.
        /// </summary>
        public JournalWithText GetJournalWithText(string basisText, int index)
        {
            JournalWithText? result = new JournalWithText();
            var journalText = GetJournalText(basisText);
            if (journalText.IsNotNullOrEmpty())
            {
                int textIndex = basisText.IndexOf(journalText);
                int journalIndex = textIndex + index;
                result.Journal = GetJournalFromJournalText(journalText, journalIndex);
                result.StartIndex = journalIndex;
                result.RecognizedText = journalText;

                // Keeps only basisText before the found text, i.e. characters [0, textIndex).
                StringBuilder basisTextBefore = new StringBuilder(basisText);
                basisTextBefore.Remove(textIndex, basisTextBefore.Length - textIndex);

                // May prepend uniform-text markers or an opening delimiter and move StartIndex
                // left; it runs before CheckTextAfter, so the suffixes below are appended to the
                // already widened text.
                CheckTextBefore(basisTextBefore, index, result);

                StringBuilder basisTextAfter = new StringBuilder(basisText);
                // Keeps only what follows the found text.
                basisTextAfter.Remove(0, textIndex + journalText.Length);

                CheckTextAfter(basisTextAfter, result);
            }

            return result;
        }

        /// <summary>
        /// Repeatedly asks the string overload for the next suffix, appends it, and cuts it from
        /// the front of the remaining text until no rule matches. Every rule there is anchored with
        /// "^", so IndexOf finds the suffix at offset 0 and exactly that suffix is removed.
        /// </summary>
        private void CheckTextAfter(StringBuilder basisTextAfter, JournalWithText journalModel)
        {
            if (basisTextAfter.Length > 0 && basisTextAfter.ToString().IsNotNullOrWhiteSpace())
            {
                var checkedText = CheckTextAfter(basisTextAfter.ToString(), journalModel.RecognizedText);
                StringBuilder recognizedText = new StringBuilder(journalModel.RecognizedText);
                while (checkedText.IsNotNullOrEmpty())
                {
                    recognizedText.Append(checkedText);
                    basisTextAfter.Remove(0, basisTextAfter.ToString().IndexOf(checkedText) + checkedText.Length);
                    checkedText = CheckTextAfter(basisTextAfter.ToString(), recognizedText.ToString());
                }

                journalModel.RecognizedText = recognizedText.ToString();
            }
        }

        /// <summary>
        /// Ordered rules, first match wins, each anchored at the start so only text directly
        /// following is taken; an empty string tells the callers to stop. For example, a remainder
        /// " i 12, poz. 3" yields " i 12," here and ", poz. 3" on the next call.
        /// </summary>
        private string CheckTextAfter(string basisTextAfter, string recognizedText)
        {
            string result = (string.Empty);
            if (basisTextAfter.IsNotNullOrWhiteSpace() && basisTextAfter.IsNotNullOrEmpty())
            {
                // An optional leading "oraz" followed by another "z YYYY" year, with a trailing
                // comma or semicolon taken along.
                var regExp = $"^(\\s*oraz)?\\s*{YEAR_PATTERN}(,|;)?";
                var regex = new Regex(regExp, regOptions);
                var match = regex.Match(basisTextAfter);
                if (match.Success)
                {
                    return match.Value;
                }

                regExp = @"^(\s*i)?\s*nr\s*[0-9]+(,|;)?";
                regex = new Regex(regExp, regOptions);
                match = regex.Match(basisTextAfter);
                if (match.Success)
                {
                    return match.Value;
                }

                regExp = $"^,?\\s*{POSSITION_PATTERN}(,|;)?";
                regex = new Regex(regExp, regOptions);
                match = regex.Match(basisTextAfter);
                if (match.Success)
                {
                    return match.Value;
                }

                // A bare "poz" with no digits yet, so that the number-after-marker rule at the end
                // can pick up the digits on the next call.
                regExp = @"^,?\s*poz\.?\s?(,|;|\))?";
                regex = new Regex(regExp, regOptions);
                match = regex.Match(basisTextAfter);
                if (match.Success)
                {
                    return match.Value;
                }

                regExp = @"^\s*i\s*[0-9]+(,|;)?";
                regex = new Regex(regExp, regOptions);
                match = regex.Match(basisTextAfter);
                if (match.Success)
                {
                    return match.Value;
                }


                // Takes the abbreviated or full "z późn. zm." phrase.
                regExp = @"^\s*z\s+późn(\.|iejszymi)?\s*zm(\.|ianami)?";
                regex = new Regex(regExp, regOptions);
                match = regex.Match(basisTextAfter);
                if (match.Success)
                {
                    return match.Value;
                }

                // Closing parentheses are absorbed so the bracketed reference ends inside the
                // recognised text.
                regExp = @"^\s*\)+";
                regex = new Regex(regExp, regOptions);
                match = regex.Match(basisTextAfter);
                if (match.Success)
                {
                    return match.Value;
                }

                // The last two rules depend on how the text recognised so far ends: after "woj"
                // the next word is taken as the region name.
                if (recognizedText.ToLower().EndsWith("woj"))
                {
                    regExp = @"^\s*\.?\s*[a-z]+(\s|\.)";
                    regex = new Regex(regExp, regOptions);
                    match = regex.Match(basisTextAfter);
                    if (match.Success)
                    {
                        return match.Value;
                    }
                }

                // After "nr", a bare "poz" or a whitespace-surrounded "z", the following number is
                // taken together with a comma, semicolon or "r.".
                if (recognizedText.ToLower().EndsWith("nr") ||
                    Regex.IsMatch(recognizedText.ToLower(), @"poz\.?\s?(,|;|\))?$") ||
                    Regex.IsMatch(recognizedText.ToLower(), @"\s+z\s+$"))
                {
                    regExp = @"^(\s*\.)?\s*[0-9]+(,|;|\s*r\.?)";
                    regex = new Regex(regExp, regOptions);
                    match = regex.Match(basisTextAfter);
                    if (match.Success)
                    {
                        return match.Value;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Leftward counterpart of CheckTextAfter: each match is prepended and cut off the end.
        /// Because the rules end with "$", LastIndexOf finds the match at the tail, and that offset
        /// plus the caller's index becomes the new StartIndex.
        /// </summary>
        private void CheckTextBefore(StringBuilder basisTextBefore, int index, JournalWithText journalModel)
        {
            var checkedText = CheckTextBefore(basisTextBefore.ToString());
            StringBuilder recognizedText = new StringBuilder(journalModel.RecognizedText);
            while (checkedText.IsNotNullOrEmpty())
            {
                recognizedText.Insert(0, checkedText);
                int startIndex = basisTextBefore.ToString().LastIndexOf(checkedText);
                journalModel.StartIndex = startIndex + index;
                basisTextBefore.Remove(startIndex, basisTextBefore.Length - startIndex);
                checkedText = CheckTextBefore(basisTextBefore.ToString());
            }

            journalModel.RecognizedText = recognizedText.ToString();
        }

        /// <summary>
        /// Rules anchored at the end of the text: uniform-text markers in long and abbreviated
        /// spellings, with an optional "z YYYY r.", and finally a lone "/" or "(" opening
        /// delimiter. An empty string means nothing more to prepend.
        /// </summary>
        private string CheckTextBefore(string basisTextBefore)
        {
            var regExp = @"tekst\s+jedn(.|olity)\s*(:\s*)?(z\s+[0-9]{4}\s*(r\.?)?\s*)?$";
            var regex = new Regex(regExp, regOptions);
            var match = regex.Match(basisTextBefore);
            if (match.Success)
            {
                return match.Value;
            }

            regExp = @"jedn(.|olity)\s+tekst:?\s*(z\s+[0-9]{4}\s*(r\.?)?\s*)?$";
            regex = new Regex(regExp, regOptions);
            match = regex.Match(basisTextBefore);
            if (match.Success)
            {
                return match.Value;
            }

            regExp = @"\s*t\s*\.?\s*j(edn)?:?\s*\.?\s*(:\s*)?(z\s+[0-9]{4}\s*(r\.?)?\s*)?$";
            regex = new Regex(regExp, regOptions);
            match = regex.Match(basisTextBefore);
            if (match.Success)
            {
                return match.Value;
            }

            regExp = @"\s*j(edn)?\s*\.?\s*t\s*\.?\s*(:\s*)?(z\s+[0-9]{4}\s*(r\.?)?\s*)?$";
            regex = new Regex(regExp, regOptions);
            match = regex.Match(basisTextBefore);
            if (match.Success)
            {
                return match.Value;
            }

            // Taking the delimiter lets the next round look for a uniform-text marker written just
            // before it.
            if (basisTextBefore.EndsWith("/"))
            {
                return "/";
            }

            if (basisTextBefore.EndsWith("("))
            {
                return "(";
            }

            return string.Empty;
        }

        /// <summary>
        /// PositionTextIndex is set only when a position was found; otherwise it keeps the
        /// Journal's own default. A Journal that reports IsEmpty is turned into null.
        /// </summary>
        private Journal? GetJournalFromJournalText(string journalText, int index)
        {
            var sourcePositionTextIndex = -1;
            Journal? result = new Journal()
            {
                Type = GetJournalType(journalText),
                Year = GetYear(journalText),
                Number = GetNumber(journalText),
                Position = GetPosition(journalText, index, out sourcePositionTextIndex),
                FullText = journalText
            };

            if (result.IsEmpty)
            {
                return null;
            }

            if (sourcePositionTextIndex >= 0)
            {
                result.PositionTextIndex = sourcePositionTextIndex;
            }

            return result;
        }

        private int? GetNumber(string journalText)
        {
            // The "." after "nr" matches any single character, so both "nr 12" (the space) and
            // "nr. 12" (the dot, then \s?) give 12; a "nr" preceded by "poz" is skipped.
            string numberText = GetByRegex(journalText, @"(?<!poz\.?.+?)nr.\s?\(?(\d{1,4})", true);
            if (numberText != string.Empty)
            {
                return Convert.ToInt32(numberText);
            }

            return null;
        }

        /// <summary>
        /// Returns group 1 or the whole value of the first match only, or an empty string when
        /// nothing matches.
        /// </summary>
        private string GetByRegex(string text, string pattern, bool groupValue)
        {
            var regex = new Regex(pattern, _regOptions);
            var matches = regex.Matches(text);

            if (matches != null && matches.Count > 0)
            {
                if (!groupValue)
                {
                    return matches[0].Value;
                }

                return matches[0].Groups[1].Value.ToString();
            }

            return string.Empty;
        }

        private string GetJournalText(string text)
        {
            // The enclosed form is tried first; only when it finds nothing does the bare-marker
            // search with leftward and rightward growth run.
            var journalText = GetByRegex(text, JOURNAL_PATTERN, false);
            if (string.IsNullOrEmpty(journalText))
            {
                journalText = GetCorrectJournalText(text);
            }

            return journalText;
        }

        /// <summary>
        /// The same growth as GetJournalWithText, done on strings without index tracking; only the
        /// first marker match is used.
        /// </summary>
        private string GetCorrectJournalText(string basisText)
        {
            string resultText = string.Empty;
            var regEx = new Regex(JOURNAL_TYPE_PATTERN, regOptions);
            var match = regEx.Match(basisText);
            if (match.Success)
            {
                resultText = match.Value;
                var journalTextBefore = basisText.Substring(0, match.Index);
                var checkedText = CheckTextBefore(journalTextBefore);
                while (checkedText.IsNotNullOrEmpty())
                {
                    resultText = checkedText + resultText;
                    journalTextBefore = journalTextBefore.Substring(0, journalTextBefore.LastIndexOf(checkedText));
                    checkedText = CheckTextBefore(journalTextBefore);
                }

                var journalTextAfter = basisText.Substring(match.Index + match.Length);
                checkedText = CheckTextAfter(journalTextAfter, resultText);
                while (checkedText.IsNotNullOrEmpty())
                {
                    resultText += checkedText;
                    journalTextAfter = journalTextAfter.Substring(journalTextAfter.IndexOf(checkedText) + checkedText.Length);
                    checkedText = CheckTextAfter(journalTextAfter, resultText);
                }
            }

            return resultText;
        }

        /// <summary>
        /// The out value is the caller's index plus the offset of the digits within journalText.
        /// Example: "Dz. U. poz. 15" at index 100 has its digits at offset 12, giving 112. It stays
        /// -1 when there is no position.
        /// </summary>
        private int? GetPosition(string journalText, int index, out int positionTextIndex)
        {
            var regex = new Regex(POSSITION_PATTERN, RegexOptions.IgnoreCase);
            var match = regex.Match(journalText);
            positionTextIndex = -1;
            if (match.Success)
            {
                var matchGroup = GetGroup(match.Groups, "VALUE");
                positionTextIndex = index + matchGroup.Index;
                return Convert.ToInt32(matchGroup.Value);
            }

            return null;
        }

        /// <summary>
        /// YEAR_PATTERN takes priority; YEAR_NEWPATTERN is tried only when it finds nothing.
        /// </summary>
        private int? GetYear(string journalText)
        {
            var regex = new Regex(YEAR_PATTERN, _regOptions);
            var match = regex.Match(journalText);

            if (!match.Success)
            {
                regex = new Regex(YEAR_NEWPATTERN, _regOptions);
                match = regex.Match(journalText);
            }

            if (match.Success)
            {
                return Convert.ToInt32(GetGroupValue(match.Groups, "YEAR"));
            }

            return null;
        }

        /// <summary>
        /// Order matters, because the DzU pattern also matches the "dz. U" opening of the EU and
        /// voivodeship forms. A voivodeship match returns whatever the name lookup gives, null
        /// included, without falling back to DzU.
        /// </summary>
        private JournalType? GetJournalType(string journalText)
        {
            if (!string.IsNullOrEmpty(GetByRegex(journalText, TYPE_UE_PATTERN, true)))
            {
                return JournalType.DzUrzUEL;
            }

            var regex = new Regex(TYPE_DZ_URZ_WOJ_PATTERN, RegexOptions.IgnoreCase);
            var match = regex.Match(journalText);
            if (match.Success)
            {
                var nameGroup = GetGroupValue(match.Groups, "NAME");
                return GetJournalTypeByName(nameGroup);
            }

            if (!string.IsNullOrEmpty(GetByRegex(journalText, TYPE_DU_PATTERN, true)))
            {
                return JournalType.DzU;
            }

            if (!string.IsNullOrEmpty(GetByRegex(journalText, TYPE_MP_PATTERN, true)))
            {
                return JournalType.MP;
            }

            return null;
        }

        /// <summary>
        /// First match wins, so order matters: both "pomorski" forms are tried before plain "pom."
        /// and "małopolski" before "opolski", which it contains. The Mazowieckiego rule uses a
        /// lookbehind so that the "maz" of the warmińsko form is not taken for it.
        /// </summary>
        private JournalType? GetJournalTypeByName(string nameGroup)
        {
            var regex = new Regex("doln(\\.|ośląski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojDolnoslaskiego;
            }

            regex = new Regex("kuj(\\.|awsko(\\s*" + RegulationPatterns.pauza + ")?)\\s*pom(\\.|orski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojKujawskoPomorskiego;
            }

            regex = new Regex("lubel(\\.|ski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojLubelskiego;
            }

            regex = new Regex("lubus(\\.|ki(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojLubuskiego;
            }

            regex = new Regex("łódz(\\.|ki(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojLudzkiego;
            }

            regex = new Regex("mał(\\.|opolski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojMalopolskiego;
            }

            regex = new Regex("(?<!war(\\.|mińsko(\\s*" + RegulationPatterns.pauza + ")?)\\s*)maz(\\.|owiecki(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojMazowieckiego;
            }

            regex = new Regex("podk(\\.|arpacki(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojPodkarpackiego;
            }

            regex = new Regex("podl(\\.|aski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojPodlaskiego;
            }


            regex = new Regex("śląs(\\.|ki(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojSlaskiego;
            }

            regex = new Regex("święt(\\.|okrzyski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojSwietokrzyskiego;
            }

            regex = new Regex("war(\\.|mińsko(\\s*" + RegulationPatterns.pauza + ")?)\\s*maz(\\.|urski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojWarminskoMazurskiego;
            }

            regex = new Regex("(wlkp\\.|wiel(\\.|kopolski(ego)?))", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojWielkopolskiego;
            }

            regex = new Regex("zach(\\.\\s*|odnio)pom(\\.|orski(ego))", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojZachodniopomorskiego;
            }

            regex = new Regex("pom(\\.|orski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojPomorskiego;
            }

            regex = new Regex("opol(\\.|ski(ego)?)", RegexOptions.IgnoreCase);
            if (regex.IsMatch(nameGroup))
            {
                return JournalType.DzUrzWojOpolskiego;
            }

            return null;
        }
    }
}
