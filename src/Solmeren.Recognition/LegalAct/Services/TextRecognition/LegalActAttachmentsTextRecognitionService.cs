/*
 * Splits a block of attachments text into a tree of ElementRecognitionModel nodes whose start and
 * end indexes are absolute positions in the text the caller passed in. FindAttachments takes one
 * attachment at a time and recurses on the rest. Each attachment is split into an optional metric
 * part and a content part. The metric is parsed for a unit value and an attachment reference, and
 * the content is handed to the injected content recognition service. Every step passes a start
 * offset along, so positions found inside substrings stay relative to the outermost text.
 */
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition;

public class LegalActAttachmentsTextRecognitionService : LegalActBaseTextRecognitionService, ILegalActAttachmentsTextRecognitionService
{
    private ILegalActContentTextRecognitionService _legalActContentTextRecognitionService = null!;

    public LegalActAttachmentsTextRecognitionService(ILegalActContentTextRecognitionService legalActContentTextRecognitionService)
    {
        _legalActContentTextRecognitionService = legalActContentTextRecognitionService;
        // null to moze byc, dlatego, ze na etapie tworzenia instancji tej klasy nie ma jeszcze ILegalActContentTextRecognitionService
        if (_legalActContentTextRecognitionService.IsNull())
        {
            _legalActContentTextRecognitionService = new LegalActContentTextRecognitionService(null!, null, null);
        }
    }

    #region GET_GROUP_BY_PATTERN

    /// <summary>
    /// Public entry point. The returned list holds one Attachment element per attachment found, in
    /// text order, and each one carries its metric and content children.
    /// </summary>
    public List<ElementRecognitionModel> FindElementsInAttachments(string attachmentsValue, int index, bool findPublisher = true)
    {
        return FindAttachments(attachmentsValue, index, findPublisher);
    }

