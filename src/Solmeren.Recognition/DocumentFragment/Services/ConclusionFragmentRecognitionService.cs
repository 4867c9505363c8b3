/*
 * Classifies the outcome stated in a court ruling's conclusion text and finds which legal acts it
 * concerns. RecognizeJudgmentConclusion splits the text into one slice per conclusion-pattern
 * match and builds a model for each slice. RecognizeAnnulLegalActConclusion builds a single model
 * from the first match and the whole text. Both paths first call SetConclusionType, which reads
 * the match's named groups and, for repeal or annul outcomes, uses ChackIsAnnulInPart to choose
 * between whole and partial scope. Legal act titles come from the injected title service, with
 * regex fallbacks that record only the act type.
 */
using Solmeren.Recognition.DocumentFragment.Interfaces;
using System.Collections.Generic;
using CommonShared.Extensions;

using Solmeren.Recognition.DocumentFragment.Patterns;
using Solmeren.Recognition.Shared.Services;
using System;
using System.Text.RegularExpressions;
using Solmeren.Recognition.Shared.Patterns;
using CommonShared.Enumerations.Recognition;
using CommonShared.Models.Recognition.DocumentFragments;
using CommonShared.Models.Recognition.Regulation;
using System.Linq;

namespace Solmeren.Recognition.DocumentFragment.Services
{
    public class ConclusionFragmentRecognitionService : BaseRecognitionService,  IConclusionFragmentRecognitionService
    {
        private readonly ITitleFromFragmentRecognitionService _titleFromFragmentRecognitionService;
        /// <summary>
        /// A null title service is replaced by a default instance built with a null argument, so
        /// later calls never go through a null field.
        /// </summary>
        public ConclusionFragmentRecognitionService(ITitleFromFragmentRecognitionService titleFromFragmentRecognitionService)
        {
            _titleFromFragmentRecognitionService = titleFromFragmentRecognitionService;
            if (_titleFromFragmentRecognitionService.IsNull())
                _titleFromFragmentRecognitionService = new TitleFromFragmentRecognitionService(null);
        }

        public List<ConclusionModel> RecognizeJudgmentConclusion(string text)
        {
            var result = new List<ConclusionModel>();

            Regex conclusionRegex = new Regex(ConclusionPatterns.JudgmentConclusionPattern, regOptionsWithSingleLine);

            // Each slice starts at its match and ends where the next match starts, so text between
            // two conclusions belongs to the earlier one. For matches at index 10 and 50 in an
            // 80-character text, the slices cover 10..49 and 50..79. With no match the body never
            // runs and an empty list is returned.
            for (Match match = conclusionRegex.Match(text); match.IsNotNull() && match.Success; match = match.NextMatch())
            {
                Match tempMatch = match.NextMatch();
                string textValue;
                if (tempMatch.Success)
                    textValue = text.Substring(match.Index, tempMatch.Index - match.Index);
                else
                    textValue = text.Substring(match.Index);

                var model = GetJudgmentConclusionModel(match, textValue);
                result.Add(model);
            }

            return result;
        }

        public ConclusionModel RecognizeAnnulLegalActConclusion(string text)
        {

            // With no match the caller gets a fresh ConclusionModel with nothing set. On a match,
            // the whole input text is handed on, not only the matched part.
            var result = new ConclusionModel();

            Regex conclusionRegex = new Regex(ConclusionPatterns.AnnulLegalActConclusionPattern, regOptionsWithSingleLine);
            Match match = conclusionRegex.Match(text);

            if (match.Success)
            {
                result = GetAnnulLegalActConclusionModel(match, text);
            }

            return result;
        }

