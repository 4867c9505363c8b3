/*
 * Turns amending footnotes found in legal text into a list of amending acts, each with its type,
 * dates, journal reference and amended units. GetAmendingActsWithUnits corrects a typo first.
 * SetAmendingActs then takes the earliest match among several footnote patterns, builds one act
 * from its named groups, and recurses on the text that follows. Each act's REGULATION group is
 * split at status phrases, and every piece goes through the recognition controller and is
 * flattened into RegulationAmendment rows. Ranges such as "2–4" become from/to pairs, and missing
 * upper levels are copied from the preceding row. Duplicate acts are dropped by comparing journal
 * references, or by comparing type and dates, and GetRegulationText rebuilds a readable "art. … §
 * … ust. … pkt … lit. …" path for each row.
 */
using Solmeren.Recognition.AmendingFootnotes.Interfaces.Models;
using Solmeren.Recognition.AmendingFootnotes.Interfaces.Services;
using Solmeren.Recognition.AmendingFootnotes.Models;
using Solmeren.Recognition.AmendingFootnotes.Patterns;
using Solmeren.Recognition.LegalBasis;
using Solmeren.Recognition.LegalBasis.Interfaces;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.LegalBasis.Services;
using Solmeren.Recognition.Shared.Services;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.AmendingFootnotes.Services
{
    /// <summary>
    /// Keeps no state between calls other than the unit controller; every public call builds its
    /// own result list, and every Regex here is constructed anew on each call.
    /// </summary>
    public class FootnotesRecognitionService : BaseRecognitionService, IFootnotesRecognitionService
    {
        /// <summary>
        /// All unit parsing goes through this controller's GetSingleUnits, which returns unit trees
        /// whose child Units are walked by SetUnitWithChildrenToAmendingRegulation.
        /// </summary>
        private IRecognitionController _recognitionController;

        public FootnotesRecognitionService(IRecognitionController recognitionController)
        {
            _recognitionController = recognitionController;
            // A null controller is replaced by a default RecognitionController built with null, so
            // the field is never null after construction.
            if (_recognitionController.IsNull())
            {
                _recognitionController = new RecognitionController(null);
            }
        }

        public List<IAmendingAct> GetAmendingActsWithUnits(string text)
        {
            // Any failure is rethrown as a plain Exception whose message is the method name, with
            // the original kept as InnerException.
            try
            {
                var amendingActs = new List<IAmendingAct>();
                // The typo is corrected before any pattern runs, so unit patterns see "ust." where
                // the text had "uat.".
                text = FixTypos(text);
                // SetAmendingActs fills the list in place, in the order the footnotes appear in
                // the text.
                SetAmendingActs(text, amendingActs);
                return amendingActs;
            }
            catch (Exception ex)
            {
                throw new Exception(nameof(GetAmendingActsWithUnits), ex);
            }
        }

        /// <summary>
        /// Writes levels in the fixed order article, paragraph, subparagraph, point, letter; each
        /// present level adds its label, value, prim and a trailing space, and the final Trim drops
        /// the last space. Example: Article "5", ArticlePrim "a", SubParagraph "2", Point "3" gives
        /// "art. 5a ust. 2 pkt 3". Absent levels leave no gap, a prim is written only when its
        /// value is present, Dash_Value is never written, and a regulation with no values yields an
        /// empty string.
        /// </summary>
        public string GetRegulationText(IRegulationAmendment regulation)
        {
            var result = string.Empty;

            if (regulation.Article_Value.IsNotNullOrEmpty())
            {
                result = $"art. {regulation.Article_Value}";
                if (regulation.Article_ValuePrim.IsNotNullOrEmpty())
                {
                    // The prim follows the value with no separator, so prim "a" on article "5"
                    // reads "5a".
                    result = $"{result}{regulation.Article_ValuePrim}";
                }

                result = $"{result} ";
            }

            if (regulation.Paragraph_Value.IsNotNullOrEmpty())
            {
                result = $"{result}§ {regulation.Paragraph_Value}";
                if (regulation.Paragraph_ValuePrim.IsNotNullOrEmpty())
                {
                    result = $"{result}{regulation.Paragraph_ValuePrim}";
                }

                result = $"{result} ";
            }

            if (regulation.SubParagraph_Value.IsNotNullOrEmpty())
            {
                result = $"{result}ust. {regulation.SubParagraph_Value}";
                if (regulation.SubParagraph_ValuePrim.IsNotNullOrEmpty())
                {
                    result = $"{result}{regulation.SubParagraph_ValuePrim}";
                }

                result = $"{result} ";
            }

            if (regulation.Point_Value.IsNotNullOrEmpty())
            {
                result = $"{result}pkt {regulation.Point_Value}";
                if (regulation.Point_ValuePrim.IsNotNullOrEmpty())
                {
                    result = $"{result}{regulation.Point_ValuePrim}";
                }

                result = $"{result} ";
            }

            if (regulation.Letter_Value.IsNotNullOrEmpty())
            {
                // Letters carry no prim, so only the value and the trailing space are written.
                result = $"{result}lit. {regulation.Letter_Value} ";
            }

            return result.Trim();
        }

        /// <summary>
        /// The whitespace character before "uat." is part of the match, so it is replaced by a
        /// plain space; a line break before "uat." therefore becomes a space.
        /// </summary>
        private string FixTypos(string text)
        {
            var fixRegex = new Regex(@"\suat\.");
            text = fixRegex.Replace(text, " ust.");

            return text;
        }

        /// <summary>
        /// Builds one act from the earliest footnote match, adds it unless an equal act is already
        /// listed, then recurses on the text after the match. Recursion ends when no pattern
        /// matches or when the match reaches the end of the text, so each footnote costs one call
        /// level and one substring copy.
        /// </summary>
        private void SetAmendingActs(string text, List<IAmendingAct> amendingActs)
        {
            var regulationMatch = GetAmendingFootnoteMatch(text);

            if (regulationMatch.Success)
            {
                var act = new AmendingAct
                {
                    Type = GetActTypeByString(GetGroupValue(regulationMatch.Groups, "ACT_TYPE"))
                };

                // The document date is parsed once and handed to GetJournalInfo, which takes its
                // year when the journal string yields none.
                DateTime? date = GetDateByString(GetGroupValue(regulationMatch.Groups, "DATE"));
                act.DocumentDate = date;
                act.Journal = GetJournalInfo(GetGroupValue(regulationMatch.Groups, "JOURNAL_ADDRESS"), date);
                // ValidFrom comes from DATE_2 and is one of the fields AddAmendingActIfNotExist
                // compares when looking for duplicates.
                act.ValidFrom = GetDateByString(GetGroupValue(regulationMatch.Groups, "DATE_2"));
                act.Regulations = GetAmendingActRegulations(regulationMatch);

                // The optional groups are read only when GetGroup returns a group, so patterns
                // without them leave Number, Title and LegislativeBody unset; values are trimmed.
                var documentNumberGroup = GetGroup(regulationMatch.Groups, "DOCUMENT_NUMBER");
                if (documentNumberGroup.IsNotNull())
                {
                    act.Number = documentNumberGroup.Value.Trim();
                }

                var titleGroup = GetGroup(regulationMatch.Groups, "TITLE");
                if (titleGroup.IsNotNull())
                {
                    act.Title = titleGroup.Value.Trim();
                }

                var legislativeBodyGroup = GetGroup(regulationMatch.Groups, "LEGISLATIVE_BODY");
                if (legislativeBodyGroup.IsNotNull())
                {
                    act.LegislativeBody = legislativeBodyGroup.Value.Trim();
                }

                // A footnote with no units of its own takes the previous act's Regulations list
                // object itself, not a copy. When some units lack an article and the previous act
                // has regulations, their upper levels come from the previous act's last
                // regulation. For example, a unit with only point "4" after "art. 12 ust. 3" gets
                // Article "12" and SubParagraph "3".
                if (!act.Regulations.Any() && amendingActs.Any())
                {
                    act.Regulations = amendingActs.Last().Regulations;
                }
                else if (act.Regulations.Any(x => x.Article_Value.IsNull()) && amendingActs.Any() && amendingActs.Last().Regulations.Any())
                {
                    var lastRegulation = amendingActs.Last().Regulations.Last();
                    CopyFromPreviousRegulation(lastRegulation, act.Regulations);
                }

                // The raw matched footnote text is kept on the act.
                act.FullMatchValue = regulationMatch.Value;
                AddAmendingActIfNotExist(amendingActs, act);

                // Recurses only when text remains after the match. Example: for text of length 200
                // and a match at index 10 with length 60, the next call scans the 130 characters
                // from index 70.
                if ((regulationMatch.Index + regulationMatch.Length) != text.Length)
                {
                    string chunk = text.Substring(regulationMatch.Index + regulationMatch.Length);
                    SetAmendingActs(chunk, amendingActs);
                }
            }
        }

        /// <summary>
        /// Runs six footnote patterns over the same text and keeps the match that starts earliest.
        /// If none succeeds, the failed first match is returned, and its Success is false, which
        /// stops SetAmendingActs.
        /// </summary>
        private Match GetAmendingFootnoteMatch(string text)
        {
            var zpRegex = new Regex(AmendingFootnotesPatterns.AmendingFootnoteZTPPattern, regOptionsWithSingleLine);
            var zpMatch = zpRegex.Match(text);

            var regex = new Regex(AmendingFootnotesPatterns.AmendingFootnotePattern, regOptionsWithSingleLine);
            var match = regex.Match(text);
            if (match.Success)
            {
                // The strict ">" means that when two patterns match at the same index, the pattern
                // checked first keeps the win.
                if (!zpMatch.Success || zpMatch.Index > match.Index)
                {
                    zpMatch = match;
                }
            }

            var regexWR = new Regex(AmendingFootnotesPatterns.AmendingFootnoteWithoutRegulationPattern, regOptionsWithSingleLine);
            var matchWR = regexWR.Match(text);
            if (matchWR.Success)
            {
                if (!zpMatch.Success || zpMatch.Index > matchWR.Index)
                {
                    zpMatch = matchWR;
                }
            }

            var regexNBF = new Regex(AmendingFootnotesPatterns.NoBindingForceAmendingFootnotePattern, regOptionsWithSingleLine);
            var matchNBF = regexNBF.Match(text);
            if (matchNBF.Success)
            {
                if (!zpMatch.Success || zpMatch.Index > matchNBF.Index)
                {
                    zpMatch = matchNBF;
                }
            }

            var regexJDG = new Regex(AmendingFootnotesPatterns.JudgmentAmendingFootnotePattern, regOptionsWithSingleLine);
            var matchJDG = regexJDG.Match(text);
            if (matchJDG.Success)
            {
                if (!zpMatch.Success || zpMatch.Index > matchJDG.Index)
                {
                    zpMatch = matchJDG;
                }
            }

            var regexJDG2 = new Regex(AmendingFootnotesPatterns.JudgmentAmendingFootnote2Pattern, regOptionsWithSingleLine);
            var matchJDG2 = regexJDG2.Match(text);
            if (matchJDG2.Success)
            {
                if (!zpMatch.Success || zpMatch.Index > matchJDG2.Index)
                {
                    zpMatch = matchJDG2;
                }
            }

            return zpMatch;
        }

        /// <summary>
        /// Only regulations without an article are changed. Their article fields are always taken
        /// from previousRegulation, even when those are null. Paragraph, subparagraph and point are
        /// copied only when the regulation lacks that level and previousRegulation has it. Letter,
        /// Dash, AdditionalInfo and AmendmentStatus are never copied.
        /// </summary>
        private void CopyFromPreviousRegulation(IRegulationAmendment previousRegulation, List<IRegulationAmendment> regulations)
        {
            foreach (var regulation in regulations)
            {
                if (!regulation.Article_Value.IsNotNull())
                {
                    regulation.Article_Value = previousRegulation.Article_Value;
                    regulation.Article_TextValue = previousRegulation.Article_TextValue;
                    regulation.Article_NumberValue = previousRegulation.Article_NumberValue;
                    regulation.Article_ValuePrim = previousRegulation.Article_ValuePrim;
                    regulation.Article_TextValuePrim = previousRegulation.Article_TextValuePrim;
                    regulation.Article_NumberValuePrim = previousRegulation.Article_NumberValuePrim;

                    // Nesting ends the copying at the first level the regulation already has: a
                    // unit with its own paragraph gets no subparagraph or point from the previous
                    // one.
                    if (!regulation.Paragraph_Value.IsNotNull())
                    {
                        if (previousRegulation.Paragraph_Value.IsNotNull())
                        {
                            regulation.Paragraph_Value = previousRegulation.Paragraph_Value;
                            regulation.Paragraph_TextValue = previousRegulation.Paragraph_TextValue;
                            regulation.Paragraph_NumberValue = previousRegulation.Paragraph_NumberValue;
                            regulation.Paragraph_ValuePrim = previousRegulation.Paragraph_ValuePrim;
                            regulation.Paragraph_TextValuePrim = previousRegulation.Paragraph_TextValuePrim;
                            regulation.Paragraph_NumberValuePrim = previousRegulation.Paragraph_NumberValuePrim;
                        }

                        if (!regulation.SubParagraph_Value.IsNotNull())
                        {
                            if (previousRegulation.SubParagraph_Value.IsNotNull())
                            {
                                regulation.SubParagraph_Value = previousRegulation.SubParagraph_Value;
                                regulation.SubParagraph_TextValue = previousRegulation.SubParagraph_TextValue;
                                regulation.SubParagraph_NumberValue = previousRegulation.SubParagraph_NumberValue;
                                regulation.SubParagraph_ValuePrim = previousRegulation.SubParagraph_ValuePrim;
                                regulation.SubParagraph_TextValuePrim = previousRegulation.SubParagraph_TextValuePrim;
                                regulation.SubParagraph_NumberValuePrim = previousRegulation.SubParagraph_NumberValuePrim;
                            }

                            if (!regulation.Point_Value.IsNotNull())
                            {
                                if (previousRegulation.Point_Value.IsNotNull())
                                {
                                    regulation.Point_Value = previousRegulation.Point_Value;
                                    regulation.Point_TextValue = previousRegulation.Point_TextValue;
                                    regulation.Point_NumberValue = previousRegulation.Point_NumberValue;
                                    regulation.Point_ValuePrim = previousRegulation.Point_ValuePrim;
                                    regulation.Point_TextValuePrim = previousRegulation.Point_TextValuePrim;
                                    regulation.Point_NumberValuePrim = previousRegulation.Point_NumberValuePrim;
                                }

                                // Reached only when the regulation had no point of its own;
                                // regulations that stop higher up in the cascade keep their
                                // existing RegulationText.
                                regulation.RegulationText = GetRegulationText(regulation);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks for an existing act in two passes and keeps the first act it finds, without
        /// merging anything into it. Pass one matches journal Number, Position, Year and ValidFrom
        /// and ignores the journal Type; two null ValidFrom values count as equal. Pass two runs
        /// only without a pass-one hit and matches a listed act that has no journal by Type,
        /// ValidFrom and DocumentDate, even when the new act has a journal.
        /// </summary>
        private void AddAmendingActIfNotExist(List<IAmendingAct> amendingActs, IAmendingAct amendingAct)
        {
            var existedAct = amendingActs.Where(x => x.Journal.IsNotNull()
                                                    && amendingAct.Journal.IsNotNull()
                                                    && x.Journal.Number == amendingAct.Journal.Number
                                                    && x.Journal.Position == amendingAct.Journal.Position
                                                    && x.Journal.Year == amendingAct.Journal.Year
                                                    && x.ValidFrom == amendingAct.ValidFrom).FirstOrDefault();

            if (existedAct.IsNull())
            {
                existedAct = amendingActs.Where(x => x.Journal.IsNull()
                                                        && x.Type == amendingAct.Type
                                                        && x.ValidFrom == amendingAct.ValidFrom
                                                        && x.DocumentDate == amendingAct.DocumentDate).FirstOrDefault();
            }

            if (existedAct.IsNull())
            {
                amendingActs.Add(amendingAct);
            }
        }

        /// <summary>
        /// Returns null for a null or empty journal string, so such acts take part only in the
        /// second duplicate pass.
        /// </summary>
        private AmendingActJournalReference GetJournalInfo(string journalString, DateTime? actDate)
        {
            if (journalString.IsNotNullOrEmpty())
            {
                int year = 0;
                int? number = null;
                int position = 0;
                bool isConsolidationText = false;
                var type = JournalType.DzU;
                // The journal type is chosen from the string before parentheses are stripped, with
                // case-sensitive checks; anything without "M.P" or "MP" stays DzU.
                if (journalString.Contains("M.P") || journalString.Contains("MP"))
                {
                    type = JournalType.MP;
                }
                // Parentheses are removed first, so "(Dz. U. poz. 5)" reaches the utility as "Dz.
                // U. poz. 5".
                journalString = journalString.Replace("(", "").Replace(")", "");
                CommonShared.Utils.GetJournalInformation(journalString, out year, out number, out position, out isConsolidationText);

                // When the utility leaves year at 0, the year of actDate is used, provided the
                // date is set and later than DateTime.MinValue.
                if (year == 0 && actDate.IsNotNull() && actDate > DateTime.MinValue)
                {
                    year = actDate.Value.Year;
                }

                // A missing journal number is stored as 0.
                return new AmendingActJournalReference
                {
                    DocumentDate = actDate,
                    IsConsolidationText = isConsolidationText,
                    Number = number.HasValue ? number.Value : 0,
                    Position = position,
                    Type = type,
                    Year = year,
                };
            }

            return null;
        }

        /// <summary>
        /// Splits the REGULATION group at each status phrase. The units before a phrase get that
        /// phrase's status, and the text after it, with commas and their following whitespace
        /// removed, is searched again. Text left after the last phrase, or the whole group if no
        /// phrase matched, gets the footnote-wide STATUS. A missing or empty REGULATION group
        /// returns an empty list, and SetAmendingActs then lets the act inherit the previous act's
        /// units.
        /// </summary>
        private List<IRegulationAmendment> GetAmendingActRegulations(Match regulationMatch)
        {
            var regulations = new List<IRegulationAmendment>();

            var regulationGroup = GetGroup(regulationMatch.Groups, "REGULATION");
            var statusGroup = GetGroup(regulationMatch.Groups, "STATUS");

            if (regulationGroup.IsNotNull() && regulationGroup.Value.IsNotNullOrEmpty())
            {
                var regulationText = regulationGroup.Value;
                var unitStatusRegex = new Regex(AmendingFootnotesPatterns.AmendingFootnoteStatusPattern, regOptions);
                var unitStatusMatch = unitStatusRegex.Match(regulationText);

                while (unitStatusMatch.Success)
                {
                    // Only the text before this phrase belongs to it; earlier phrases have already
                    // been cut off the front.
                    var unitsText = regulationText.Substring(0, unitStatusMatch.Index);
                    var status = GetLegalActUnitStatus(unitStatusMatch.Value);

                    // For a NewDesignation phrase, the phrase itself is added back to the units text.
                    // This lets GetCorrectListOfUnits find the "oznaczony jako" wording and keep
                    // it as AdditionalInfo.
                    if(status == LegalActUnitStatus.NewDesignation)
                    {
                        unitsText = new StringBuilder(unitsText).Append(unitStatusMatch.Value).ToString();
                    }

                    var mappedUnitsList = GetCorrectListOfUnits(unitsText);
                    foreach (var item in mappedUnitsList)
                    {
                        item.AmendmentStatus = status;
                    }

                    regulations.AddRange(mappedUnitsList);
                    // The remaining text becomes the new input for the next search, so match
                    // indexes always refer to the shortened string.
                    regulationText = GetCorrectText(regulationText.Substring(unitStatusMatch.Index + unitStatusMatch.Length));
                    unitStatusMatch = unitStatusRegex.Match(regulationText);
                }

                // Leftover text exists when it follows the last phrase; the whole group is used
                // when no phrase matched at all.
                if (!regulations.Any() || regulationText.IsNotNullOrEmpty())
                {
                    var defaultStatus = GetLegalActUnitStatus(statusGroup.Value);
                    var mainRegulationText = regulationText;
                    if(defaultStatus == LegalActUnitStatus.NewDesignation)
                    {
                        // As in the loop, a NewDesignation STATUS phrase is appended, so its
                        // "oznaczony jako" wording reaches AdditionalInfo.
                        mainRegulationText = new StringBuilder(mainRegulationText).Append(statusGroup.Value).ToString();
                    }
                    var mappedUnitsList = GetCorrectListOfUnits(mainRegulationText);
                    foreach (var item in mappedUnitsList)
                    {
                        item.AmendmentStatus = defaultStatus;
                    }

                    if (regulations.Any())
                    {
                        var lastRegulationFromPrev = regulations.Last();
                        // Leftover units take missing upper levels from the last unit parsed by
                        // the phrase loop, for example an article named before the first phrase.
                        CopyFromPreviousRegulation(lastRegulationFromPrev, mappedUnitsList);
                    }

                    regulations.AddRange(mappedUnitsList);
                }

                // AdditionalInfo overrides the status found from the phrases. A bare "oznaczenie"
                // becomes ChangeDesignation unless the unit was repealed. The
                // introductory-sentence wordings, with or without the Polish "ę", become
                // ChangeIntroduction. Any "oznaczon... jako" wording becomes NewDesignation.
                foreach (var regulation in regulations)
                {
                    if (regulation.AdditionalInfo == "oznaczenie" && regulation.AmendmentStatus != LegalActUnitStatus.Annuled)
                    {
                        regulation.AmendmentStatus = LegalActUnitStatus.ChangeDesignation;
                    }
                    else if (regulation.AdditionalInfo == "zdanie wstępne"
                                || regulation.AdditionalInfo == "zdanie wstepne"
                                || regulation.AdditionalInfo == "wprowadzenie do wyliczenia")
                    {
                        regulation.AmendmentStatus = LegalActUnitStatus.ChangeIntroduction;
                    }
                    else if (regulation.AdditionalInfo != null && (regulation.AdditionalInfo.Contains("oznaczony jako")
                                || regulation.AdditionalInfo.Contains("oznaczono jako")
                                || regulation.AdditionalInfo.Contains("oznaczona jako")))
                    {
                        regulation.AmendmentStatus = LegalActUnitStatus.NewDesignation;
                    }

                    // RegulationText is set only after the status is final, for every regulation
                    // in the list.
                    regulation.RegulationText = GetRegulationText(regulation);
                }


            }


            return regulations;
        }

        /// <summary>
        /// Removes every comma together with the whitespace that follows it anywhere in the text,
        /// not only at its start; ", art. 7" becomes "art. 7".
        /// </summary>
        private string GetCorrectText(string text)
        {
            var regexSpace = new Regex(@"\,\s+");
            text = regexSpace.Replace(text, "");

            return text;
        }

        /// <summary>
        /// Parses a units string into regulations and separates out a wording matched by
        /// ArtAdditionalTextPattern. Without such a wording, the whole string is parsed directly.
        /// With one, the text before and the text after are parsed separately, the trimmed wording
        /// becomes AdditionalInfo, and the units after it take missing upper levels from the last
        /// unit before it.
        /// </summary>
        private List<IRegulationAmendment> GetCorrectListOfUnits(string regulationText)
        {
            var regulationMatch = new Regex(AmendingFootnotesPatterns.ArtAdditionalTextPattern, regOptions).Match(regulationText);

            if (regulationMatch.Success)
            {
                var unitsStringBefore = regulationText.Substring(0, regulationMatch.Index);
                var unitsStringAfter = regulationText.Substring(regulationMatch.Index + regulationMatch.Length);
                // A wording that ends in "dotychczasowego" or "dotychczasowej" discards the text
                // after it, so the wording is attached to the unit before it.
                if (Regex.IsMatch(regulationMatch.Value, @"dotychczasow(ego|ej)\s*$"))
                {
                    unitsStringAfter = string.Empty;
                }

                var unitsBefore = _recognitionController.GetSingleUnits(unitsStringBefore);
                var mappedUnits = MapUnitsToAmendingRegulations(unitsBefore);
                if (unitsStringAfter.Trim().IsNullOrEmpty())
                {
                    // With nothing after the wording, the wording describes the last unit before
                    // it.
                    mappedUnits.Last().AdditionalInfo = regulationMatch.Value.Trim();
                }
                else
                {
                    var unitsAfter = _recognitionController.GetSingleUnits(unitsStringAfter);
                    var mappedUnitsAfter = MapUnitsToAmendingRegulations(unitsAfter);
                    // Otherwise the wording describes the first unit after it.
                    mappedUnitsAfter.First().AdditionalInfo = regulationMatch.Value.Trim();

                    if (mappedUnits.Any())
                    {
                        var lastFromPrevMapped = mappedUnits.Last();
                        CopyFromPreviousRegulation(lastFromPrevMapped, mappedUnitsAfter);
                    }

                    // When merging is refused, the units before the wording are dropped and only
                    // those after it are returned.
                    if (CheckCanMergeUnits(mappedUnits, mappedUnitsAfter))
                    {
                        mappedUnits.AddRange(mappedUnitsAfter);
                    }
                    else
                    {
                        mappedUnits = mappedUnitsAfter;
                    }

                }

                return mappedUnits;
            }

            var units = _recognitionController.GetSingleUnits(regulationText);
            return MapUnitsToAmendingRegulations(units);
        }

        /// <summary>
        /// Returns false when there is no unit before the wording, and true when nothing follows
        /// it. Otherwise it refuses when the first unit after the wording has a level, from article
        /// to letter, that the last unit before it lacks. Example: last "ust. 2" and first "art. 5
        /// ust. 1" give false, because only the latter has an article. A null value counts as
        /// absent, but an empty string counts as present.
        /// </summary>
        private bool CheckCanMergeUnits(List<IRegulationAmendment> mappedUnits, List<IRegulationAmendment> unitsAfter)
        {
            var lastFromPrevMapped = mappedUnits.LastOrDefault();
            if (lastFromPrevMapped.IsNull())
            {
                return false;
            }

            if (!unitsAfter.Any())
            {
                return true;
            }


            var firstFromAfterMapped = unitsAfter.First();
            if (lastFromPrevMapped.Article_Value.IsNull() && firstFromAfterMapped.Article_Value.IsNotNullOrEmpty())
            {
                return false;
            }
            if (lastFromPrevMapped.Paragraph_Value.IsNull() && firstFromAfterMapped.Paragraph_Value.IsNotNullOrEmpty())
            {
                return false;
            }
            if (lastFromPrevMapped.SubParagraph_Value.IsNull() && firstFromAfterMapped.SubParagraph_Value.IsNotNullOrEmpty())
            {
                return false;
            }
            if (lastFromPrevMapped.Point_Value.IsNull() && firstFromAfterMapped.Point_Value.IsNotNullOrEmpty())
            {
                return false;
            }
            if (lastFromPrevMapped.Letter_Value.IsNull() && firstFromAfterMapped.Letter_Value.IsNotNullOrEmpty())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Expands a range in one level's value into from/to regulations. It tries article,
        /// paragraph, subparagraph, point and letter in that order and stops at the first level
        /// that yields a range, adding the level above to the prefix at each step. Example: article
        /// "5" with subparagraph "2–4" tries "5" with prefix "art. " and finds nothing, skips the
        /// absent paragraph, then parses "art. 5 ust. 2" and "art. 5 ust. 4". With no range
        /// anywhere, the unit itself is returned as a one-element list.
        /// </summary>
        private List<IRegulationAmendment> GetUnitsOfMultiplyValue(IRegulationAmendment unit)
        {
            var unitValue = unit.Article_Value;
            var unitValuePrim = GetPrimText(unit.Article_ValuePrim);
            var unitsPrefix = "art. ";
            var result = GetMultiplyRegulationAmendments(unitValue, unitsPrefix);

            if (!result.Any() && unit.Paragraph_Value.IsNotNullOrEmpty())
            {
                unitsPrefix = "§ ";
                if (unit.Article_Value.IsNotNullOrEmpty())
                {
                    // Article and prim are written back into unit syntax, so a paragraph range
                    // inside article 5 with prim "a" uses the prefix "art. 5[a] § ".
                    unitsPrefix = new StringBuilder("art. ").Append(unit.Article_Value).Append(GetPrimText(unit.Article_ValuePrim)).Append(" § ").ToString();
                }

                unitValue = unit.Paragraph_Value;
                unitValuePrim = GetPrimText(unit.Paragraph_ValuePrim);
                result = GetMultiplyRegulationAmendments(unitValue, unitsPrefix);
            }

            if (!result.Any() && unit.SubParagraph_Value.IsNotNullOrEmpty())
            {
                unitsPrefix = unitValue.IsNotNullOrEmpty()
                    ? new StringBuilder(unitsPrefix).Append(unitValue).Append(unitValuePrim).Append(" ust. ").ToString()
                    : "ust. ";
                unitValue = unit.SubParagraph_Value;
                unitValuePrim = GetPrimText(unit.SubParagraph_ValuePrim);
                result = GetMultiplyRegulationAmendments(unitValue, unitsPrefix);
            }
            if (!result.Any() && unit.Point_Value.IsNotNullOrEmpty())
            {
                unitsPrefix = new StringBuilder(unitsPrefix).Append(unitValue).Append(unitValuePrim).Append(" pkt ").ToString();
                unitValue = unit.Point_Value;
                unitValuePrim = GetPrimText(unit.Point_ValuePrim);
                result = GetMultiplyRegulationAmendments(unitValue, unitsPrefix);
            }
            if (!result.Any() && unit.Letter_Value.IsNotNullOrEmpty())
            {
                unitsPrefix = new StringBuilder(unitsPrefix).Append(unitValue).Append(unitValuePrim).Append(" lit. ").ToString();
                unitValue = unit.Letter_Value;
                result = GetMultiplyRegulationAmendments(unitValue, unitsPrefix);
            }

            if (!result.Any())
            {
                result.Add(unit);
            }

            return result;
        }

        /// <summary>
        /// Writes a prim part in the brackets that the unit parser reads it from.
        /// </summary>
        private static string GetPrimText(string prim)
        {
            // Example: prim "a" gives "[a]"; a null or empty prim gives an empty string, so the
            // prefix has no brackets.
            return prim.IsNotNullOrEmpty() ? new StringBuilder("[").Append(prim).Append("]").ToString() : string.Empty;
        }

        /// <summary>
        /// Splits the value at its first hyphen or en dash, prefixes each side and parses it, and
        /// keeps only the first unit returned for each side. A value without a dash gives an empty
        /// list, which tells GetUnitsOfMultiplyValue to try the next level. Both endpoints go
        /// through MapUnitsToAmendingRegulations again; that recursion stops once the endpoint
        /// strings contain no dash.
        /// </summary>
        private List<IRegulationAmendment> GetMultiplyRegulationAmendments(string unitValue, string prefix)
        {
            var options = RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace;
            var pattern = @"(?<FIRST_NR>.*?)(–|-)(?<LAST_NR>.*)";
            var amendingRegulations = new List<IRegulationAmendment>();

            if (unitValue.IsNotNullOrEmpty())
            {
                var firstNumber = "";
                var lastNumber = "";

                var regex = new Regex(pattern, options);
                var match = regex.Match(unitValue);

                if (match.Success)
                {
                    firstNumber = GetGroupValue(match.Groups, "FIRST_NR");
                    lastNumber = GetGroupValue(match.Groups, "LAST_NR");

                    var unitsList = new List<ILegalBasisActUnit>();

                    var firstUnit = _recognitionController.GetSingleUnits($"{prefix}{firstNumber}").FirstOrDefault();
                    if (firstUnit.IsNotNull())
                    {
                        unitsList.Add(firstUnit);
                    }

                    var secondUnit = _recognitionController.GetSingleUnits($"{prefix}{lastNumber}").FirstOrDefault();
                    if (secondUnit.IsNotNull())
                    {
                        unitsList.Add(secondUnit);
                    }

                    amendingRegulations = MapUnitsToAmendingRegulations(unitsList);

                    // When only one endpoint parses, that single regulation is flagged as both the
                    // start and the end of the range.
                    if (amendingRegulations.Any())
                    {
                        amendingRegulations.First().IsRangeFromRegulation = true;
                        amendingRegulations.Last().IsRangeToRegulation = true;
                    }
                }
            }

            return amendingRegulations;
        }

        /// <summary>
        /// Each input unit tree becomes one RegulationAmendment, which range expansion can turn
        /// into one or more rows, so the output can be longer than the input.
        /// </summary>
        List<IRegulationAmendment> MapUnitsToAmendingRegulations(List<ILegalBasisActUnit> units)
        {
            var result = new List<IRegulationAmendment>();

            foreach (var unit in units)
            {
                var amendingRegulation = new RegulationAmendment();
                SetUnitWithChildrenToAmendingRegulation(unit, amendingRegulation);
                var mappedUnits = GetUnitsOfMultiplyValue(amendingRegulation);
                result.AddRange(mappedUnits);
            }

            return result;
        }

        /// <summary>
        /// Walks depth first: the parent sets its level, then children fill lower levels of the
        /// same object. Example: a tree art. 5 → ust. 2 → pkt 3 gives one regulation with Article
        /// "5", SubParagraph "2" and Point "3". A later child of the same type overwrites an
        /// earlier one.
        /// </summary>
        private static void SetUnitWithChildrenToAmendingRegulation(ILegalBasisActUnit unit, IRegulationAmendment regulation)
        {
            SetRegulationByUnitType(unit, regulation);

            foreach (var childUnit in unit.Units)
            {
                SetUnitWithChildrenToAmendingRegulation(childUnit, regulation);
            }
        }

        /// <summary>
        /// Article through point copy value, text, number and prim fields; letter copies only its
        /// value; dash copies value and number; any other type leaves the regulation unchanged.
        /// </summary>
        private static void SetRegulationByUnitType(ILegalBasisActUnit unit, IRegulationAmendment regulation)
        {
            switch (unit.Type)
            {
                case LegalActUnitType.Article:
                    regulation.Article_Value = unit.Value;
                    regulation.Article_TextValue = unit.Value_Text;
                    regulation.Article_NumberValue = unit.Value_Number;
                    regulation.Article_ValuePrim = unit.ValuePrim;
                    regulation.Article_TextValuePrim = unit.ValuePrim_Text;
                    regulation.Article_NumberValuePrim = unit.ValuePrim_Number;
                    break;
                case LegalActUnitType.Paragraph:
                    regulation.Paragraph_Value = unit.Value;
                    regulation.Paragraph_TextValue = unit.Value_Text;
                    regulation.Paragraph_NumberValue = unit.Value_Number;
                    regulation.Paragraph_ValuePrim = unit.ValuePrim;
                    regulation.Paragraph_TextValuePrim = unit.ValuePrim_Text;
                    regulation.Paragraph_NumberValuePrim = unit.ValuePrim_Number;
                    break;
                case LegalActUnitType.SubParagraph:
                    regulation.SubParagraph_Value = unit.Value;
                    regulation.SubParagraph_TextValue = unit.Value_Text;
                    regulation.SubParagraph_NumberValue = unit.Value_Number;
                    regulation.SubParagraph_ValuePrim = unit.ValuePrim;
                    regulation.SubParagraph_TextValuePrim = unit.ValuePrim_Text;
                    regulation.SubParagraph_NumberValuePrim = unit.ValuePrim_Number;
                    break;
                case LegalActUnitType.Point:
                    regulation.Point_Value = unit.Value;
                    regulation.Point_TextValue = unit.Value_Text;
                    regulation.Point_NumberValue = unit.Value_Number;
                    regulation.Point_ValuePrim = unit.ValuePrim;
                    regulation.Point_TextValuePrim = unit.ValuePrim_Text;
                    regulation.Point_NumberValuePrim = unit.ValuePrim_Number;
                    break;
                case LegalActUnitType.Letter:
                    regulation.Letter_Value = unit.Value;
                    break;
                case LegalActUnitType.Dash:
                    regulation.Dash_Value = unit.Value;
                    regulation.Dash_NumberValue = unit.Value_Number;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Order matters because the first pattern that matches wins. For example, a phrase that
        /// contains both "zmieniony" and "w brzmieniu" returns ChangeContent. Text that matches
        /// none of the patterns returns Empty.
        /// </summary>
        private LegalActUnitStatus GetLegalActUnitStatus(string v)
        {
            // Each check is an unanchored search, so the word can sit anywhere in the phrase.
            if (Regex.IsMatch(v, @"dodan[yae]", regOptions))
            {
                return LegalActUnitStatus.NewElement;
            }

            if (Regex.IsMatch(v, @"(skreślon|uchylon)[yae]", regOptions))
            {
                return LegalActUnitStatus.Annuled;
            }

            if (Regex.IsMatch(v, @"pomini[ęe]t[yae]", regOptions))
            {
                return LegalActUnitStatus.Ommited;
            }

            if (Regex.IsMatch(v, @"(sprostowan|zmienion)[yae]", regOptions))
            {
                return LegalActUnitStatus.ChangeContent;
            }

            if (Regex.IsMatch(v, @"w\s+brzmieniu", regOptions))
            {
                return LegalActUnitStatus.NewWording;
            }

            // Covers "utracił moc", "utraciła moc", "traci moc", and "utrata mocy" followed later
            // by "nastąpi".
            if (Regex.IsMatch(v, @"((utracił[ya]?|traci)\s+moc|utrata\s+mocy.+?nastąpi)", regOptions))
            {
                return LegalActUnitStatus.NoBindingForce;
            }

            if (Regex.IsMatch(v, @"(otrzymał[a]?\s+oznaczenie|oznaczon[yao]\s+jako)", regOptions))
            {
                return LegalActUnitStatus.NewDesignation;
            }

            return LegalActUnitStatus.Empty;
        }

        /// <summary>
        /// Names of codes and similar acts, such as "kodeks", "kpa", "prawa", "karty" and "ksh",
        /// are treated as statutes (ustawa) before the attribute lookup. The checks are
        /// case-sensitive substring tests.
        /// </summary>
        private LegalActType GetActTypeByString(string v)
        {
            if (v.Contains("kodeks"))
            {
                return LegalActType.ustawa;
            }

            if (v.Contains("kpa"))
            {
                return LegalActType.ustawa;
            }

            if (v.Contains("prawa"))
            {
                return LegalActType.ustawa;
            }

            if (v.Contains("karty"))
            {
                return LegalActType.ustawa;
            }

            if (v.Contains("ksh"))
            {
                return LegalActType.ustawa;
            }

            // Because these are plain substring tests, any type string containing "prawa" anywhere
            // resolves to ustawa before the attribute lookup runs.
            return v.GetLegalActTypeByAttributeValue();
        }
    }
}
