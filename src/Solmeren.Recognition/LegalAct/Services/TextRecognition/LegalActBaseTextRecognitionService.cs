/*
 * Shared helpers for legal act recognition services that turn regex groups into
 * ElementRecognitionModel nodes with an absolute start and an inclusive end position. They also
 * parse a reference text into act type, act date, document number and legislative body, each added
 * as a child of a parent element. The two SetMetricElements methods find the act type first, then
 * hand the rest of the text to one private method. That method reads the date, number and body in
 * that order, trimming the text and moving the offset after each find. The class also holds
 * helpers for runs of newlines and for rejecting matches that follow an act type line.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition;

public abstract class LegalActBaseTextRecognitionService : BaseRecognitionService
{
    /// <summary>
    /// EndIndex is inclusive: a group at 5 with the value "abc" gives 5 to 7, and with startIndex
    /// 100 it gives 105 to 107. An empty group gives an end one less than its start.
    /// </summary>
    protected ElementRecognitionModel CreateRecognizedLegalActElement(LegalActElementType elementType, Group group, int? startIndex = default)
    {
        var originalText = group.Value;
        var elementStartIndex = group.Index;
        var elementEndIndex = group.Index + originalText.Length - 1;

        return CreateRecognizedLegalActElement(elementType, originalText, elementStartIndex, elementEndIndex, startIndex);
    }

    protected ElementRecognitionModel CreateRecognizedLegalActElement(LegalActElementType elementType, string originalText, int elementStartIndex, int elementEndIndex, int? startIndex = default)
    {
        var element = new ElementRecognitionModel 
        { 
            ElementType = elementType, 
            OriginalText = originalText, 
            StartIndex = elementStartIndex, 
            EndIndex = elementEndIndex 
        };

        // Without a startIndex, the positions stay relative to the string the group was matched
        // in.
        if (startIndex.HasValue)
        {
            element.StartIndex += startIndex.Value;
            element.EndIndex += startIndex.Value;
        }

        return element;
    }

    // Jeżeli kończy się na znaki nowego wiersza, to usuń je
    protected void RemoveLastNewLineChar(ElementRecognitionModel recognizedElement)
    {
        // Only one trailing newline is removed per call. EndIndex is recomputed from the shorter
        // text, and StartIndex is kept.
        if (recognizedElement.OriginalText.EndsWith("\n"))
        {
            var lastIndex = recognizedElement.OriginalText.LastIndexOf("\n");
            recognizedElement.OriginalText = recognizedElement.OriginalText.Remove(lastIndex, 1);
            recognizedElement.EndIndex = recognizedElement.StartIndex + (recognizedElement.OriginalText.Length - 1);
        }
    }

    /// <summary>
    /// Looks for an act type in genitive form. Whether or not one is found, the remaining text is
    /// still searched for date, number and legislative body.
    /// </summary>
    protected void SetMetricElementsBySimpleRegExpForAttachmentRef(int startIndex, ElementRecognitionModel parentElement, string text)
    {
        var regex = new Regex(LegalActPatterns.LegalActTypeGenitivePattern, regOptions);
        Match match = regex.Match(text);
        if (match.Success)
        {
            Group group = GetGroup(match.Groups, "LEGAL_ACT_TYPE");
            if (group.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActType, group, startIndex);
                parentElement.RecognizedElements.Add(recognizedElement);

                // The text before and including the type is dropped, and the offset advances by
                // the same amount. For example, a type at 4 of length 11 with startIndex 50 leaves
                // the text from position 15 and a startIndex of 65.
                text = text.Substring(group.Index + group.Length);
                startIndex += group.Index + group.Length;
            }
        }

        SetActDataAndDocumentNumberAndLegislativeBodyIfExist(startIndex, parentElement, text);
    }

    protected void SetMetricElementsBySimpleRegExpF(int startIndex, ElementRecognitionModel parentElement, string text)
    {
        // Same flow as the attachment reference variant, but it matches either the general act
        // type pattern or the rozstrzygniecie_nadzorcze pattern, both captured as LEGAL_ACT_TYPE.
        var regex = new Regex($@"({LegalActPatterns.LegalActTypePattern}|(?<LEGAL_ACT_TYPE>{LegalActInfoPatterns.rozstrzygniecie_nadzorcze}))", regOptions);
        Match match = regex.Match(text);
        if (match.Success)
        {
            Group group = GetGroup(match.Groups, "LEGAL_ACT_TYPE");
            if (group.Length > 0)
            {
                ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActType, group, startIndex);
                parentElement.RecognizedElements.Add(recognizedElement);

                text = text.Substring(group.Index + group.Length);
                startIndex += group.Index + group.Length;
            }
        }

        SetActDataAndDocumentNumberAndLegislativeBodyIfExist(startIndex, parentElement, text);
    }

    /// <summary>
    /// Returns false only when the match starts after position 0 and the text before it has an act
    /// type at its start or at the start of a line. A failed match, or a match at 0, returns true.
    /// </summary>
    protected bool CheckMatchIsCorrect(Match match, string documentString)
    {
        // Jeżeli dopasowany element nie znajduje się na początku dokumentu - so_Body i znajduje się tam typ aktu prawnego lub nazwa dokumentu
        if (match.Success && match.Index > 0)
        {
            var concatStr = documentString.Substring(0, match.Index);

            // Czy występuje typ aktu prawnego przed
            var regex = new Regex(@"(^|\n|\v)" + LegalActInfoPatterns.allLegalActTypesPattern, regOptionsWithSingleLine);
            var isDocumentRepresentation = regex.Match(concatStr).Success;
            if (isDocumentRepresentation)
            {
                // Oznacza to, że można dopasować dane dla doc_Body i dane w doc_Header
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Inserts a zero-width space between adjacent newlines;
    /// ReplaceZeroWidthSpacesBetweenMultipleNewLines undoes this.
    /// </summary>
    protected void ReplaceMultipleNewLines(ref string value)
    {
        // Wielokrotne znaki nowego wiersza
        var regex = new Regex(@"(\n\n)", regOptionsWithSingleLine);

        value = regex.Replace(value, "\n\u200B\n");
        // dwa razy, bo zamienia co drugiego
        value = regex.Replace(value, "\n\u200B\n");
    }

    protected void ReplaceZeroWidthSpacesBetweenMultipleNewLines(ref string value)
    {
        // Wielokrotne znaki nowego wiersza
        var regex = new Regex(@"(\n\u200b\n)", regOptionsWithSingleLine);

        value = regex.Replace(value, "\n\n");
        // dwa razy, bo zamienia co drugiego
        value = regex.Replace(value, "\n\n");
    }

    #region PRIVATE_METHODS

    /// <summary>
    /// Reads, in order, an act date, a document number and a legislative body from the text, adding
    /// each as a child of parentElement. After each find, the text is cut in one of two ways. If
    /// the match starts beyond the first two characters, only the text before it is kept. Otherwise
    /// the text after it is kept and the offset moves past the new element, so the next search sees
    /// only the remaining part.
    /// </summary>
    private void SetActDataAndDocumentNumberAndLegislativeBodyIfExist(int startIndex, ElementRecognitionModel parentElement, string text)
    {
        // Data, o którym mowa poniżej
        var regex = new Regex(LegalActInfoPatterns.dataAktu, regOptions);
        Match match = regex.Match(text);
        Group group = GetGroup(match.Groups, "DATE");
        if (group.Length > 0)
        {
            ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActDate, group, startIndex);
            parentElement.RecognizedElements.Add(recognizedElement);

            if (group.Index > 1)
            {
                // błąd - typ aktu prawnego jest po dacie aktu prawnego
                text = text.Substring(0, match.Index);
            }
            else
            {
                // Zaczynamy szukać nowego numeru od miejsca, w którym skończyła się data.
                text = text.Substring(match.Index + match.Length);
                startIndex = recognizedElement.StartIndex + recognizedElement.Length;
            }
        }

        // If the plain number pattern leaves DOCUMENT_NUMBER empty, the optional-number pattern is
        // tried on the same text.
        regex = new Regex(LegalActInfoPatterns.documentNumberOnly, regOptions);
        match = regex.Match(text);
        // Obsługa tego, że numer może być opcjonalny i zamknięty w nawiasie
        group = GetGroup(match.Groups, "DOCUMENT_NUMBER");
        if (group.Length == 0)
        {
            regex = new Regex(LegalActInfoPatterns.documentNumberOptionalOnly, regOptions);
            match = regex.Match(text);
            group = GetGroup(match.Groups, "DOCUMENT_NUMBER");
        }

        if (group.Length > 0)
        {
            ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegalActNumber, group, startIndex);
            parentElement.RecognizedElements.Add(recognizedElement);

            // This step tests the index of the whole match, while the date step tests the index of
            // the DATE group.
            if (match.Index > 1)
            {
                text = text.Substring(0, match.Index);
            }
            else
            {
                // Zaczynamy szukać numeru od miejsca, w którym skończył się numer.
                text = text.Substring(match.Index + match.Length);
                startIndex = recognizedElement.StartIndex + recognizedElement.Length;
            }
        }

        if (text.IsNotNullOrEmpty())
        {
            // Takes the first line segment of what is left as the legislative body. If that
            // segment is only whitespace, nothing is added, even when later lines hold text.
            regex = new Regex(@"(\n|\v|^)(?<VALUE>.+?)(\n|\v|$)", regOptionsWithSingleLine);
            match = regex.Match(text);
            if (match.Success)
            {
                group = GetGroup(match.Groups, "VALUE");
                if (group.Success && group.Value.Trim().IsNotNullOrEmpty())
                {

                    ElementRecognitionModel recognizedElement = CreateRecognizedLegalActElement(LegalActElementType.LegislativeBody, group, startIndex);
                    parentElement.RecognizedElements.Add(recognizedElement);
                }
            }
        }
    }

    #endregion
}
