/*
 * Classifies document text by running regex patterns for a legal act (with or without its legal
 * basis), a law, an announcement and an attachment, and turns the named groups of the match into
 * ElementRecognitionModel entries. RecognizeDocument runs every matcher and hands off to the
 * recognizer whose match starts earliest; that recognizer matches again and fills a new
 * LegalActRecognitionModel. Deeper parsing of each group goes to one of four injected services. A
 * null list of element types means every type is extracted, and a match rejected by
 * CheckMatchIsCorrect comes back as null.
 */
namespace Solmeren.Recognition.LegalAct.Services.TextRecognition;

using Solmeren.Recognition.LegalAct.Consts.Patterns;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.LegalAct.Models;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

public class LegalActTextRecognitionService : LegalActBaseTextRecognitionService, ILegalActTextRecognitionService
{
    /// <summary>
    /// These services do the second-level parsing of metric, act content and attachments, and
    /// supply a replacement pattern for a law's act content and attachments; they are only read
    /// after construction.
    /// </summary>
    private readonly ILegalActMetricTextRecognitionService _legalActMetricTextRecognitionService;
    private readonly ILegalActContentTextRecognitionService _legalActContentTextRecognitionService;
    private readonly ILegalActAttachmentsTextRecognitionService _legalActAttachmentsTextRecognitionService;
    private readonly ILegalActAmendingTextRecognitionService _legalActAmendingTextRecognitionService;

    public LegalActTextRecognitionService(
        ILegalActMetricTextRecognitionService legalActMetricTextRecognitionService,
        ILegalActContentTextRecognitionService legalActContentTextRecognitionService,
        ILegalActAttachmentsTextRecognitionService legalActAttachmentsTextRecognitionService,
        ILegalActAmendingTextRecognitionService legalActAmendingTextRecognitionService)
    {
        // Each dependency falls back to a default instance when the argument IsNull(), so every
        // field is assigned; the content and attachments defaults receive null for their own
        // constructor arguments.
        this._legalActMetricTextRecognitionService = legalActMetricTextRecognitionService;
        if (this._legalActMetricTextRecognitionService.IsNull())
        {
            this._legalActMetricTextRecognitionService = new LegalActMetricTextRecognitionService();
        }

        this._legalActContentTextRecognitionService = legalActContentTextRecognitionService;
        if (this._legalActContentTextRecognitionService.IsNull())
        {
            this._legalActContentTextRecognitionService = new LegalActContentTextRecognitionService(null, null, null);
        }

        this._legalActAttachmentsTextRecognitionService = legalActAttachmentsTextRecognitionService;
        if (this._legalActAttachmentsTextRecognitionService.IsNull())
        {
            this._legalActAttachmentsTextRecognitionService = new LegalActAttachmentsTextRecognitionService(null);
        }

        this._legalActAmendingTextRecognitionService = legalActAmendingTextRecognitionService;
        if (this._legalActAmendingTextRecognitionService.IsNull())
        {
            this._legalActAmendingTextRecognitionService = new LegalActAmendingTextRecognitionService();
        }
    }

    /// <summary>
    /// The null check comes before Success because MatchLegalAct returns null for a match that
    /// CheckMatchIsCorrect rejects; the other Is methods follow the same shape.
    /// </summary>
    public bool IsLegalAct(string documentString)
    {
        var match = MatchLegalAct(documentString);
        if (match.IsNotNull() && match.Success)
        {
            return true;
        }

        return false;
    }

    public bool IsLaw(string documentString)
    {
        var match = this.MatchLaw(documentString);
        if (match.IsNotNull() && match.Success)
        {
            return true;
        }

        return false;
    }