        private ConclusionModel GetJudgmentConclusionModel(Match match, string textValue)
        {
            var result = new ConclusionModel();

            SetConclusionType(match, textValue, result);


            // When an inflected form of "zaskarżon" precedes an act type, only that type is kept,
            // in a model with no other fields set, and LegalActTitleFromSubjectMatter is set to
            // true.
            Regex judgmentLegalActTitleFromSubjectMatterRegex = new Regex(@"zaskarżon(ej|ego|y|ą|e)\s+" + LegalActTitleFromFragmentPatterns.ComplainedLegalActType, regOptionsWithSingleLine);
            Match judgmentLegalActTitleFromSubjectMatterMatch = judgmentLegalActTitleFromSubjectMatterRegex.Match(textValue);

            if (judgmentLegalActTitleFromSubjectMatterMatch.Success)
            {
                result.LegalActTitleFromSubjectMatter = true;
                Group typeGroup = GetGroup(judgmentLegalActTitleFromSubjectMatterMatch.Groups, "LEGAL_ACT_TYPE");
                if (typeGroup.Success && typeGroup.Length > 0)
                {
                    LegalActTitleRecognitionModel legalAct = new LegalActTitleRecognitionModel()
                    {
                        LegalActType = typeGroup.Value.GetLegalActTypeByAttributeValue()
                    };

                    result.LegalActs.Add(legalAct);
                }
            }
            else
            {
                // Full titles are tried only when the "zaskarżon" form is absent. The flag is set
                // to true whenever this call returns none, even if neither fallback pattern then
                // finds a type.
                List<LegalActTitleRecognitionModel> legalActs = _titleFromFragmentRecognitionService.GetComplainedJudgmentLegalActTitles(textValue);
                if (!legalActs.Any())
                {
                    result.LegalActTitleFromSubjectMatter = true;

                    // The complained-act type pattern is tried alone first, then the pattern for
                    // every legal act type. The first to match supplies the single type-only
                    // entry.
                    Regex judgmentLegalActTitleFromSubjectMatterRegex1 = new Regex(LegalActTitleFromFragmentPatterns.ComplainedLegalActType, regOptionsWithSingleLine);
                    judgmentLegalActTitleFromSubjectMatterMatch = judgmentLegalActTitleFromSubjectMatterRegex1.Match(textValue);

                    if (!judgmentLegalActTitleFromSubjectMatterMatch.Success)
                    {
                        Regex judgmentLegalActTitleFromSubjectMatterRegex2 = new Regex(LegalActInfoPatterns.allLegalActTypesPattern, regOptionsWithSingleLine);
                        judgmentLegalActTitleFromSubjectMatterMatch = judgmentLegalActTitleFromSubjectMatterRegex2.Match(textValue);
                    }

                    if (judgmentLegalActTitleFromSubjectMatterMatch.Success)
                    {
                        Group typeGroup = GetGroup(judgmentLegalActTitleFromSubjectMatterMatch.Groups, "LEGAL_ACT_TYPE");
                        if (typeGroup.Success && typeGroup.Length > 0)
                        {
                            LegalActTitleRecognitionModel legalAct = new LegalActTitleRecognitionModel()
                            {
                                LegalActType = typeGroup.Value.GetLegalActTypeByAttributeValue()
                            };

                            result.LegalActs.Add(legalAct);
                        }
                    }
                }
                else
                {
                    // Recognized titles replace the model's list rather than being appended to it.
                    result.LegalActs = legalActs;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the judgment path, there is no type-only fallback. The list from the title
        /// service is assigned only when it is not null, so a null result leaves LegalActs
        /// untouched.
        /// </summary>
        private ConclusionModel GetAnnulLegalActConclusionModel(Match match, string textValue)
        {
            var result = new ConclusionModel();

            SetConclusionType(match, textValue, result);

            List<LegalActTitleRecognitionModel> legalActs = _titleFromFragmentRecognitionService.GetComplainedLegalActTitles(textValue);
            if (legalActs.IsNotNull())
            {
                result.LegalActs = legalActs;
            }
            return result;
        }

        /// <summary>
        /// Groups are checked in a fixed priority and the first captured one decides: correction,
        /// repeal, dismiss, with violation, illegal, then annul. If none is captured,
        /// ConclusionType keeps its default value.
        /// </summary>
        private void SetConclusionType(Match match, string textValue, ConclusionModel model)
        {
            Group correctionGroup = GetGroup(match.Groups, "CONCLUSION_CORRECTION");

            // The correction group counts with a single character, while every later group needs
            // at least two, so a one-character capture in those is ignored.
            if (correctionGroup.Success && correctionGroup.Length > 0)
            {
                model.ConclusionType = ConclusionType.Correction;
                return;
            }

            Group repealGroup = GetGroup(match.Groups, "CONCLUSION_REPEAL");

            // Repeal and annul both call ChackIsAnnulInPart on the text to tell partial from whole
            // scope. Only a partial annul also records the regulations it covers.
            if (repealGroup.Success && repealGroup.Length > 1)
            {
                if (ChackIsAnnulInPart(textValue))
                {
                    model.ConclusionType = ConclusionType.RepealInPart;
                }
                else
                {
                    model.ConclusionType = ConclusionType.RepealWhole;
                }
                return;
            }

            Group dismissGroup = GetGroup(match.Groups, "CONCLUSION_DISMISS");

            if (dismissGroup.Success && dismissGroup.Length > 1)
            {
                model.ConclusionType = ConclusionType.Dissmiss;
                return;
            }

            Group conclusionWithViolationGroup = GetGroup(match.Groups, "CONCLUSION_WITH_VIOLATION");

            if (conclusionWithViolationGroup.Success && conclusionWithViolationGroup.Length > 1)
            {
                model.ConclusionType = ConclusionType.WithViolation;
                return;
            }

            Group illegalGroup = GetGroup(match.Groups, "CONCLUSION_ILLEGAL");

            if (illegalGroup.Success && illegalGroup.Length > 1)
            {
                model.ConclusionType = ConclusionType.Illegal;
                return;
            }

            Group annulGroup = GetGroup(match.Groups, "CONCLUSION_ANNUL");

            if (annulGroup.Success && annulGroup.Length > 1)
            {
                if (ChackIsAnnulInPart(textValue))
                {
                    model.ConclusionType = ConclusionType.AnnulInPart;
                    model.Regulations = GetRegulationsValue(textValue);
                }
                else
                {
                    model.ConclusionType = ConclusionType.AnnulWhole;
                }
                return;
            }


        }

        /// <summary>
        /// Returns the trimmed stretch that starts with "§", "załącznik" or "część" and runs lazily
        /// up to the first place the complained-act type pattern matches. It returns an empty
        /// string when no such stretch exists.
        /// </summary>
        private string GetRegulationsValue(string textValue)
        {
            string result = string.Empty;

            Regex regulationMatch = new Regex(@"\s*(?<VALUE>(§|załącznik|część)\s+.+?)" + LegalActTitleFromFragmentPatterns.ComplainedLegalActType, regOptionsWithSingleLine);
            var countSessionMatch = regulationMatch.Match(textValue);
            if (countSessionMatch.Success)
            {
                result = GetGroupValue(countSessionMatch.Groups, "VALUE").Trim();
            }

            return result;
        }

        /// <summary>
        /// Looks for a paragraph, annex, part or range marker only in the text before the first "z
        /// powodu istotnego naruszenia". After that cut, it also drops everything from the first
        /// budget-setting phrase, so markers that follow either phrase do not count.
        /// </summary>
        private bool ChackIsAnnulInPart(string textValue)
        {
            Regex topRrgulationMatchRegex1inPartPattern = new Regex(@"z\s+powodu\s+istotnego\s+naruszenia", regOptionsWithSingleLine);
            Match topRrgulationMatch = topRrgulationMatchRegex1inPartPattern.Match(textValue);
            if (topRrgulationMatch.Success)
            {
                textValue = textValue.Substring(0, topRrgulationMatch.Index);
            }

            Regex topRrgulationMatchRegex2inPartPattern = new Regex(@"(§\s*[0-9]+\s*\.\s*)?(ustalić|ustala)\s+budżet", regOptionsWithSingleLine);
            topRrgulationMatch = topRrgulationMatchRegex2inPartPattern.Match(textValue);
            if (topRrgulationMatch.Success)
            {
                textValue = textValue.Substring(0, topRrgulationMatch.Index);
            }


            // Every alternative must follow whitespace. In the § branch the digit lookahead blocks
            // backtracking: for "§ 12. stwierdza" the digits cannot shrink to "1" because "2"
            // follows, and "12" is followed by ". stwierdza", so the branch fails, while "§ 3
            // uchwały" matches. Other branches skip listed neighbouring words, such as "zmiany
            // załącznika" or "w zakresie budżetu".
            Regex regEx = new Regex(@"\s+("
                                      + @"§([0-9]+|\s+[0-9]+)(?![0-9]|\s*\.\s*(stwierdzić|stwierdza|uchwała\s+wchodzi\s+w\s+życie))" //§1
                                      + @"|paragraf(u)?\s+"  //paragraf, paragrafu     
                                      + @"|(?<!zmiany\s+)załącznik(a)?\s+"            //załącznik, załącznika
                                      + @"|(?<!przez\s+)część\s+"
                                      + @"|(?<!zwolnienia\s+)w\s+części(\s+|,\s+)(?!położonej)"
                                      + @"|(?<!(działalności|pomocy)\s+)w\s+zakresie(?!\s+(budżetu|(realizacji\s+)?zada(ń|nia)|opróżniania|dożywiania|odbierania|budowy|ochrony|wspierania|dofinansowania))(\s+|,)" //w zakresie
                                      + @"|w\s+odniesieniu\s+do\s+"
                                      + @")", regOptionsWithSingleLine);

            return regEx.Match(textValue).Success;
        }
    }
}
