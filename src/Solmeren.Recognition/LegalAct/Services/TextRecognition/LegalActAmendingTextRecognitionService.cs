/*
 * Decides whether a unit heading that the simple recognition regex took as the next unit of a
 * legal act really belongs to amendment text quoted inside the preceding unit, and if so builds a
 * wider regex that keeps the quoted text inside the amending unit. Each of the three public entry
 * points hands its groups to one private check. That check searches the preceding text for a
 * Polish amendment instruction naming the same unit: adding it "in the wording", giving it new
 * wording, a range of units, or a quoted higher heading. On a hit, the matched instruction and the
 * following unit text are escaped with RegexPatternFromText, joined with lazy gaps and wrapped by
 * a LegalActPatterns builder for the element type. Every failed path returns an empty string, and
 * the class writes no fields, so calls do not depend on each other and each Regex is built anew
 * per call.
 */
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using CommonShared;
using CommonShared.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition
{
    /// <summary>
    /// Returns regex pattern strings rather than matches, and an empty string means the candidate
    /// unit is left as it was found. RegexPatternFromText, GetGroupValue, GetGroup and the two
    /// regex option sets come from BaseRecognitionService.
    /// </summary>
    public class LegalActAmendingTextRecognitionService : BaseRecognitionService, ILegalActAmendingTextRecognitionService
    {
        #region private

        /// <summary>
        /// Negative lookahead that fails when any amendment phrase occurs later in the text.
        /// Appended to an instruction pattern, it forces the match onto the last instruction, so an
        /// earlier instruction followed by other changes is not taken. The .+? needs at least one
        /// character before the later phrase.
        /// </summary>
        private string CHANGING_NOT_CONTAINS_PATTERN
        {
            get { return $"(?!.+?{CHANGING_CONTAINS_PATTERN})"; }
        }
        /// <summary>
        /// Alternation of the amendment phrases: new wording (singular or plural verb), "in the
        /// wording", repeal, replacing words, and adding words after a word. It is shared by the
        /// lookahead above and by CheckIsChangedUnit.
        /// </summary>
        private string CHANGING_CONTAINS_PATTERN
        {
            get { return $@"(otrzymuj[eą]\s+brzmienie|w\s+brzmieniu|uchyla\s+si[eę]|wyraz(y)?.+?zast[eę]puje\s+si[ęe]|po\s+wyraz(ie|ach).+?dodaje\s+się\s+wyraz(y)?)"; }
        }

        #endregion private

        #region public        

        /// <summary>
        /// Entry point for units from article down to dash. The unit values may carry trailing
        /// dots, which the check strips, and the result is the widened pattern or an empty string.
        /// </summary>
        public string GetCorrectRegexStringForAmendingRegulation(string firstUnitGroup, string secondUnitGroup, string firstUnitValueGroup, string secondUnitValueGroup, LegalActElementType elementType)
        {
            var newRegexPattern = CheckSecondUnitIsAmendingByFirstUnit(firstUnitGroup, secondUnitGroup, firstUnitValueGroup, secondUnitValueGroup, elementType);

            return newRegexPattern;
        }

        /// <summary>
        /// Entry point for a higher-degree heading such as a chapter or book. unitPattern must
        /// define UNIT_VALUE and UNIT_NAME groups, and unitsPattern is appended to the end of the
        /// result.
        /// </summary>
        public string GetCorrectRegexStringForHigerDegreeElements(GroupCollection groups, Group beforeGroup, Group firstHigerDegreeUnitGroup, LegalActElementType elementType, string unitPattern, string unitsPattern)
        {
            var newRegexPattern = CheckHigerDegreeUnitIsAmendingByBeforeText(beforeGroup, firstHigerDegreeUnitGroup, groups, elementType, unitPattern, unitsPattern);

            return newRegexPattern;
        }

        /// <summary>
        /// Entry point for an attachment heading that follows act content. Returns an act-content
        /// pattern or an empty string.
        /// </summary>
        public string GetCorrectRegexStringForActContentAndAttachments(GroupCollection groups, Group actContentGroup, Group attachmentsGroup)
        {
            var newRegexPattern = CheckAttachmentIsAmending(actContentGroup, attachmentsGroup, groups);

            return newRegexPattern;
        }

        #endregion public

        #region private

        /// <summary>
        /// Sprawdza czy zmieniana jest podana metryczka tekstowa, która nie jest wewnątrz zmienianej ustawy.
        /// </summary>
        private string CheckAttachmentIsAmending(Group actContentGroup, Group attachmentsGroup, GroupCollection groups)
        {
            // Without a recognisable attachment number, the search text stays the bare word and
            // metricValue stays empty, so the instruction patterns below look for any attachment.
            var attachmentNumber = string.Empty;
            var attachmentText = "załącznik";
            var metricValue = string.Empty;
            var metricSimpleRegex = new Regex(LegalActPatterns.AttachmentMetricSimplePattern, regOptionsWithSingleLine);
            var match = metricSimpleRegex.Match(attachmentsGroup.Value);

            if (match.Success)
            {
                // The whole metric match, not just its number, is later required to follow the
                // instruction.
                metricValue = match.Value;
                attachmentNumber = GetGroupValue(match.Groups, "UNIT_VALUE");
                attachmentText += $" nr {attachmentNumber}";
            }

            // First form: an instruction adding the attachment (optionally "to the act") in given
            // wording, with no later amendment phrase, e.g. "dodaje się załącznik nr 2 w
            // brzmieniu".
            var newRegexString = $@"dodaje\s+się\s+{RegexPatternFromText(attachmentText)}(\s+do\s+ustawy)?\s+w\s+brzmieniu" + CHANGING_NOT_CONTAINS_PATTERN;

            if (newRegexString.IsNotNullOrEmpty())
            {
                var regex2 = new Regex(newRegexString, regOptionsWithSingleLine);
                match = regex2.Match(actContentGroup.Value);
                if (match.Success)
                {
                    // Pattern is the escaped instruction, a lazy gap, the escaped attachment
                    // heading and a lazy gap. The trailing group lets the content end at the next
                    // attachments fragment or at the end of input.
                    newRegexString = $"{RegexPatternFromText(match.Value)}.*?{RegexPatternFromText(metricValue)}.*?";
                    return $"{LegalActPatterns.GetLegalActFragmentActContentWithPattern(newRegexString)}({LegalActPatterns.LegalActFragmentAttachmentsPattern}|$)";
                }
            }

            // Second form: the attachment gets new wording. It is tried only after the adding form
            // fails to match.
            newRegexString = $@"{RegexPatternFromText(attachmentText)}\s+otrzymuj[eą]\s+brzmienie" + CHANGING_NOT_CONTAINS_PATTERN;
            if (newRegexString.IsNotNullOrEmpty())
            {
                var regex2 = new Regex(newRegexString, regOptionsWithSingleLine);
                match = regex2.Match(actContentGroup.Value);
                if (match.Success)
                {
                    newRegexString = $"{RegexPatternFromText(match.Value)}.*?{RegexPatternFromText(metricValue)}.*?";
                    return $"{LegalActPatterns.GetLegalActFragmentActContentWithPattern(newRegexString)}({LegalActPatterns.LegalActFragmentAttachmentsPattern}|$)";
                }
            }

            // Neither form was found in the act content.
            return string.Empty;
        }

        /// <summary>
        /// Sprawdza czy zmieniany jest wyższy stopień niż artykuł, paragraf lub ustęp, poprzez szukanie wystąpień nazwy w tekście metryczki np. (Rozdział 17).
        /// Do dalszej analizy brany jest numer 17 i struktura szukana to {CZĘŚĆ}(.+?)17.+?{ODDZIAŁ}(.+?)17 oraz {CZĘŚĆ}(.+?)17.+?{/ODDZIAŁ} aby sprawdzić op. zastąpienie i dodanie.         
        /// </summary>
        /// <param name="firstHigerDegreeUnitGroup">Wykryta metryczka rwyższego stopnia.</param>
        /// <param name="groups">Wszystkie wykryte grupy.</param>        
        private string CheckHigerDegreeUnitIsAmendingByBeforeText(Group beforeGroup, Group firstHigerDegreeUnitGroup, GroupCollection groups, LegalActElementType elementType, string unitPattern, string unitsPattern)
        {
            // Dots are removed before parsing, so "Rozdział 17." is read the same as "Rozdział
            // 17".
            var metricValueText = firstHigerDegreeUnitGroup.Value.Replace(".", ""); ;
            var metricValue = metricValueText;

            var metricRegex = new Regex(unitPattern, regOptionsWithSingleLine);
            // unitPattern must split the heading into UNIT_VALUE (e.g. 17), which drives the
            // search, and UNIT_NAME, which replaces metricValueText and is required after the
            // instruction in the built pattern.
            var match = metricRegex.Match(metricValueText);
            if (match.Success)
            {
                metricValue = GetGroupValue(match.Groups, "UNIT_VALUE");
                metricValueText = GetGroupValue(match.Groups, "UNIT_NAME");
            }
            else
            {
                // A heading that unitPattern cannot parse is never treated as amended.
                return string.Empty;
            }

            var beforeValue = beforeGroup.Value;
            // Searches the text before the heading for an adding instruction such as "dodaje się
            // rozdział 16 i 17 w brzmieniu" that is the last amendment instruction there.
            var regexPattern = GetInWordingHigerDegreeRegex(elementType, metricValue);
            if (regexPattern.IsNotNullOrEmpty())
            {
                var regex = new Regex(regexPattern, regOptionsWithSingleLine);

                match = regex.Match(beforeValue);
                if (match.Success)
                {
                    regexPattern = $"{RegexPatternFromText(match.Value)}.*?{RegexPatternFromText(metricValueText)}.*?";
                    // The BEFORE group takes everything up to the instruction, then lazy gaps run
                    // through the unit name up to unitsPattern.
                    return $"(?<BEFORE>.*?){regexPattern}{unitsPattern}";
                }
            }

            // Fallback: the heading gets new wording, e.g. "rozdział 17 otrzymuje brzmienie". This
            // form adds one more lazy gap before unitsPattern.
            regexPattern = GetWordingHigerDegreeRegex(elementType, metricValue);
            if (regexPattern.IsNotNullOrEmpty())
            {
                var regex = new Regex(regexPattern, regOptionsWithSingleLine);
                match = regex.Match(beforeValue);
                if (match.Success)
                {
                    regexPattern = $"{RegexPatternFromText(match.Value)}.*?{RegexPatternFromText(metricValueText)}.*?";
                    return $"(?<BEFORE>.*?){regexPattern}.*?{unitsPattern}";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Sprawdza czy zmieniana jest jedostka o takim samym numerze po metryczce która nie jest w zmienianej ustawie.
        /// Sprawdza strukturę {Art.|§ |ust.}\d+{.+?}(?!.+?{Art.|§ |ust.}\d+) oraz sprawdza czy nie ma na jednym z liter takiego słowa jak: otrzymują brzmienie, w brzmieniu, uchyla się
        /// </summary>
        /// <param name="firstUnitGroup">Treść zmienianej jednostki - wykryta przez domyślny regex (prosty) na podstawie rozpoczynającego się numerem jednostki.</param>
        /// <param name="secondUnitGroup">Treść proponowanej zmiany.</param>
        /// <param name="firstUnitValueGroup">Wykryty numer zmienianej jednostki.</param>
        /// <param name="secondUnitValueGroup">Wykryty numer jednostki z proponowanej zmiany.</param>
        /// <param name="elementType">Rodzaj tekstu jaki powinniśmy znaleźć.</param>
        private string CheckSecondUnitIsAmendingByFirstUnit(string firstUnitGroup, string secondUnitGroup, string firstUnitValueGroup, string secondUnitValueGroup, LegalActElementType elementType)
        {
            var firstUnitText = firstUnitGroup;
            // Dots are stripped so that "5." and "5" compare equal in the successor and range
            // checks.
            var firstUnitValue = firstUnitValueGroup.Replace(".", "");
            var secondUnitValue = secondUnitValueGroup.Replace(".", "");

            // Escaped once here, this value is used inside the instruction patterns and in the
            // "1"/"a" test below. The raw secondUnitValue goes to the successor and range checks.
            var secondUnitValueText = RegexPatternFromText(secondUnitValue);
            // The trailing newline and whitespace are removed so the built pattern can continue
            // with a lazy gap instead of demanding a line break.
            var secondUnitValueWithoutLastNewLine = GetTextWithoutLastNewLine(secondUnitGroup);

            // Stage one: an adding instruction that lists this unit value, e.g. "dodaje się pkt 3a
            // i 3b w brzmieniu" for value 3b. Each branch inside a successful match returns, so
            // later stages run only when this pattern does not match.
            var regexPattern = GetInWordingRegex(elementType, secondUnitValueText);
            if (regexPattern.IsNotNullOrEmpty())
            {
                var regex = new Regex(regexPattern, regOptionsWithSingleLine);
                var match = regex.Match(firstUnitText);
                if (match.Success)
                {
                    // Finds the last heading of the same unit type inside the first unit. Its
                    // VALUE tells SecondUnitValueIsAfterFirstUnit how far the quoted text has
                    // numbered.
                    regexPattern = GetCheckPreviousLineUnitPattern(elementType);
                    var regex2 = new Regex(regexPattern, regOptionsWithSingleLine);
                    var match2 = regex2.Match(firstUnitText);

                    if (match2.Success)
                    {
                        // A plain successor of the first unit, such as art. 6 after art. 5, is
                        // kept as a real unit, and no pattern is returned.
                        if (SecondUnitValueIsAfterFirstUnit(secondUnitValue, firstUnitValue, match2))
                        {
                            return string.Empty;
                        }

                        // The second unit starts an amendment of its own, so it is an amending
                        // unit rather than quoted text.
                        if (CheckIsChangedUnit(secondUnitGroup, secondUnitValue, elementType))
                        {
                            return string.Empty;
                        }

                        // When the last heading is not the whole text, the second unit must start
                        // on the line after that heading. When it is the whole text, the looser
                        // instruction-based pattern below is used instead.
                        if (match2.Value != firstUnitText)
                        {
                            regexPattern = $"{RegexPatternFromText(match2.Value)}\\n\\s*{RegexPatternFromText(secondUnitValueWithoutLastNewLine)}.*?";
                            return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                        }
                    }

                    // Pattern is the escaped instruction, a lazy gap, the escaped second unit text
                    // and a lazy gap, wrapped by the builder for the element type.
                    regexPattern = $"{RegexPatternFromText(match.Value)}.*?{RegexPatternFromText(secondUnitValueWithoutLastNewLine)}.*?";
                    return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                }
            }

            // Stage two repeats the same steps with a new-wording instruction such as "pkt 3
            // otrzymuje brzmienie".
            regexPattern = GetWordingRegex(elementType, secondUnitValueText);
            if (regexPattern.IsNotNullOrEmpty())
            {
                var regex = new Regex(regexPattern, regOptionsWithSingleLine);
                var match = regex.Match(firstUnitText);
                if (match.Success)
                {
                    regexPattern = GetCheckPreviousLineUnitPattern(elementType);
                    var regex2 = new Regex(regexPattern, regOptionsWithSingleLine);
                    var match2 = regex2.Match(firstUnitText);

                    if (match2.Success)
                    {
                        if (SecondUnitValueIsAfterFirstUnit(secondUnitValue, firstUnitValue, match2))
                        {
                            return string.Empty;
                        }

                        if (CheckIsChangedUnit(secondUnitGroup, secondUnitValue, elementType))
                        {
                            return string.Empty;
                        }

                        if (match2.Value != firstUnitText)
                        {
                            regexPattern = $"{RegexPatternFromText(match2.Value)}\\n\\s*{RegexPatternFromText(secondUnitValueWithoutLastNewLine)}.*?";
                            return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                        }
                    }

                    regexPattern = $"{RegexPatternFromText(match.Value)}.*?{RegexPatternFromText(secondUnitValueWithoutLastNewLine)}.*?";
                    return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                }
            }

            // Stage three: a quoted heading of an enclosing unit, or a word insertion. The list is
            // never empty, because the word-insertion pattern is always added last.
            var patternList = GetCheckIsInCitationValuePattern(elementType);

            if (patternList.Any())
            {
                foreach (var pattern in patternList)
                {
                    var regex = new Regex(pattern, regOptionsWithSingleLine);
                    var match = regex.Match(firstUnitText);
                    if (match.Success)
                    {
                        regexPattern = GetCheckPreviousLineUnitPattern(elementType);
                        var regex2 = new Regex(regexPattern, regOptionsWithSingleLine);
                        // Unlike the earlier stages, the last-heading search runs only inside the
                        // citation match, so headings before the citation are ignored.
                        var match2 = regex2.Match(match.Value);

                        if (match2.Success)
                        {
                            if (SecondUnitValueIsAfterFirstUnit(secondUnitValue, firstUnitValue, match2))
                            {
                                return string.Empty;
                            }

                            if (CheckIsChangedUnit(secondUnitGroup, secondUnitValue, elementType))
                            {
                                return string.Empty;
                            }

                            // Here the second unit is always required on the line after the last
                            // heading, with no fallback to the citation text.
                            regexPattern = $"{RegexPatternFromText(match2.Value)}\\n\\s*{RegexPatternFromText(secondUnitValueWithoutLastNewLine)}.*?";
                            return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                        }

                        // GROUPED_UNIT exists only in the patterns built for Article and
                        // Paragraph, so it is checked only for those types.
                        var markGroup = GetGroup(match.Groups, "GROUPED_UNIT");

                        if (elementType == LegalActElementType.Article || elementType == LegalActElementType.Paragraph)
                        {
                            if (markGroup.Success)
                            {
                                // A quoted grouping heading, such as a chapter, is followed
                                // directly by the added article or paragraph.
                                regexPattern = $"{RegexPatternFromText(match.Value)}\\n\\s*{RegexPatternFromText(secondUnitValueWithoutLastNewLine)}.*?";
                                return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                            }
                        }
                        // Without a recognised last heading, only a first unit ("1" or "a") right
                        // after the citation counts as quoted text. Any other value moves on to
                        // the next citation pattern.
                        if (secondUnitValueText == "1" || secondUnitValueText == "a")
                        {
                            regexPattern = $"{RegexPatternFromText(match.Value)}\\n\\s*{RegexPatternFromText(secondUnitValueWithoutLastNewLine)}.*?";
                            return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                        }
                    }
                }
            }

            // Stage four: the unit value falls inside an added range such as "art. 5–7". The
            // returned range pattern already anchors the unit at a line start.
            regexPattern = CheckIsInRangeWording(firstUnitText, secondUnitValue, elementType);
            if (regexPattern.IsNotNullOrEmpty())
            {
                // Even inside a range, a second unit that carries its own amendment instruction
                // stays a real unit.
                if (CheckIsChangedUnit(secondUnitGroup, secondUnitValue, elementType))
                {
                    return string.Empty;
                }
                else
                {
                    return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                }
            }

            // Stage five: the unit falls inside a range that is given new wording.
            regexPattern = CheckIsNewRangeWording(firstUnitText, secondUnitValue, elementType);
            if (regexPattern.IsNotNullOrEmpty())
            {
                if (CheckIsChangedUnit(secondUnitGroup, secondUnitValue, elementType))
                {
                    return string.Empty;
                }
                else
                {
                    return GetUnitPaternsWithRegextBeetween(elementType, regexPattern);
                }
            }

            // No stage found an instruction that covers this unit.
            return string.Empty;
        }

        /// <summary>
        /// Removes the trailing run of whitespace that begins with a newline, e.g. "3) tekst\n \n"
        /// becomes "3) tekst". Trailing spaces with no newline among them stay.
        /// </summary>
        private string GetTextWithoutLastNewLine(string value)
        {
            var regex = new Regex("\\n\\s*$");
            return regex.Replace(value, "");
        }

        private string CheckIsInRangeWording(string firstUnitText, string secondUnitGroupValue, LegalActElementType elementType)
        {
            // Types without a short name, such as Dash, cannot appear in a range instruction.
            var elementName = GetElementShortNamePattern(elementType);
            if (elementName.IsNullOrEmpty())
            {
                return string.Empty;
            }

            // Takes the last "dodaje się <name>" in the first unit and everything after it, so an
            // earlier range instruction is not used.
            var firstRegex = new Regex($"dodaje\\s+się\\s+{elementName}(?!.+?dodaje\\s+się\\s+{elementName}).+?$", regOptionsWithSingleLine);
            var match = firstRegex.Match(firstUnitText);
            if (match.Success)
            {
                // VALUE spans from after "dodaje się" up to "w brzmieniu", so it still holds the
                // element name, e.g. "art. 5a–7".
                var rangeRegex = new Regex("dodaje\\s+się\\s+(?<VALUE>.+?)\\s+w\\s+brzmieniu", regOptions);
                match = rangeRegex.Match(match.Value);
                if (!match.Success)
                {
                    return string.Empty;
                }

                var rangeText = GetGroupValue(match.Groups, "VALUE");
                // Splits the text at the dash pattern from RegulationPatterns into the two ends of
                // the range. Text without that dash is not a range.
                var rangeFirstPartRegex = new Regex($"^(?<FIRST>.+?){RegulationPatterns.pauza}(?<SECOND>.+?)$", regOptions);
                match = rangeFirstPartRegex.Match(rangeText);
                if (!match.Success)
                {
                    return string.Empty;
                }
                var firstRangeUnit = GetGroupValue(match.Groups, "FIRST");
                var secondRangeUnit = GetGroupValue(match.Groups, "SECOND");
                var rangeUnitRegex = new Regex($"{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}", regOptions);

                var firstRangeMatch = rangeUnitRegex.Match(firstRangeUnit);
                var secondRangeMatch = rangeUnitRegex.Match(secondRangeUnit);

                if (firstRangeMatch.Success && secondRangeMatch.Success)
                {
                    // Only the first digit runs are compared, inclusively, and the letters read
                    // next to them play no part. E.g. for range "art. 5a–7", unit "6" gives 5 <= 6
                    // <= 7 and is in range, and so does "5b", since only its 5 is compared.
                    var fromValue = Regex.Match(firstRangeMatch.Value, $"[0-9]+").Value.FastToInteger();
                    var fromText = Regex.Match(firstRangeMatch.Value, $"[a-z]+").Value;

                    var toValue = Regex.Match(secondRangeMatch.Value, "\\d+").Value.FastToInteger();
                    var toText = Regex.Match(secondRangeMatch.Value, $"[a-z]+").Value;

                    var unitValue = Regex.Match(secondUnitGroupValue, "\\d+").Value.FastToInteger();
                    var unitText = Regex.Match(secondUnitGroupValue, $"[a-z]+").Value;

                    if (unitValue >= fromValue && unitValue <= toValue)
                    {
                        // Pattern is a newline, optional whitespace, the unit heading with this
                        // exact value, and at least one further character.
                        return $"\\n\\s*{GetUnitPattern(elementType, RegexPatternFromText(secondUnitGroupValue))}.+?";
                    }
                }
            }

            return string.Empty;
        }

        private string CheckIsNewRangeWording(string firstUnitText, string secondUnitGroupValue, LegalActElementType elementType)
        {
            var elementName = GetElementShortNamePattern(elementType);
            if (elementName.IsNullOrEmpty())
            {
                return string.Empty;
            }


            // Accepts range ends of one to five characters around the dash, e.g. "pkt 3–5
            // otrzymują brzmienie", and takes only the last such plural new-wording instruction.
            var firstRegex = new Regex($"{elementName}\\s+.{{1,5}}\\s*{RegulationPatterns.pauza}\\s*.{{1,5}}\\s+otrzymują\\s+brzmienie(?!.+?otrzymują\\s+brzmienie).+?$", regOptionsWithSingleLine);
            var match = firstRegex.Match(firstUnitText);
            if (match.Success)
            {
                // VALUE holds only the range here, because the element name is matched outside the
                // group.
                var rangeRegex = new Regex($"{elementName}\\s+(?<VALUE>.+?)\\s+otrzymują\\s+brzmienie", regOptions);
                match = rangeRegex.Match(match.Value);
                if (!match.Success)
                {
                    return string.Empty;
                }

                var rangeText = GetGroupValue(match.Groups, "VALUE");
                var rangeFirstPartRegex = new Regex($"^(?<FIRST>.+?){RegulationPatterns.pauza}(?<SECOND>.+?)$", regOptions);
                match = rangeFirstPartRegex.Match(rangeText);
                if (!match.Success)
                {
                    return string.Empty;
                }
                var firstRangeUnit = GetGroupValue(match.Groups, "FIRST");
                var secondRangeUnit = GetGroupValue(match.Groups, "SECOND");
                Regex rangeUnitRegex = null;
                // Letters use the letter-only value pattern, and every other type uses the
                // number-with-letter pattern.
                if (elementType == LegalActElementType.Letter)
                {
                    rangeUnitRegex = new Regex($"{LegalActPatterns.wartoscLiteraTylkoSpacja}", regOptions);
                }
                else
                {
                    rangeUnitRegex = new Regex($"{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}", regOptions);
                }

                var firstRangeMatch = rangeUnitRegex.Match(firstRangeUnit);
                var secondRangeMatch = rangeUnitRegex.Match(secondRangeUnit);

                if (firstRangeMatch.Success && secondRangeMatch.Success)
                {
                    if (elementType == LegalActElementType.Letter)
                    {
                        var fromText = Regex.Match(firstRangeMatch.Value, $"[a-z]+").Value;

                        var toText = Regex.Match(secondRangeMatch.Value, $"[a-z]+").Value;

                        var unitText = Regex.Match(secondUnitGroupValue, $"[a-z]+").Value;

                        // Letters compare the code point of the first letter, inclusively, e.g.
                        // "lit. b–d" with unit "c" gives b <= c <= d. All three values need at
                        // least one a–z letter, because ConvertToUtf32 throws on an empty string.
                        if (char.ConvertToUtf32(unitText, 0) >= char.ConvertToUtf32(fromText, 0) && char.ConvertToUtf32(unitText, 0) <= char.ConvertToUtf32(toText, 0))
                        {
                            return $"\\n\\s*{GetUnitPattern(elementType, RegexPatternFromText(secondUnitGroupValue))}.+?";
                        }
                    }
                    else
                    {
                        // Other types compare only the numbers, as CheckIsInRangeWording does.
                        var fromValue = Regex.Match(firstRangeMatch.Value, $"[0-9]+").Value.FastToInteger();
                        var fromText = Regex.Match(firstRangeMatch.Value, $"[a-z]+").Value;

                        var toValue = Regex.Match(secondRangeMatch.Value, "\\d+").Value.FastToInteger();
                        var toText = Regex.Match(secondRangeMatch.Value, $"[a-z]+").Value;

                        var unitValue = Regex.Match(secondUnitGroupValue, "\\d+").Value.FastToInteger();
                        var unitText = Regex.Match(secondUnitGroupValue, $"[a-z]+").Value;

                        if (unitValue >= fromValue && unitValue <= toValue)
                        {
                            return $"\\n\\s*{GetUnitPattern(elementType, RegexPatternFromText(secondUnitGroupValue))}.+?";
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Tells whether a unit's own text amends something: either any amendment phrase appears
        /// anywhere in it, or it opens with a heading such as "2) w art. 5:" that introduces a list
        /// of changes.
        /// </summary>
        private bool CheckIsChangedUnit(string value, string unitValue, LegalActElementType elementType)
        {
            var changedRegex = new Regex($"{CHANGING_CONTAINS_PATTERN}", regOptionsWithSingleLine);
            if (changedRegex.Match(value).Success)
            {
                return true;
            }
            else
            {
                // The heading must start the text and be followed by "w" and an article,
                // paragraph, subparagraph or point reference that ends in a colon or a newline.
                // unitValue is placed into the pattern as it is given.
                var changedUnitRegex = new Regex($"^{GetUnitPattern(elementType, unitValue)}\\s*w\\s+(art(\\.)?|§|par(\\.)?|ust(\\.)?|pkt)\\s+{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}\\s*(:|\\n)", regOptions);
                return changedUnitRegex.IsMatch(value);
            }
        }

        /// <summary>
        /// Returns true when the second unit is a successor of the first and the last inner heading
        /// does not account for it. E.g. first 5, second 6, inner heading art. 12: 6 follows 5 but
        /// not 12, so true. With inner art. 5, 6 follows both and differs from 5, so false, and the
        /// unit is read as quoted text. It is also true when the inner heading already has the
        /// second value.
        /// </summary>
        private bool SecondUnitValueIsAfterFirstUnit(string secondValueGroupValue, string firstUnitGroupValue, Match rMatch)
        {
            // Splits a value into its leading number and letters. "12b" gives 12 and "b", and a
            // value without digits gives -1.
            var unitValue = Regex.Match(firstUnitGroupValue, $"[0-9]+").Value.FastToInteger();
            var unitText = Regex.Match(firstUnitGroupValue, $"[a-z]+").Value;

            var secondUnitValue = Regex.Match(secondValueGroupValue, "\\d+").Value.FastToInteger();
            var secondUnitText = Regex.Match(secondValueGroupValue, $"[a-z]+").Value;

            // Rebuilt as number followed by letters, so it compares with the strings produced by
            // GetNextPosibleValuesList.
            secondValueGroupValue = $"{secondUnitValue}{secondUnitText}";

            // VALUE comes from the unit pattern inside the last-heading match.
            var textValue = GetGroupValue(rMatch.Groups, "VALUE");

            var unitValueText = Regex.Match(textValue, "\\d+").Value.FastToInteger();

            var unitTextText = Regex.Match(textValue, $"[a-z]+").Value;

            var possibleUnitsValuesList = GetNextPosibleValuesList(unitValue, unitText);
            var nextUnitsValuesList = GetNextPosibleValuesList(unitValueText, unitTextText);

            if (possibleUnitsValuesList.Contains(secondValueGroupValue))
            {
                if (!nextUnitsValuesList.Contains(secondValueGroupValue) || (secondUnitValue == unitValueText && unitTextText == secondUnitText))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists the values that may follow a unit. A positive number n gives n+1, and n followed
        /// by the next letter or by "a" when there is no letter; e.g. (12, "b") gives "13" and "12"
        /// plus the letter ListNumberingHelper returns after b. A non-positive number with letters
        /// gives only the next letter, and with neither the list is empty.
        /// </summary>
        private List<string> GetNextPosibleValuesList(int firstUnitNumber, string firstUnitText)
        {
            var tresult = new List<string>();
            if (firstUnitNumber > 0)
            {
                tresult.Add((firstUnitNumber + 1).ToString());
                if (firstUnitText.IsNotNullOrEmpty())
                {
                    var letter = ListNumberingHelper.GetNextLetterListValue(firstUnitText, false);
                    tresult.Add($"{firstUnitNumber.ToString()}{letter}");
                }
                else
                {
                    tresult.Add($"{firstUnitNumber.ToString()}a");
                }
            }
            else
                if (firstUnitText.IsNotNullOrEmpty())
            {
                var letter = ListNumberingHelper.GetNextLetterListValue(firstUnitText, false);
                tresult.Add($"{letter}");
            }


            return tresult;
        }

        /// <summary>
        /// The unit pattern used to find the last unit heading of the given type. Dash uses
        /// a leading dash, and other types leave the value empty.
        /// </summary>
        private string GetCheckPreviousLineUnitPattern(LegalActElementType elementType)
        {
            var unitValue = string.Empty;
            if (elementType == LegalActElementType.Article)
            {
                unitValue = GetUnitPattern(elementType, LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja);
            }
            else
                if (elementType == LegalActElementType.Paragraph)
            {
                unitValue = GetUnitPattern(elementType, LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja);
            }
            else
                if (elementType == LegalActElementType.SubParagraph)
            {
                unitValue = GetUnitPattern(elementType, LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja);
            }
            else
                if (elementType == LegalActElementType.Point)
            {
                unitValue = GetUnitPattern(elementType, LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja);
            }
            else
                if (elementType == LegalActElementType.Letter)
            {
                unitValue = GetUnitPattern(elementType, LegalActPatterns.wartoscLiteraTylkoSpacja);
            }
            else
                if (elementType == LegalActElementType.Dash)
            {
                unitValue = $"{RegulationPatterns.pauza}\\s*";
            }


            // Matches a heading at the start of the text, after a newline, or after an opening
            // quote (",,", a straight quote or „), provided no such heading follows later. The
            // match then runs to the end, so it captures the last heading and everything after it.
            return $"(^|\\n|,,|\"|„)\\s*{unitValue}(?!.+?(^|\\n|,,|\"|„)\\s*{unitValue}.+?).+?$";
        }

        /// <summary>
        /// Builds a heading pattern with the value in a VALUE group: "art." or "§"/"par." before
        /// the value for articles and paragraphs, a dot after it for subparagraphs, and a closing
        /// parenthesis after it for points and letters. Other types get an empty string.
        /// </summary>
        private string GetUnitPattern(LegalActElementType elementType, string valuePattern)
        {
            var result = string.Empty;
            if (elementType == LegalActElementType.Article)
            {
                result = $"art\\.\\s*(?<VALUE>{valuePattern})";
            }
            else
                if (elementType == LegalActElementType.Paragraph)
            {
                result = $"(§|par(\\.)?)\\s*(?<VALUE>{valuePattern})";
            }
            else
                if (elementType == LegalActElementType.SubParagraph)
            {
                result = $"(?<VALUE>{valuePattern})\\.";
            }
            else
                if (elementType == LegalActElementType.Point)
            {
                result = $"(?<VALUE>{valuePattern})\\)";
            }
            else
                if (elementType == LegalActElementType.Letter)
            {
                result = $"(?<VALUE>{valuePattern})\\)";
                return result;
            }

            return result;
        }

        /// <summary>
        /// Wraps the pattern in a group and passes it to the LegalActPatterns builder for the type.
        /// Dash and the higher degrees get an empty string, so a dash match found by the checks
        /// still ends as no amendment.
        /// </summary>
        private string GetUnitPaternsWithRegextBeetween(LegalActElementType elementType, string pattern)
        {
            if (elementType == LegalActElementType.Article)
            {
                return LegalActPatterns.GetArticlesPatternWithRegexBetweenUnits($"({pattern})");
            }
            else
                if (elementType == LegalActElementType.Paragraph)
            {
                return LegalActPatterns.GetParagraphsPatternWithRegexBetweenUnits($"({pattern})");
            }
            else
                if (elementType == LegalActElementType.SubParagraph)
            {
                return LegalActPatterns.GetSubParagraphsPatternWithRegexBetweenUnits($"({pattern})");
            }
            else
                if (elementType == LegalActElementType.Point)
            {
                return LegalActPatterns.GetPointsPatternWithRegexBetweenUnits($"({pattern})");
            }
            else
                if (elementType == LegalActElementType.Letter)
            {
                return LegalActPatterns.GetLettersPatternWithRegexBetweenUnits($"({pattern})");
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds "dodaje się &lt;name&gt; &lt;values&gt; w brzmieniu", where the searched value
        /// may stand anywhere in a list joined by "i" or commas, with the name optionally repeated,
        /// e.g. "dodaje się ust. 2, 3 i ust. 4 w brzmieniu". The lookahead makes the match the last
        /// amendment instruction, and types without a short name get an empty string.
        /// </summary>
        private string GetInWordingRegex(LegalActElementType elementType, string unitToSearch)
        {
            // Letters get their own branch because their values consist of letters only.
            if (elementType == LegalActElementType.Letter)
            {
                return $@"dodaje\s+się\s+lit\.\s*({LegalActPatterns.wartoscLiteraTylkoSpacja}\s*(i|,)\s*(lit\.\s*)?)*{unitToSearch}(\s*(i|,)\s*(lit\.\s*)?{LegalActPatterns.wartoscLiteraTylkoSpacja})*\s+w\s+brzmieniu" + CHANGING_NOT_CONTAINS_PATTERN;
            }

            var elementName = GetElementShortNamePattern(elementType);
            if (elementName.IsNotNullOrEmpty())
            {
                return $@"dodaje\s+się\s+{elementName}\s*({LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}\s*(i|,)\s*({elementName}\s*)?)*{unitToSearch}(\s*(i|,)\s*({elementName}\s*)?{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja})*\s+w\s+brzmieniu" + CHANGING_NOT_CONTAINS_PATTERN;
            }

            return string.Empty;
        }

        /// <summary>
        /// Same shape for higher degrees. Listed values may also be Roman numerals made of i, v, x
        /// and c, or any word, e.g. "dodaje się rozdział 2a i 2b w brzmieniu".
        /// </summary>
        private string GetInWordingHigerDegreeRegex(LegalActElementType elementType, string unitToSearch)
        {
            var elementName = GetElementNamePattern(elementType);
            if (elementName.IsNotNullOrEmpty())
            {
                return $@"dodaje\s+się\s+{elementName}\s*(([ivxc]+|{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}|\w+)\s*(i|,)\s*({elementName}\s*)?)*{unitToSearch}(\s*(i|,)\s*({elementName}\s*)?([ivxc]+|{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}|\w+))*\s+w\s+brzmieniu" + CHANGING_NOT_CONTAINS_PATTERN;
            }

            return string.Empty;
        }

        /// <summary>
        /// New-wording counterpart of GetInWordingRegex that accepts both the singular and the
        /// plural verb, e.g. "pkt 3 i 4 otrzymują brzmienie".
        /// </summary>
        private string GetWordingRegex(LegalActElementType elementType, string unitToSearch)
        {
            if (elementType == LegalActElementType.Letter)
            {
                return $@"lit\.\s*({LegalActPatterns.wartoscLiteraTylkoSpacja}\s*(i|,)\s*(lit\.\s*)?)*{unitToSearch}(\s*(i|,)\s*(lit\.\s*)?{LegalActPatterns.wartoscLiteraTylkoSpacja})*\s+otrzymuj[eą]\s+brzmienie(?!.+?otrzymuj[eą]\s+brzmienie)" + CHANGING_NOT_CONTAINS_PATTERN;
            }

            var elementName = GetElementShortNamePattern(elementType);
            if (elementName.IsNotNullOrEmpty())
            {
                return $@"{elementName}\s*({LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}\s*(i|,)\s*({elementName}\s*)?)*{unitToSearch}(\s*(i|,)\s*({elementName}\s*)?{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja})*\s+otrzymuj[eą]\s+brzmienie" + CHANGING_NOT_CONTAINS_PATTERN;
            }

            return string.Empty;
        }

        /// <summary>
        /// New-wording counterpart for higher degrees, with the same value alternatives as
        /// GetInWordingHigerDegreeRegex.
        /// </summary>
        private string GetWordingHigerDegreeRegex(LegalActElementType elementType, string unitToSearch)
        {
            var elementName = GetElementNamePattern(elementType);
            if (elementName.IsNotNullOrEmpty())
            {
                return $@"{elementName}\s*(([ivxc]+|{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}|\w+)\s*(i|,)\s*({elementName}\s*)?)*{unitToSearch}(\s*(i|,)\s*({elementName}\s*)?([ivxc]+|{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}|\w+))*\s+otrzymuj[eą]\s+brzmienie" + CHANGING_NOT_CONTAINS_PATTERN;
            }

            return string.Empty;
        }

        /// <summary>
        /// Collects heading patterns of units that can enclose the given type, so a quoted heading
        /// in the first unit marks the start of a citation. These are grouping words for articles
        /// and paragraphs, article headings for paragraphs, subparagraphs and points, paragraph
        /// headings for subparagraphs and points, "N." for points, "N)" for letters and "a)" for
        /// dashes.
        /// </summary>
        private List<string> GetCheckIsInCitationValuePattern(LegalActElementType elementType)
        {
            var result = new List<string>();
            var listValues = new List<string>();
            if (elementType == LegalActElementType.Article || elementType == LegalActElementType.Paragraph)
            {
                // Named GROUPED_UNIT so the caller can tell a grouping heading apart from the
                // other patterns.
                listValues.Add(@"(?<GROUPED_UNIT>(rozdział|oddział|dział|księga|tytuł|część))");
            }
            if (elementType == LegalActElementType.Paragraph || elementType == LegalActElementType.SubParagraph || elementType == LegalActElementType.Point)
            {
                listValues.Add($@"art\.\s*{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}");
            }
            if (elementType == LegalActElementType.SubParagraph || elementType == LegalActElementType.Point)
            {
                listValues.Add($@"(§|par(\.)?)\s*{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}");
            }
            if (elementType == LegalActElementType.Point)
            {
                listValues.Add($@"{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}\.");
            }
            if (elementType == LegalActElementType.Letter)
            {
                listValues.Add($@"{LegalActPatterns.wartoscLiczbaLiteraTylkoSpacja}\)");
            }
            if (elementType == LegalActElementType.Dash)
            {
                listValues.Add($@"{LegalActPatterns.wartoscLiteraTylkoSpacja}\)");
            }

            foreach (var pattern in listValues)
            {
                // Each heading must stand at a boundary (text start, newline or opening quote).
                // The lookahead only rejects another such heading directly after it, and the match
                // runs to the end of the text.
                var newPattern = $@"(^|\n|,,|\""|„)\s*{pattern}(?!(^|\n|,,|\""|„)\s*{pattern}.+?).+?$";
                result.Add(newPattern);
            }

            // Always added, for any element type: a word-insertion instruction that ends with
            // "dodaje się wyrazy", an optional space separator and a newline.
            var morePartsPattern = $@"po\s+wyraz(ach|ie).+?dodaje\s+się\s+wyrazy\p{{Zs}}?\n";
            result.Add(morePartsPattern + "(?!" + morePartsPattern + ".+?).+?$");

            return result;
        }

        /// <summary>
        /// Short unit name used in amendment instructions. Dash and the higher degrees get an empty
        /// string, which stops the range checks and the non-letter instruction builders.
        /// </summary>
        private string GetElementShortNamePattern(LegalActElementType elementType)
        {
            var elementName = string.Empty;
            if (elementType == LegalActElementType.Article)
            {
                elementName = $@"art\.";
            }
            else if (elementType == LegalActElementType.Paragraph)
            {
                elementName = $@"§";
            }
            else if (elementType == LegalActElementType.SubParagraph)
            {
                elementName = $@"ust\.";
            }
            else if (elementType == LegalActElementType.Point)
            {
                elementName = $@"pkt";
            }

            // Letter is checked outside the else-if chain. This does not matter, because no
            // earlier branch handles Letter.
            if (elementType == LegalActElementType.Letter)
            {
                elementName = $@"lit\.";
            }

            return elementName;
        }

        /// <summary>
        /// Full heading words of the higher degrees. All other types give an empty string, so the
        /// higher-degree instruction builders also return empty.
        /// </summary>
        private string GetElementNamePattern(LegalActElementType elementType)
        {
            switch (elementType)
            {
                case LegalActElementType.Book:
                    return $@"księga";

                case LegalActElementType.Chapter:
                    return $@"rozdział";

                case LegalActElementType.Branch:
                    return $@"oddział";

                case LegalActElementType.Part:
                    return $@"część";

                case LegalActElementType.Section:
                    return $@"dział";

                case LegalActElementType.Title:
                    return $@"tytuł";

                default:
                    break;
            }

            return string.Empty;
        }

        #endregion private
    }
}