    public bool IsAnnouncement(string documentString)
    {
        var match = this.MatchAnnouncement(documentString);
        if (match.IsNotNull() && match.Success)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Uses MatchAttachment, so a match with either attachment pattern counts.
    /// </summary>
    public bool IsAttachment(string documentString)
    {
        var match = this.MatchAttachment(documentString);
        if (match.IsNotNull() && match.Success)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns a new model even when nothing matches, with every flag false and no elements, unlike
    /// RecognizeDocument, which returns null.
    /// </summary>
    public LegalActRecognitionModel Recognize(string documentString, bool withoutLegalBasis = false, List<LegalActElementType> elementsToRecognize = null)
    {
        var result = new LegalActRecognitionModel();
        
        var match = MatchLegalAct(documentString);
        // MatchLegalAct has already run; withoutLegalBasis replaces its result with that of the
        // without-legal-basis pattern or its standing fallback.
        if (withoutLegalBasis)
        {
            match = this.MatchLegalActWithoutLegalBasis(documentString);
        }

        if (match.IsNotNull() && match.Success)
        {
            result.IsLegalAct = true;
            this.SetRecognizedLegalActBaseElements(match, result.RecognizedElements, elementsToRecognize);
        }

        return result;
    }

    /// <summary>
    /// Same shape as Recognize for the law pattern; the law path extracts no legal basis element.
    /// </summary>
    public LegalActRecognitionModel RecognizeLaw(string documentString, List<LegalActElementType> elementsToRecognize = null)
    {
        var result = new LegalActRecognitionModel();

        var match = this.MatchLaw(documentString);
        if (match.IsNotNull() && match.Success)
        {
            result.IsLaw = true;
            this.SetRecognizedLawBaseElements(match, result.RecognizedElements, elementsToRecognize);
        }

        return result;
    }

    /// <summary>
    /// A null documentString throws a NullReferenceException at EndsWith; the padded text is then
    /// recognized for every element type, since null is passed as the list.
    /// </summary>
    public LegalActRecognitionModel RecognizeDocument(string documentString)
    {
        // Appending "\n", plus a second one when the text already ends in "\n", means the document
        // always ends with at least two newlines. Example: "solmeren" becomes "solmeren\n" and
        // "solmeren\n" becomes "solmeren\n\n\n".
        if (documentString.EndsWith("\n"))
        {
            documentString += "\n";
        }

        documentString += "\n";
        return this.RecognizeDocument(documentString, null);
    }

    /// <summary>
    /// Chooses the document kind by position, not by a fixed priority: all five matchers run over
    /// the whole text and the successful match with the smallest Index wins. Example: a law match
    /// at index 0 and a legal-act match at index 250 send the text to RecognizeLaw. Returns null
    /// when no matcher succeeds.
    /// </summary>
    public LegalActRecognitionModel RecognizeDocument(string documentString, List<LegalActElementType> elementsToRecognize)
    {
        // The insertion order below is also the tie-break: OrderBy is a stable sort, so when two
        // matches start at the same Index the earlier-added kind (legal act, without legal basis,
        // law, announcement, attachment) is chosen.
        var foundMatches = new List<Match>();
        var matchLegalAct = MatchLegalAct(documentString);
        if (matchLegalAct.IsNotNull() && matchLegalAct.Success)
        {
            foundMatches.Add(matchLegalAct);
        }

        var matchLegalActWithoutLegalBasis = MatchLegalActWithoutLegalBasis(documentString);
        if (matchLegalActWithoutLegalBasis.IsNotNull() && matchLegalActWithoutLegalBasis.Success)
        {
            foundMatches.Add(matchLegalActWithoutLegalBasis);
        }

        var matchLaw = MatchLaw(documentString);
        if (matchLaw.IsNotNull() && matchLaw.Success)
        {
            foundMatches.Add(matchLaw);
        }

        var matchAnnouncement = MatchAnnouncement(documentString);
        if (matchAnnouncement.IsNotNull() && matchAnnouncement.Success)
        {
            foundMatches.Add(matchAnnouncement);
        }

        var matchAttachment = MatchAttachment(documentString);
        if (matchAttachment.IsNotNull() && matchAttachment.Success)
        {
            foundMatches.Add(matchAttachment);
        }

        // Match is a class, so the == comparisons below compare references and identify which
        // matcher produced firstMatch.
        var firstMatch = foundMatches.OrderBy(x => x.Index).FirstOrDefault();
        if (firstMatch.IsNotNull())
        {
            // Each branch calls the matching recognizer, which runs its pattern again over the
            // same text instead of reusing firstMatch.
            if (firstMatch == matchLegalAct)
            {
                return Recognize(documentString, elementsToRecognize: elementsToRecognize);
            }
            else if (firstMatch == matchLegalActWithoutLegalBasis)
            {
                return Recognize(documentString, withoutLegalBasis: true, elementsToRecognize: elementsToRecognize);
            }
            else if (firstMatch == matchLaw)
            {
                return RecognizeLaw(documentString, elementsToRecognize);
            }
            else if (firstMatch == matchAnnouncement)
            {
                return this.RecognizeAnnouncement(documentString, elementsToRecognize);
            }
            else if (firstMatch == matchAttachment)
            {
                return this.RecognizeAttachment(documentString, elementsToRecognize);
            }
        }

        return null;
    }

    /// <summary>
    /// Picks by fixed order, not by position: the legal-act pattern first, then the announcement
    /// pattern; law, attachment and the without-legal-basis patterns are not consulted, and null is
    /// returned when neither matches. Only the LegalBasis element is requested.
    /// </summary>
    public LegalActRecognitionModel RecognizeDocumentLegalBasis(string documentString)
    {
        var elementsToRecognize = new List<LegalActElementType>
        {
            LegalActElementType.LegalBasis
        };

        if (IsLegalAct(documentString))
        {
            return this.Recognize(documentString, elementsToRecognize: elementsToRecognize);
        }
        else if (IsAnnouncement(documentString))
        {
            return this.RecognizeAnnouncement(documentString, elementsToRecognize);
        }

        return null;
    }

    /// <summary>
    /// Calls the two-argument RecognizeDocument, so the text is not padded with newlines, and asks
    /// only for the Metric element.
    /// </summary>
    public LegalActRecognitionModel RecognizeDocumentMetric(string documentString)
    {
        var elementsToRecognize = new List<LegalActElementType>
        {
            LegalActElementType.Metric
        };

        return this.RecognizeDocument(documentString, elementsToRecognize);
    }

    /// <summary>
    /// Returns a new model with IsAnnouncement false and no elements when the pattern does not
    /// match.
    /// </summary>
    public LegalActRecognitionModel RecognizeAnnouncement(string documentString, List<LegalActElementType> elementsToRecognize = null)
    {
        var result = new LegalActRecognitionModel();

        var match = MatchAnnouncement(documentString);
        if (match.IsNotNull() && match.Success)
        {
            result.IsAnnouncement = true;
            SetRecognizedAnnouncementBaseElements(match, result.RecognizedElements, elementsToRecognize);
        }

        return result;
    }

    /// <summary>
    /// Tries the without-legal-basis pattern and, if it fails, the standing pattern; whichever
    /// match results is then checked, and null comes back if CheckMatchIsCorrect rejects it.
    /// </summary>
    private Match MatchLegalActWithoutLegalBasis(string documentString)
    {
        var regex = new Regex(LegalActPatterns.LegalActFragmentsWithoutLegalBasisPattern, this.regOptionsWithSingleLine);
        var match = regex.Match(documentString);
        if (!match.Success)
        {
            var regexStanding = new Regex(LegalActPatterns.LegalActFragmentsWithStandingPattern, this.regOptionsWithSingleLine);
            match = regexStanding.Match(documentString);
        }

        if (!this.CheckMatchIsCorrect(match, documentString))
        {
            match = null;
        }

        return match;
    }

    /// <summary>
    /// Private, so it is reached only from RecognizeDocument.
    /// </summary>
    private LegalActRecognitionModel RecognizeAttachment(string documentString, List<LegalActElementType> elementsToRecognize = null)
    {
        var result = new LegalActRecognitionModel();

        var match = MatchAttachment(documentString);
        if (match.IsNotNull() && match.Success)
        {
            result.IsAttachment = true;
            this.SetRecognizedAttachmentBaseElements(match, result.RecognizedElements, elementsToRecognize);
        }

        return result;
    }

    /// <summary>
    /// Each matcher builds a new Regex per call with the inherited regOptionsWithSingleLine and
    /// replaces a match that CheckMatchIsCorrect rejects with null, so callers test for null before
    /// Success.
    /// </summary>
    private Match MatchLegalAct(string documentString)
    {
        var regex = new Regex(LegalActPatterns.LegalActFragmentsPattern, this.regOptionsWithSingleLine);
        var match = regex.Match(documentString);
        if (!this.CheckMatchIsCorrect(match, documentString))
        {
            match = null;
        }

        return match;
    }

    private Match MatchLaw(string documentString)
    {
        var regex = new Regex(LegalActPatterns.LawFragmentsPattern, this.regOptionsWithSingleLine);
        var match = regex.Match(documentString);
        if (!this.CheckMatchIsCorrect(match, documentString))
        {
            match = null;
        }

        return match;
    }

    private Match MatchAnnouncement(string documentString)
    {
        var regex = new Regex(LegalActPatterns.AnnouncementFragmentsPattern, this.regOptionsWithSingleLine);
        var match = regex.Match(documentString);
        if (!this.CheckMatchIsCorrect(match, documentString))
        {
            match = null;
        }

        return match;
    }
    
    /// <summary>
    /// The pattern with a reference date is tried first, so it is used whenever it succeeds.
    /// </summary>
    private Match MatchAttachment(string documentString)
    {
        var regexWithRefDate = new Regex(LegalActPatterns.AttachmentWithRefDatePattern, this.regOptionsWithSingleLine);
        var match = regexWithRefDate.Match(documentString);
        if (!match.Success)
        {
            var regex = new Regex(LegalActPatterns.AttachmentPattern, this.regOptionsWithSingleLine);
            match = regex.Match(documentString);
        }

        if (!this.CheckMatchIsCorrect(match, documentString))
        {
            match = null;
        }

        return match;
    }

    /// <summary>
    /// Builds up to four elements from a legal-act match, in order metric, legal basis, act
    /// content, attachments. Each is added only when requested and its group is non-empty;
    /// elementsToGet null requests all. Each sub-service gets the group's Value and its Index, its
    /// offset in the matched document string.
    /// </summary>
    private void SetRecognizedLegalActBaseElements(
        Match matchLegalAct,
        List<ElementRecognitionModel> recognizedElements,
        List<LegalActElementType> elementsToGet = null)
    {
        var gettingMetric = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Metric);
        var gettingLegalBasis = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.LegalBasis);
        var gettingActContent = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.ActContent);
        var gettingAttachments = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Attachment);

        var metricGroup = this.GetGroup(matchLegalAct.Groups, "METRIC");
        if (metricGroup.Length > 0 && gettingMetric)
        {
            var metricElement = CreateRecognizedLegalActElement(LegalActElementType.Metric, metricGroup);
            metricElement.RecognizedElements = this._legalActMetricTextRecognitionService.FindElementsInMetric(metricGroup.Value, metricGroup.Index);

            // When the metric service returns an empty list, SetMetricElementsBySimpleRegExpF
            // fills the metric element instead; a null result gets no fallback and stays null.
            if (metricElement.RecognizedElements.IsNotNull() && !metricElement.RecognizedElements.Any())
            {
                SetMetricElementsBySimpleRegExpF(metricGroup.Index, metricElement, metricGroup.Value);
            }

            recognizedElements.Add(metricElement);
        }

        var legalBasisGroup = this.GetGroup(matchLegalAct.Groups, "LEGAL_BASIS");
        if (legalBasisGroup.Length > 0 && gettingLegalBasis)
        {
            var legalBasis = CreateRecognizedLegalActElement(LegalActElementType.LegalBasis, legalBasisGroup);
            // The legal-act path trims the legal basis with RemoveLastNewLineChar; the
            // announcement path adds it untrimmed.
            RemoveLastNewLineChar(legalBasis);
            recognizedElements.Add(legalBasis);
        }

        if (gettingActContent)
        {
            var actContentGroup = this.GetGroup(matchLegalAct.Groups, "ACT_CONTENT");
            if (actContentGroup.Length > 0)
            {
                var actContent = CreateRecognizedLegalActElement(LegalActElementType.ActContent, actContentGroup);
                // The legal-act path passes true as the third argument to the content and
                // attachments services, while the law and announcement paths pass false.
                actContent.RecognizedElements = this._legalActContentTextRecognitionService.FindElementsInActContent(actContentGroup.Value, actContentGroup.Index, true);
                recognizedElements.Add(actContent);
            }
        }

        if (gettingAttachments)
        {
            var attachmentGroup = this.GetGroup(matchLegalAct.Groups, "ATTACHMENTS");
            if (attachmentGroup.Length > 0)
            {
                var attachments = CreateRecognizedLegalActElement(LegalActElementType.Attachment, attachmentGroup);
                attachments.RecognizedElements = this._legalActAttachmentsTextRecognitionService.FindElementsInAttachments(attachmentGroup.Value, attachmentGroup.Index, true);
                recognizedElements.Add(attachments);
            }
        }
    }

    /// <summary>
    /// Handles a law match: no legal-basis element, the metric is parsed with
    /// FindElementsInLawMetric without the simple-regex fallback, and the act content and
    /// attachments groups may be replaced by the amending check before use.
    /// </summary>
    private void SetRecognizedLawBaseElements(
        Match matchLegalAct,
        List<ElementRecognitionModel> recognizedElements,
        List<LegalActElementType> elementsToGet = null)
    {
        var gettingMetric = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Metric);
        var gettingActContent = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.ActContent);
        var gettingAttachments = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Attachment);
        
        var metricGroup = this.GetGroup(matchLegalAct.Groups, "METRIC");
        if (metricGroup.Length > 0 && gettingMetric)
        {
            var metricElement = CreateRecognizedLegalActElement(LegalActElementType.Metric, metricGroup);
            metricElement.RecognizedElements = _legalActMetricTextRecognitionService.FindElementsInLawMetric(metricGroup.Value, metricGroup.Index);

            recognizedElements.Add(metricElement);
        }
        
        // Both groups stay null unless act content or attachments are requested; the getting tests
        // come first in each condition below, so a null group is never read.
        Group attachmentsGroup = null;
        Group actContentGroup = null;
        if (gettingActContent || gettingAttachments)
        {
            // The law match's Value is passed as the text, not the whole document, so groups from
            // any replacement match carry indexes within that value.
            this.CheckAttachmentIsAmendingAndSetCorrectGroups(matchLegalAct.Value, matchLegalAct, ref actContentGroup, ref attachmentsGroup);
        }

        if (gettingActContent && actContentGroup.Length > 0)
        {
            var actContent = CreateRecognizedLegalActElement(LegalActElementType.ActContent, actContentGroup);
            actContent.RecognizedElements = this._legalActContentTextRecognitionService.FindElementsInActContent(
                actContentGroup.Value,
                actContentGroup.Index,
                false);

            recognizedElements.Add(actContent);
        }

        if (gettingAttachments && attachmentsGroup.Length > 0)
        {
            var attachments = CreateRecognizedLegalActElement(LegalActElementType.Attachment, attachmentsGroup);
            attachments.RecognizedElements = this._legalActAttachmentsTextRecognitionService.FindElementsInAttachments(
                attachmentsGroup.Value,
                attachmentsGroup.Index,
                false);

            recognizedElements.Add(attachments);
        }
    }

    /// <summary>
    /// Starts from the match's ACT_CONTENT and ATTACHMENTS groups. While the attachments group has
    /// text, the amending service may supply a replacement pattern; if it is non-empty and matches
    /// the text, the method calls itself with the new match, and that call overwrites both ref
    /// groups. Recursion stops at an empty attachments group, an empty pattern or a failed match,
    /// leaving the last groups in place.
    /// </summary>
    private void CheckAttachmentIsAmendingAndSetCorrectGroups(string text, Match match, ref Group actContentGroup, ref Group attachmentsGroup)
    {
        actContentGroup = this.GetGroup(match.Groups, "ACT_CONTENT");
        attachmentsGroup = this.GetGroup(match.Groups, "ATTACHMENTS");
        if (attachmentsGroup.Value.IsNotNullOrEmpty())
        {
            var newRegex = this._legalActAmendingTextRecognitionService
                .GetCorrectRegexStringForActContentAndAttachments(match.Groups, actContentGroup, attachmentsGroup);

            if (newRegex.IsNotNullOrEmpty())
            {
                var regex = new Regex(newRegex, this.regOptionsWithSingleLine);
                // Reassigning match changes only this call's parameter; the caller's Match is
                // untouched.
                match = regex.Match(text);
                if (match.Success)
                {
                    this.CheckAttachmentIsAmendingAndSetCorrectGroups(text, match, ref actContentGroup, ref attachmentsGroup);
                }
            }
        }
    }

    /// <summary>
    /// Handles an announcement match; unlike the legal-act path the metric has no simple-regex
    /// fallback and the legal basis is not trimmed.
    /// </summary>
    private void SetRecognizedAnnouncementBaseElements(
        Match matchLegalAct,
        List<ElementRecognitionModel> recognizedElements,
        List<LegalActElementType> elementsToGet = null)
    {
        var gettingMetric = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Metric);
        var gettingLegalBasis = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.LegalBasis);
        var gettingActContent = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.ActContent);
        var gettingAttachments = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Attachment);

        var metricGroup = this.GetGroup(matchLegalAct.Groups, "METRIC");
        if (metricGroup.Length > 0 && gettingMetric)
        {
            var metricElement = CreateRecognizedLegalActElement(LegalActElementType.Metric, metricGroup);
            metricElement.RecognizedElements = this._legalActMetricTextRecognitionService.FindElementsInAnnouncementMetric(metricGroup.Value, metricGroup.Index);
            recognizedElements.Add(metricElement);
        }

        // Stays null when the legal basis is not requested; the gettingLegalBasis test guards the
        // Length read below.
        Group legalBasisGroup = null;
        if (gettingLegalBasis)
        {
            legalBasisGroup = this.GetGroup(matchLegalAct.Groups, "LEGAL_BASIS");
            if (legalBasisGroup.Length > 0)
            {
                var legalBasis = CreateRecognizedLegalActElement(LegalActElementType.LegalBasis, legalBasisGroup);
                recognizedElements.Add(legalBasis);
            }
        }

        // Act content is also parsed when the legal basis was asked for but its group is empty.
        // Example: RecognizeDocumentLegalBasis on an announcement without a legal basis still
        // returns the act content element.
        if (gettingActContent || (gettingLegalBasis && legalBasisGroup.Length == 0))
        {
            var actContentGroup = this.GetGroup(matchLegalAct.Groups, "ACT_CONTENT");
            if (actContentGroup.Length > 0)
            {
                var actContent = CreateRecognizedLegalActElement(LegalActElementType.ActContent, actContentGroup);
                actContent.RecognizedElements = this._legalActContentTextRecognitionService.FindElementsInActContent(
                    actContentGroup.Value,
                    actContentGroup.Index,
                    false);

                recognizedElements.Add(actContent);
            }
        }

        if (gettingAttachments)
        {
            var attachmentGroup = this.GetGroup(matchLegalAct.Groups, "ATTACHMENTS");
            if (attachmentGroup.Length > 0)
            {
                var attachments = CreateRecognizedLegalActElement(LegalActElementType.Attachment, attachmentGroup);
                attachments.RecognizedElements = this._legalActAttachmentsTextRecognitionService.FindElementsInAttachments(
                    attachmentGroup.Value,
                    attachmentGroup.Index,
                    false);

                recognizedElements.Add(attachments);
            }
        }
    }

    /// <summary>
    /// Handles an attachment match: only the ATTACHMENT_METRIC group is read, and everything after
    /// it in the match becomes the attachment content.
    /// </summary>
    private void SetRecognizedAttachmentBaseElements(
        Match matchLegalAct,
        List<ElementRecognitionModel> recognizedElements,
        List<LegalActElementType> elementsToGet = null)
    {
        var gettingMetric = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Metric);
        var gettingActContent = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.ActContent);
        var gettingAttachments = elementsToGet.IsNull() || elementsToGet.Contains(LegalActElementType.Attachment);

        var attachmentContent = string.Empty;
        var attachmentContentFoundIndex = 0;
        var metricGroup = this.GetGroup(matchLegalAct.Groups, "ATTACHMENT_METRIC");
        // Without a metric group attachmentContent stays empty, so nothing is added even when
        // attachments are requested.
        if (metricGroup.Length > 0)
        {
            // The offset is relative to the match, not the document: a match at index 100 with the
            // metric at 110, length 40, gives 110 - 100 + 40 = 50, and the content is Value from
            // position 50.
            attachmentContentFoundIndex = metricGroup.Index - matchLegalAct.Index + metricGroup.Length;
            attachmentContent = matchLegalAct.Value.Substring(attachmentContentFoundIndex);

            if (gettingMetric)
            {
                var metricElement = CreateRecognizedLegalActElement(LegalActElementType.Metric, metricGroup);
                metricElement.RecognizedElements = this._legalActAttachmentsTextRecognitionService.FindElementsInAttachmentMetric(metricGroup.Value, metricGroup.Index);
                recognizedElements.Add(metricElement);
            }
        }

        // The offset passed here is that match-relative position, while the metric above uses the
        // group's document Index; this step depends on gettingAttachments, not on gettingMetric.
        if (gettingAttachments && attachmentContent.IsNotNullOrEmpty())
        {
            this._legalActAttachmentsTextRecognitionService.SetAttachmentContent(attachmentContent, attachmentContentFoundIndex, false, recognizedElements);
        }
    }
}
