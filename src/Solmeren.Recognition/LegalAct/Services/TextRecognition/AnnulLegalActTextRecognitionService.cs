/*
 * Sorts a legal text into one of three kinds, a judgment, a supervisory decision or an annulling
 * resolution, and turns the named groups of the matching pattern into a flat list of recognized
 * elements. RecognizeAnnulLegalAct tests the kinds in order. The chosen Recognize method then runs
 * the same pattern again and copies each non-empty group whose element type was requested. The
 * heading goes to the metric service, which splits it into typed parts. Reasons and the judgment
 * blocks go to the content service for nested text elements. The only shared state is the two
 * services set in the constructor, and each call builds its own Regex objects.
 */
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.LegalAct.Models;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition
{
	/// <summary>
	/// Decides whether a text is a judgment, a supervisory decision or an annulling resolution and
	/// extracts its parts into a LegalActRecognitionModel.
	/// </summary>
	public class AnnulLegalActTextRecognitionService : LegalActBaseTextRecognitionService, IAnnulLegalActTextRecognitionService
	{
        /// <summary>
        /// Splits the METRIC group of each kind into typed heading parts; the constructor builds a
        /// default when none is given.
        /// </summary>
        private readonly IAnnulLegalActMetricTextRecognitionService _annulLegalActMetricTextRecognitionService;
        /// <summary>
        /// Builds the nested text elements for reasons and for the court composition, subject
        /// matter and conclusion blocks of a judgment.
        /// </summary>
        private readonly ILegalActContentTextRecognitionService _legalActContentTextRecognitionService;

        public AnnulLegalActTextRecognitionService(
            IAnnulLegalActMetricTextRecognitionService annulLegalActMetricTextRecognitionService,
            ILegalActContentTextRecognitionService legalActContentTextRecognitionService)
        {
            _annulLegalActMetricTextRecognitionService = annulLegalActMetricTextRecognitionService;
            // Null dependencies are replaced by default instances built with null arguments, which
            // they in turn replace with their own defaults.
            if (_annulLegalActMetricTextRecognitionService.IsNull())
            {
                _annulLegalActMetricTextRecognitionService = new AnnulLegalActMetricTextRecognitionService(null);
            }

            _legalActContentTextRecognitionService = legalActContentTextRecognitionService;
            if (_legalActContentTextRecognitionService.IsNull())
            {
                _legalActContentTextRecognitionService = new LegalActContentTextRecognitionService(null, null, null);
            }
        }

		/// <summary>
		/// Passing null as the element list means nothing is filtered out, so every group the
		/// pattern captures is returned.
		/// </summary>
		public LegalActRecognitionModel RecognizeAnnulLegalAct(string text)
		{
			return RecognizeAnnulLegalAct(text, null);
		}

		/// <summary>
		/// The checks run in a fixed order: judgment, then supervisory decision, then annulling
		/// resolution. A text matching several patterns is treated as the first kind that matches.
		/// If none matches, an empty model is returned. A null list of elements means every element
		/// is extracted.
		/// </summary>
		public LegalActRecognitionModel RecognizeAnnulLegalAct(string text, List<LegalActElementType> elementsToRecognize)
		{
			// Each Is check runs its pattern once, and the Recognize method it leads to runs the
			// same pattern again, so a recognized text is matched twice.
			if (IsJudgment(text))
			{
				return RecognizeJudgment(text, elementsToRecognize);
			}
			if (IsSupervisoryDecision(text))
			{
				return RecognizeSupervisoryDecision(text, elementsToRecognize);
			}
			if (IsAnnulResolution(text))
			{
				return RecognizeAnnulResolution(text, elementsToRecognize);
			}
			// The returned model has no elements added and neither IsJudgment nor IsAnnulLegalAct
			// is set by this code.
			return new LegalActRecognitionModel();
		}

		/// <summary>
		/// Asks only for the Metric element. Judgments still return the court composition, since
		/// that block is gated on Metric or ActContent.
		/// </summary>
		public LegalActRecognitionModel RecognizeAnnulLegalActMetric(string text)
		{
			var elementsToRecognize = new List<LegalActElementType> { LegalActElementType.Metric };
			return RecognizeAnnulLegalAct(text, elementsToRecognize);
		}

		public bool IsAnnulResolution(string text)
		{
			// Success of either the with-composition pattern or the plain resolution pattern is
			// enough, as MatchAnnulResolution tries both.
			return MatchAnnulResolution(text).Success;
		}

		/// <summary>
		/// When called directly on text that does not match, the model comes back with no flag set
		/// and no elements.
		/// </summary>
		public LegalActRecognitionModel RecognizeAnnulResolution(string text, List<LegalActElementType> elementsToRecognize = null)
		{
			var result = new LegalActRecognitionModel();
			var matchLegalAct = MatchAnnulResolution(text);
			if (matchLegalAct.Success)
			{
				// Resolutions and supervisory decisions set IsAnnulLegalAct, while judgments set
				// IsJudgment instead.
				result.IsAnnulLegalAct = true;
				SetAnnulResolutionRecognizedElements(matchLegalAct, result.RecognizedElements, elementsToRecognize);
			}
			return result;
		}

		/// <summary>
		/// The cheaper type pattern, run case-insensitively, screens the text first; the full
		/// supervisory pattern runs only when it matches.
		/// </summary>
		public bool IsSupervisoryDecision(string text)
		{
			bool result = false;
			// This screen adds IgnoreCase and Singleline explicitly, while every other lookup here
			// uses the base class options regOptionsWithSingleLine.
			var regExp = new Regex(AnnulLegalActPatterns.SupervisoryLegalActTypePattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
			var match = regExp.Match(text);
			if (match.Success)
			{
				// The type pattern only admits the text to this check; the result comes from the
				// full IsSupervisoryPattern alone.
				result = MatchSupervisoryDecision(text).Success;
			}
			return result;
		}

		public LegalActRecognitionModel RecognizeSupervisoryDecision(string text, List<LegalActElementType> elementsToRecognize = null)
		{
			var result = new LegalActRecognitionModel();
			// The type screen from IsSupervisoryDecision is not repeated here, so a direct call
			// depends only on the full pattern.
			var matchLegalAct = MatchSupervisoryDecision(text);
			if (matchLegalAct.Success)
			{
				result.IsAnnulLegalAct = true;
				SetSupervisoryDecisionRecognizedElements(matchLegalAct, result.RecognizedElements, elementsToRecognize);
			}
			return result;
		}

		public bool IsJudgment(string text)
		{
			return MatchJudgment(text).Success;
		}

		public LegalActRecognitionModel RecognizeJudgment(string text, List<LegalActElementType> elementsToRecognize = null)
		{
			var result = new LegalActRecognitionModel();
			var matchLegalAct = MatchJudgment(text);
			if (matchLegalAct.Success)
			{
				result.IsJudgment = true;
				SetJudgmentRecognizedElements(matchLegalAct, result.RecognizedElements, elementsToRecognize);
			}
			return result;
		}

		/// <summary>
		/// Unlike resolutions, judgments have a single detection pattern and no fallback variant.
		/// </summary>
		private Match MatchJudgment(string text)
		{
			var regExp = new Regex(AnnulLegalActPatterns.IsJudgmentPattern, regOptionsWithSingleLine);
			return regExp.Match(text);
		}

		/// <summary>
		/// Each block is kept only if its group is non-empty and its flag allows it. For example, a
		/// request of [Conclusion] adds only the conclusion. A request of [ActContent] adds the
		/// composition, subject matter, conclusion and reasons but not the metric, and null adds
		/// all five.
		/// </summary>
		private void SetJudgmentRecognizedElements(Match matchLegalAct, List<ElementRecognitionModel> recognizedElements, List<LegalActElementType> elementsToGet)
		{
            // ActContent in the request list selects the reasons and also the composition, subject
            // matter and conclusion blocks of a judgment.
            var isNullOrContainsMetric = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Metric);
			var isNullOrContainsSubjectMatter = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.JudgmentSubjectMatter);
            var isNullOrContainsConclusion = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Conclusion);
            var isNullOrContainsReason = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.ActContent);

			// Length greater than zero skips both empty captures and groups that did not take part
			// in the match.
			var metric = GetGroup(matchLegalAct.Groups, "METRIC");
			if (metric.Length > 0 && isNullOrContainsMetric)
			{
				var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Metric, metric);
				// Metric element offsets come from metric.Index, so nested positions are absolute
				// within the whole text.
				recognizedElement.RecognizedElements = _annulLegalActMetricTextRecognitionService.FindElementsInJudgmentMetric(metric.Value, metric.Index);
				recognizedElements.Add(recognizedElement);
			}
            // The court composition is returned when Metric or ActContent is requested, not under an
            // element type of its own.
            if (isNullOrContainsMetric || isNullOrContainsReason)
            {
				var courtComposition = GetGroup(matchLegalAct.Groups, "COURT_COMPOSITION");
				if (courtComposition.Length > 0)
				{
					var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.CourtComposition, courtComposition);
                    // The group's own Index is passed, so nested content offsets point into the
                    // whole text, just as the heading offsets do.
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindTextElementsInContent(courtComposition.Value, courtComposition.Index, true);
					recognizedElements.Add(recognizedElement);
				}
			}
			// The subject matter is returned for JudgmentSubjectMatter or ActContent, and for a
			// null request.
			if (isNullOrContainsSubjectMatter || isNullOrContainsReason)
			{
				var judgmentSubjectMatter = GetGroup(matchLegalAct.Groups, "JUDGMENT_SUBJECT_MATTER");
				if (judgmentSubjectMatter.Length > 0)
				{
					var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.JudgmentSubjectMatter, judgmentSubjectMatter);
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindTextElementsInContent(judgmentSubjectMatter.Value, judgmentSubjectMatter.Index, true);
					recognizedElements.Add(recognizedElement);
				}
			}
            // The conclusion is returned for Conclusion or ActContent, so the broad ActContent
            // request covers it as well.
            if (isNullOrContainsConclusion || isNullOrContainsReason)
            {
				var conclusion = GetGroup(matchLegalAct.Groups, "CONCLUSION");
				if (conclusion.Length > 0)
				{
					var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Conclusion, conclusion);
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindTextElementsInContent(conclusion.Value, conclusion.Index, true);
					recognizedElements.Add(recognizedElement);
				}
			}
            // The reasons block is selected by ActContent, not by the Reason element type it is
            // stored under. A request of [Reason] alone therefore returns no reasons.
            if (isNullOrContainsReason)
            {
				var reason = GetGroup(matchLegalAct.Groups, "REASON");
				if (reason.Length > 0)
				{
					var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Reason, reason);
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindTextElementsInContent(reason.Value, reason.Index, true);
					recognizedElements.Add(recognizedElement);
				}
			}
		}

		private Match MatchSupervisoryDecision(string text)
		{
			// Supervisory decisions are also detected by a single pattern, after the separate
			// case-insensitive type screen.
			var regExp = new Regex(AnnulLegalActPatterns.IsSupervisoryPattern, regOptionsWithSingleLine);
			return regExp.Match(text);
		}

		private void SetSupervisoryDecisionRecognizedElements(Match matchLegalAct, List<ElementRecognitionModel> recognizedElements, List<LegalActElementType> elementsToGet)
		{
            // Unlike judgments, ActContent here selects only the reasons. Legal basis and
            // conclusion each need their own type or a null request.
            var isNullOrContainsMetric = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Metric);
            var isNullOrContainsLegalBasis = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.LegalBasis);
            var isNullOrContainsConclusion = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Conclusion);
            var isNullOrContainsReason = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.ActContent);

			// Elements are added in the fixed order metric, legal basis, conclusion, reasons,
			// whatever the order of the request list.
			var metric = GetGroup(matchLegalAct.Groups, "METRIC");
			if (metric.Length > 0 && isNullOrContainsMetric)
			{
				var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Metric, metric);
				recognizedElement.RecognizedElements = _annulLegalActMetricTextRecognitionService.FindElementsInSupervisoryDecisionMetric(metric.Value, metric.Index);
                // When no supervisory heading pattern matches, the simpler regex extraction from
                // the base class fills the metric elements so that the heading is not left empty.
                if (!recognizedElement.RecognizedElements.Any())
                {
					SetMetricElementsBySimpleRegExpF(metric.Index, recognizedElement, metric.Value);
				}
				recognizedElements.Add(recognizedElement);
			}
			// With a request of [ActContent], this block and the conclusion are skipped and only
			// the reasons are added.
			var legalBasis = GetGroup(matchLegalAct.Groups, "LEGAL_BASIS");
			if (legalBasis.Length > 0 && isNullOrContainsLegalBasis)
			{
				var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalBasis, legalBasis);
                // The legal basis and conclusion are stored with any trailing newline removed, but
                // they get no nested text elements, unlike the reasons.
                RemoveLastNewLineChar(recognizedElement);
				recognizedElements.Add(recognizedElement);
			}
			var conclusion = GetGroup(matchLegalAct.Groups, "CONCLUSION");
			if (conclusion.Length > 0 && isNullOrContainsConclusion)
			{
				var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Conclusion, conclusion);
                RemoveLastNewLineChar(recognizedElement);
				recognizedElements.Add(recognizedElement);
			}
			// The reasons alone get nested content elements in a supervisory decision.
			if (isNullOrContainsReason)
			{
				var reason = GetGroup(matchLegalAct.Groups, "REASON");
				if (reason.Length > 0)
				{
					var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Reason, reason);
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindTextElementsInContent(reason.Value, reason.Index, true);
					recognizedElements.Add(recognizedElement);
				}
			}
		}

		/// <summary>
		/// The variant that includes the court composition is tried first; the plain resolution
		/// pattern is used only when it fails.
		/// </summary>
		private Match MatchAnnulResolution(string text)
		{
			// The first pattern that matches decides which groups exist. A text accepted by both
			// patterns takes its groups from the with-composition variant.
			var regExp = new Regex(AnnulLegalActPatterns.IsAnnulResolutionWithCompositionPattern, regOptionsWithSingleLine);
			var match = regExp.Match(text);
			if (!match.Success)
			{
				regExp = new Regex(AnnulLegalActPatterns.IsAnnulResolutionPattern, regOptionsWithSingleLine);
				match = regExp.Match(text);
			}
			return match;
		}

		/// <summary>
		/// This has the same layout and request rules as the supervisory variant. It differs only
		/// in the metric step, which has no simple-regex fallback here.
		/// </summary>
		private void SetAnnulResolutionRecognizedElements(Match matchLegalAct, List<ElementRecognitionModel> recognizedElements, List<LegalActElementType> elementsToGet)
		{
            var isNullOrContainsMetric = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Metric);
            var isNullOrContainsLegalBasis = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.LegalBasis);
            var isNullOrContainsConclusion = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Conclusion);
            var isNullOrContainsReason = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.ActContent);

			var metric = GetGroup(matchLegalAct.Groups, "METRIC");
			if (metric.Length > 0 && isNullOrContainsMetric)
			{
				var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Metric, metric);
				// An empty result from the resolution heading patterns is already handled inside
				// the metric service, which falls back to the general heading parser. So no extra
				// fallback is needed here.
				recognizedElement.RecognizedElements = _annulLegalActMetricTextRecognitionService.FindElementsInAnnulResolutionMetric(metric.Value, metric.Index);
				recognizedElements.Add(recognizedElement);
			}
			var legalBasis = GetGroup(matchLegalAct.Groups, "LEGAL_BASIS");
			if (legalBasis.Length > 0 && isNullOrContainsLegalBasis)
			{
				var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalBasis, legalBasis);
                // As in the supervisory decision, the legal basis and conclusion are trimmed of a
                // trailing newline and get no nested elements.
                RemoveLastNewLineChar(recognizedElement);
				recognizedElements.Add(recognizedElement);
			}
			var conclusion = GetGroup(matchLegalAct.Groups, "CONCLUSION");
			if (conclusion.Length > 0 && isNullOrContainsConclusion)
			{
				var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Conclusion, conclusion);
                RemoveLastNewLineChar(recognizedElement);
				recognizedElements.Add(recognizedElement);
			}
			if (isNullOrContainsReason)
			{
				var reason = GetGroup(matchLegalAct.Groups, "REASON");
				if (reason.Length > 0)
				{
					var recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Reason, reason);
                    // The nested reason elements use the group's Index as their base, so their
                    // offsets stay absolute within the whole text.
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindTextElementsInContent(reason.Value, reason.Index, true);
					recognizedElements.Add(recognizedElement);
				}
			}
		}
	}
}