    /// <summary>
    /// Tries six attachment metric patterns in a fixed order and keeps the first one that matches,
    /// so moving a pattern earlier changes which groups are read for text that several patterns
    /// accept. If nothing matches, or both UNIT_VALUE and ATTACHMENT_REF are empty, the result is
    /// an empty list.
    /// </summary>
    public List<ElementRecognitionModel> FindElementsInAttachmentMetric(string attachmentMetric, int startIndex)
    {
        var results = new List<ElementRecognitionModel>();

        var regex = new Regex(LegalActPatterns.AttachmentMetricPattern, regOptionsWithSingleLine);
        Match match = regex.Match(attachmentMetric);

        if (!match.Success)
        {
            regex = new Regex(LegalActPatterns.AttachmentMetricFullWithRefDatePattern, regOptionsWithSingleLine);
            match = regex.Match(attachmentMetric);
        }

        if (!match.Success)
        {
            regex = new Regex(LegalActPatterns.AttachmentMetricWithOptionalNumberWithRefDatePattern, regOptionsWithSingleLine);
            match = regex.Match(attachmentMetric);
        }

        if (!match.Success)
        {
            regex = new Regex(LegalActPatterns.AttachmentMetricWithOptionalRefPattern, regOptionsWithSingleLine);
            match = regex.Match(attachmentMetric);
        }
        if (!match.Success)
        {
            regex = new Regex(LegalActPatterns.AttachmentMetricWithOptionalNumberPattern, regOptionsWithSingleLine);
            match = regex.Match(attachmentMetric);
        }
        if (!match.Success)
        {
            regex = new Regex(LegalActPatterns.AttachmentMetricWithOptionalNumberAndOtherRefTypesPattern, regOptionsWithSingleLine);
            match = regex.Match(attachmentMetric);
        }
        if (match.Success)
        {
            // Both groups are shifted by startIndex, so the caller must pass the position at which
            // attachmentMetric begins in the outer text.
            Group group = GetGroup(match.Groups, "UNIT_VALUE");
            if (group.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.UnitValue, group, startIndex);
                results.Add(recognizedElement);
            }

            group = GetGroup(match.Groups, "ATTACHMENT_REF");
            if (group.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.AttachmentRef, group, startIndex);
                results.Add(recognizedElement);

                var text = group.Value;
                // The reference text is split further into act type, date, number and legislative
                // body, which are added as children of the reference element rather than to
                // results.
                SetMetricElementsBySimpleRegExpForAttachmentRef(startIndex, recognizedElement, text);
            }
        }

        return results;
    }

    /// <summary>
    /// Wraps all of the remaining attachment text as one AttachmentContent element and appends it
    /// to the caller's list. Nothing is added for an empty string, because the pattern needs at
    /// least one character.
    /// </summary>
    public void SetAttachmentContent(string attachmentValue, int startIndex, bool findPublisher, List<ElementRecognitionModel> results)
    {
        var regex = new Regex(@"^.+$", regOptionsWithSingleLine);
        Match match = regex.Match(attachmentValue);

        if (match.Success)
        {
            Group group = match.Groups[0];
            if (group.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.AttachmentContent, group, startIndex);

                // Text that matches the units pattern is parsed as full act content, with
                // publisher lookup as requested. Other text only has its text elements found.
                if (HasUnits(recognizedElement.OriginalText))
                {
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindElementsInActContent(recognizedElement.OriginalText, recognizedElement.StartIndex, findPublisher);
                }
                else
                {
                    recognizedElement.RecognizedElements = _legalActContentTextRecognitionService.FindTextElementsInContent(recognizedElement.OriginalText, recognizedElement.StartIndex, true);
                }

                results.Add(recognizedElement);
            }
        }
    }

    #endregion

    #region PRIVATE_METHODS

    /// <summary>
    /// Reads the first attachment from the text. When the NEXT_ATTACHMENT group is non-empty, it
    /// cuts the text at that group and recurses, so each call handles one attachment and the list
    /// is built in text order. Recursion depth grows with the number of attachments.
    /// </summary>
    private List<ElementRecognitionModel> FindAttachments(string attachmentsValue, int index, bool findPublisher)
    {
        var results = new List<ElementRecognitionModel>();

        var regex = new Regex(LegalActPatterns.AttachmentsPattern, regOptionsWithSingleLine);
        Match match = regex.Match(attachmentsValue);

        if (match.Success)
        {
            Group group = GetGroup(match.Groups, "ATTACHMENT");
            if (group.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.Attachment, group, index);
                recognizedElement.RecognizedElements = FindElementsInAttachment(recognizedElement.OriginalText, recognizedElement.StartIndex, findPublisher);
                results.Add(recognizedElement);
            }

            group = GetGroup(match.Groups, "NEXT_ATTACHMENT");
            if (group.Length > 0)
            {
                // For example, if the next attachment starts at position 40 of this text and index
                // is 100, the recursive call gets the text from position 40 and an index of 140,
                // which keeps its positions absolute.
                attachmentsValue = attachmentsValue.Substring(group.Index);

                var elements = FindAttachments(attachmentsValue, index + group.Index, findPublisher);

                results.AddRange(elements);
            }
        }

        return results;
    }

    /// <summary>
    /// Separates an optional leading metric, found by the table metric pattern, from the attachment
    /// content. The results hold the metric element first, when one is found, followed by the
    /// content element.
    /// </summary>
    private List<ElementRecognitionModel> FindElementsInAttachment(string attachmentValue, int startIndex, bool findPublisher)
    {
        var results = new List<ElementRecognitionModel>();
        var attachmentContentIndex = startIndex;

        var regex = new Regex(LegalActPatterns.AttachmentMetricFromTablePattern, regOptionsWithSingleLine);
        Match match = regex.Match(attachmentValue);

        if (match.Success)
        {
            Group group = GetGroup(match.Groups, "ATTACHMENT_METRIC");
            if (group.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.AttachmentMetric, group, startIndex);
                recognizedElement.RecognizedElements = FindElementsInAttachmentMetric(recognizedElement.OriginalText, recognizedElement.StartIndex);
                results.Add(recognizedElement);
            }

            // Everything up to the end of the whole match is dropped, not just the metric group,
            // and startIndex moves by the same amount so the content's positions stay absolute.
            // For example, a match at 0 of length 25 with startIndex 300 leaves content starting
            // at 325.
            attachmentValue = attachmentValue.Substring(match.Index + match.Length);
            startIndex += match.Index + match.Length;
        }
        else
        {
            attachmentValue = GetAttachmentContentWithoutMetric(attachmentValue, startIndex, results, ref attachmentContentIndex);
            startIndex = attachmentContentIndex;
        }

        // Runs after both branches, so a content element is added whether or not a metric was
        // found.
        SetAttachmentContent(attachmentValue, startIndex, findPublisher, results);
        

        return results;
    }

    private string GetAttachmentContentWithoutMetric(string attachmentValue, int startIndex, List<ElementRecognitionModel> results, ref int attachmentContentIndex)
    {
        return attachmentValue;
    }

    /// <summary>
    /// Decides, for SetAttachmentContent, between full act-content parsing and plain text-element
    /// parsing.
    /// </summary>
    private bool HasUnits(string value)
    {
        var regex = new Regex(LegalActPatterns.HasUnitsPattern, regOptionsWithSingleLine);
        return regex.IsMatch(value);
    }

    #endregion
}
