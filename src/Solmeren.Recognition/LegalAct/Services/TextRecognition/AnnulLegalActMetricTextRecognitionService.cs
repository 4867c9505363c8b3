/*
 * Pulls the parts of an annulment-related metric string (status, number, legislative body, date
 * and title) out of text describing a judgment, an annul resolution or a supervisory decision.
 * Each kind has an ordered list of regular expressions, and the first successful match is used. A
 * shared step turns the match's named groups into recognition models, each stamped with the
 * caller's start index. Only the annul-resolution path falls back to a general metric recognizer
 * when nothing is found. The judgment and supervisory paths return an empty list instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition
{
    public class AnnulLegalActMetricTextRecognitionService : LegalActBaseTextRecognitionService, IAnnulLegalActMetricTextRecognitionService
    {
        /// <summary>
        /// This is the fallback recognizer, used only by FindElementsInAnnulResolutionMetric. It is
        /// never left unset, because the constructor substitutes a new default instance.
        /// </summary>
        private readonly ILegalActMetricTextRecognitionService _legalActMetricTextRecognitionService;

        public AnnulLegalActMetricTextRecognitionService(ILegalActMetricTextRecognitionService legalActMetricTextRecognitionService)
        {
            _legalActMetricTextRecognitionService = legalActMetricTextRecognitionService;
            // When IsNull reports that no dependency was injected, a default
            // LegalActMetricTextRecognitionService is created, so this class can be constructed
            // without one.
            if (_legalActMetricTextRecognitionService.IsNull())
            {
                _legalActMetricTextRecognitionService = new LegalActMetricTextRecognitionService();
            }
        }

        /// <summary>
        /// Returns an empty list when none of the judgment patterns match. There is no fallback
        /// recognizer here, unlike the annul-resolution path.
        /// </summary>
        public List<ElementRecognitionModel> FindElementsInJudgmentMetric(string metricValue, int startIndex)
        {
            var result = new List<ElementRecognitionModel>();
            var match = GetJudgmentMetricMatch(metricValue);
            if (match.Success)
            {
                SetMetricElements(startIndex, result, match);
            }
            return result;
        }

        public List<ElementRecognitionModel> FindElementsInAnnulResolutionMetric(string metricValue, int startIndex)
        {
            var result = new List<ElementRecognitionModel>();
            var match = GetAnnulResolutionMetricMatch(metricValue);
            if (match.Success)
            {
                SetMetricElements(startIndex, result, match);
            }
            // The fallback also runs when a pattern matched but every captured group was empty,
            // because SetMetricElements adds nothing for empty groups. The fallback's list
            // replaces the result rather than being appended to it.
            if (!result.Any())
            {
                result = _legalActMetricTextRecognitionService.FindElementsInMetric(metricValue, startIndex);
            }
            return result;
        }

        /// <summary>
        /// Patterns are tried in a fixed order and the first successful match wins, so an earlier
        /// pattern takes precedence over later ones that could also match the same text. When all
        /// five fail, the last unsuccessful Match is returned and its Success is false.
        /// </summary>
        private Match GetAnnulResolutionMetricMatch(string metricValue)
        {
            var regExp = new Regex(AnnulLegalActPatterns.AnnulResolutionMetricDetailsWithCaseNumberPattern, regOptionsWithSingleLine);
            var match = regExp.Match(metricValue);
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.AnnulResolutionMetricDetailsPattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.AnnulResolutionMetricDetailsWithoutTitlePattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.AnnulResolutionMetricDetailsWithoutTitleAndLegislativeBodyLastPattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.AnnulResolutionMetricDetailsWithoutTitleAndLegislativeBodyLastAndSignDatePattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            return match;
        }

        public List<ElementRecognitionModel> FindElementsInSupervisoryDecisionMetric(string metricValue, int startIndex)
        {
            var result = new List<ElementRecognitionModel>();
            var match = GetSupervisoryMetricMatch(metricValue);
            if (match.Success)
            {
                SetMetricElements(startIndex, result, match);
            }
            return result;
        }

        /// <summary>
        /// Appends up to five elements to the caller's list in a fixed order: status, number,
        /// legislative body, date and title. A group contributes an element only when GetGroup
        /// returns non-empty text. Every element gets the same startIndex, not an offset per group.
        /// For example, a match that captured only DOCUMENT_NUMBER and DATE adds two elements, the
        /// number first and then the date.
        /// </summary>
        private void SetMetricElements(int startIndex, List<ElementRecognitionModel> result, Match match)
        {
            var legalActType = GetGroup(match.Groups, "LEGAL_ACT_TYPE");
            if (legalActType.Length > 0)
            {
                // The LEGAL_ACT_TYPE group is recorded as a Status element.
                var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Status, legalActType, startIndex);
                result.Add(recognizedElement);
            }

            var metricDocumentNumber = GetGroup(match.Groups, "DOCUMENT_NUMBER");
            if (metricDocumentNumber.Length > 0)
            {
                var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActNumber, metricDocumentNumber, startIndex);
                result.Add(recognizedElement);
            }

            var legislativeBody = GetGroup(match.Groups, "LEGISLATIVE_BODY");
            if (legislativeBody.Length > 0)
            {
                var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegislativeBody, legislativeBody, startIndex);
                result.Add(recognizedElement);
            }

            var docDate = GetGroup(match.Groups, "DATE");
            if (docDate.Length > 0)
            {
                var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActDate, docDate, startIndex);
                result.Add(recognizedElement);
            }

            var metricTitle = GetGroup(match.Groups, "TITLE");
            if (metricTitle.Length > 0)
            {
                var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Title, metricTitle, startIndex);
                result.Add(recognizedElement);
            }
        }

        /// <summary>
        /// Uses the same first-match order as the annul-resolution lookup, over five judgment
        /// patterns. If all of them fail, the unsuccessful Match is returned.
        /// </summary>
        private Match GetJudgmentMetricMatch(string metricValue)
        {
            var regExp = new Regex(AnnulLegalActPatterns.JudgmentMetricDetailsPattern, regOptionsWithSingleLine);
            var match = regExp.Match(metricValue);
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.JudgmentMetricDetailsWithoutLegislativeBodyPattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.JudgmentMetricDetailsWithoutLegislativeBodyDateBeforeNumberPattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.JudgmentMetricDetailsNumberBeforeTypePattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.JudgmentMetricDetailsLegislativeBodyBeforeNumberPattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            return match;
        }

        /// <summary>
        /// Tries five supervisory patterns in order. If all fail,
        /// FindElementsInSupervisoryDecisionMetric gets an unsuccessful Match and returns an empty
        /// list.
        /// </summary>
        private Match GetSupervisoryMetricMatch(string metricValue)
        {
            var regExp = new Regex(AnnulLegalActPatterns.SupervisoryMetricDetailsPattern, regOptionsWithSingleLine);
            var match = regExp.Match(metricValue);
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.SupervisoryMetricDetailsLegislativeBodyBeforeNumberPattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.SupervisoryMetricDetailsDateAndLegislativeBodyAndNumberBeforeTypePattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.SupervisoryMetricDetailsLegislativeBodyAndNumberBeforeTypePattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            if (!match.Success)
            {
                regExp = new Regex(AnnulLegalActPatterns.SupervisoryMetricDetailsDateAndNumberBeforeTypePattern, regOptionsWithSingleLine);
                match = regExp.Match(metricValue);
            }
            return match;
        }
    }
}
