/*
 * Extracts the parts of a legal act's header text by trying a fixed series of regular expressions
 * and turning the first successful match's named groups into ElementRecognitionModel entries. Each
 * Find method tries its own patterns in priority order and hands the match to
 * SetMetricElementsFromMatch. FindElements is the combined entry point: it picks the law or the
 * general route, then falls back to the other-act patterns when that route yields nothing. No
 * state is kept between calls, and every call builds its Regex objects anew.
 */
using System.Collections.Generic;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using System.Text.RegularExpressions;
using System.Linq;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition
{
    /// <summary>
    /// Provides methods that can be used to marks LegalAct Metric elements into a text
    /// </summary>
    public class LegalActMetricTextRecognitionService : LegalActBaseTextRecognitionService, ILegalActMetricTextRecognitionService
    {
        #region Public Methods

        /// <summary>
        /// Find recognized elements from metric
        /// </summary>
        /// <param name="metricValue">Investigated text</param>
        /// <param name="startIndex">Investigated text index</param>
        /// <returns>Recognized metric elements</returns>
        public List<ElementRecognitionModel> FindElementsInMetric(string metricValue, int startIndex)
        {
            // The list is returned empty rather than null when no pattern matches, and
            // FindElements relies on that to decide whether to try its fallback.
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();

            // Pattern order decides the result: MetricDetails2Pattern is only tried when
            // MetricDetailsPattern fails, so text matching both is parsed by the first. Match
            // returns only the first occurrence in metricValue.
            Regex reg = new Regex(LegalActPatterns.MetricDetailsPattern, regOptionsWithSingleLine);
            Match match = reg.Match(metricValue);

            if (!match.Success)
            {
                Regex reg2 = new Regex(LegalActPatterns.MetricDetails2Pattern, regOptionsWithSingleLine);
                match = reg2.Match(metricValue);
            }

            // match holds whichever attempt ran last, so if both patterns failed nothing is added
            // and results stays empty.
            if (match.Success)
            {
                SetMetricElementsFromMatch(startIndex, results, match);
            }
            return results;
        }

        /// <summary>
        /// Find recognized elements from other act metric
        /// </summary>
        /// <param name="metricValue">Investigated text</param>
        /// <param name="startIndex">Investigated text index</param>
        /// <returns>Recognized metric elements</returns>
        public List<ElementRecognitionModel> FindElementsInOtherActMetric(string metricValue, int startIndex)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            // The three patterns form a priority chain: other-act first, then government
            // statement, then agreement, with only the first success being used.
            Regex reg = new Regex(LegalActPatterns.MetricDetailsOtherActPattern, regOptionsWithSingleLine);
            Match match = reg.Match(metricValue);
            if (!match.Success)
            {
                Regex reg2 = new Regex(LegalActPatterns.GovermentStatementMetricDetailsPattern, regOptionsWithSingleLine);
                match = reg2.Match(metricValue);
            }
            // This block runs only when both earlier patterns failed; reg2 can be reused as a name
            // because each declaration lives in its own block scope.
            if (!match.Success)
            {
                Regex reg2 = new Regex(LegalActPatterns.AgreementMetricDetailsPattern, regOptionsWithSingleLine);
                match = reg2.Match(metricValue);
            }

            if (match.Success)
            {
                SetMetricElementsFromMatch(startIndex, results, match);
            }

            return results;
        }

        /// <summary>
        /// Find recognized elements from Law metric
        /// </summary>
        /// <param name="metricValue">Investigated text</param>
        /// <param name="startIndex">Investigated text index</param>
        /// <returns>Recognized metric elements</returns>
        public List<ElementRecognitionModel> FindElementsInLawMetric(string metricValue, int startIndex)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            // Three law patterns in priority order: full details, then simple, then with preamble,
            // so a preamble group can only come from the last one unless the earlier patterns also
            // define it.
            Regex reg = new Regex(LegalActPatterns.LawMetricDetailsPattern, regOptionsWithSingleLine);
            Match match = reg.Match(metricValue);

            if (!match.Success)
            {
                Regex reg2 = new Regex(LegalActPatterns.LawMetricDetailsSimplePattern, regOptionsWithSingleLine);
                match = reg2.Match(metricValue);
            }

            if (!match.Success)
            {
                Regex reg2 = new Regex(LegalActPatterns.LawMetricDetailsWithPreamblePattern, regOptionsWithSingleLine);
                match = reg2.Match(metricValue);
            }

            // Only the last match attempt reaches extraction, and a failed chain leaves the list
            // empty.
            if (match.Success)
            {
                SetMetricElementsFromMatch(startIndex, results, match);
            }

            return results;
        }

        /// <summary>
        /// Find recognized elements from Annoucement metric
        /// </summary>
        /// <param name="metricValue">Investigated text</param>
        /// <param name="startIndex">Investigated text index</param>
        /// <returns>Recognized metric elements</returns>
        public List<ElementRecognitionModel> FindElementsInAnnouncementMetric(string metricValue, int startIndex)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();

            // The plain announcement pattern is tried first; the variant with a number is used
            // only when it fails.
            Regex reg = new Regex(LegalActPatterns.AnnouncementMetricDetailsPattern, regOptionsWithSingleLine);
            Match match = reg.Match(metricValue);

            if (!match.Success)
            {
                Regex reg2 = new Regex(LegalActPatterns.AnnouncementMetricDetailsWithNumberPattern, regOptionsWithSingleLine);
                match = reg2.Match(metricValue);
            }

            // The announcement route is not reached from FindElements, so callers invoke it
            // directly.
            if (match.Success)
            {
                SetMetricElementsFromMatch(startIndex, results, match);
            }

            return results;
        }

        /// <summary>
        /// Find recognized elements from text
        /// </summary>
        /// <param name="metricValue">Investigated text</param>
        /// <param name="startIndex">Investigated text index</param>
        /// <returns>Recognized elements</returns>
        public List<ElementRecognitionModel> FindElements(string metricValue, int startIndex)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            // This pattern only chooses the route; its own match is never used to build elements.
            Regex reg = new Regex(LegalActPatterns.LawFragmentMetricPattern, regOptionsWithSingleLine);
            if (reg.IsMatch(metricValue))
            {
                // On the law route the general metric patterns are never tried, even if every law
                // pattern fails; only the other-act fallback below can still produce results.
                results = FindElementsInLawMetric(metricValue, startIndex);
            }
            else
            {
                results = FindElementsInMetric(metricValue, startIndex);
            }

            // The fallback also fires when a pattern matched but every named group captured
            // nothing, because SetMetricElementsFromMatch then adds no elements. For example, text
            // that fails all law patterns reaches the other-act, government statement and
            // agreement patterns in turn.
            if (!results.Any())
            {
                results = FindElementsInOtherActMetric(metricValue, startIndex);
            }
            return results;
        }

        /// <summary>
        /// Sets Metric ElementRecognitionModel elements after match with reqular expression
        /// </summary>
        /// <param name="startIndex">Current index</param>
        /// <param name="results">Recognized elements</param>
        /// <param name="match">Current element</param>
        public void SetMetricElementsFromMatch(int startIndex, List<ElementRecognitionModel> results, Match match)
        {
            // Each named group is checked on its own, and a group with Length 0 (not captured or
            // captured empty) is skipped. The list is always filled in the same order: type,
            // number, legislative body, date, title, journal, consolidation info, preamble.
            // startIndex is passed unchanged to every created element.
            Group legalActTypeGroup = GetGroup(match.Groups, "LEGAL_ACT_TYPE");
            if (legalActTypeGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActType, legalActTypeGroup, startIndex);
                results.Add(recognizedElement);
            }
            Group documentNumberGroup = GetGroup(match.Groups, "DOCUMENT_NUMBER");
            if (documentNumberGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActNumber, documentNumberGroup, startIndex);
                results.Add(recognizedElement);
            }

            // The legislative body goes through a helper that also trims a trailing newline,
            // unlike the type and number groups above.
            Group legislativeBodyGroup = GetGroup(match.Groups, "LEGISLATIVE_BODY");
            if (legislativeBodyGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = GetLegislativeBodyRecognizedElement(legislativeBodyGroup, startIndex);
                results.Add(recognizedElement);
            }
            Group dateGroup = GetGroup(match.Groups, "DATE");
            if (dateGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActDate, dateGroup, startIndex);
                results.Add(recognizedElement);
            }
            Group titleGroup = GetGroup(match.Groups, "TITLE");
            if (titleGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActTitle, titleGroup, startIndex);
                // Title text is stripped of a final newline before it is stored; date, journal,
                // consolidation and preamble keep their captured text as is.
                RemoveLastNewLineChar(recognizedElement);
                results.Add(recognizedElement);
            }
            Group journalGroup = GetGroup(match.Groups, "JOURNAL");
            if (journalGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActJournal, journalGroup, startIndex);
                results.Add(recognizedElement);
            }
            // Only patterns that define this group can fill it; for the others the Length check
            // simply skips it.
            Group consolidationGroup = GetGroup(match.Groups, "CONSOLIDATION_INFO");
            if (consolidationGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActConsolidationTextInfo, consolidationGroup, startIndex);
                results.Add(recognizedElement);
            }
            // Preamble is added last, so when present it is always the final element in results.
            Group preambleGroup = GetGroup(match.Groups, "PREAMBLE");
            if (preambleGroup.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Preamble, preambleGroup, startIndex);
                results.Add(recognizedElement);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Creates Legislative Body ElementRecognitionModel
        /// </summary>
        /// <param name="legislativeBodyGroup">Legislative Body text</param>
        /// <param name="startIndex">Current index</param>
        /// <returns>Legislative Body ElementRecognitionModel</returns>
        private ElementRecognitionModel GetLegislativeBodyRecognizedElement(Group legislativeBodyGroup, int startIndex)
        {
            // Same creation as the other groups, followed by the same trailing-newline trim used
            // for the title, so a body name captured up to a line end does not keep the line
            // break.
            ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegislativeBody, legislativeBodyGroup, startIndex);
            RemoveLastNewLineChar(recognizedElement);
            return recognizedElement;
        }
        #endregion Private Methods
    }
}
