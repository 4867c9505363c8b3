/*
 * Helpers over the tree of ElementRecognitionModel nodes built from legal-act XML. They map an XML
 * element's local name to a LegalActElementType and build a readable unit mark from the parent's
 * mark, the element's type mark and its number. GetMainUnitsFromContent finds the ActContent node
 * and hands each child to a recursive depth-first search. That search keeps the top-most Article
 * or Paragraph on every branch and does not descend below it. The methods share no state and can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Extensions;
using Solmeren.Recognition.Shared.Models;
using CommonShared;

namespace Solmeren.Recognition.Shared.Helpers;

public static class ElementRecognitionModelHelper
{
    public static List<ElementRecognitionModel> GetMainUnitsFromContent(List<ElementRecognitionModel> recognizedElements)
    {
        var result = new List<ElementRecognitionModel>();
        // Only the first ActContent node is used and any later ones are ignored; when there is
        // none, the returned list is empty.
        var content = recognizedElements.Where(x => x.ElementType == LegalActElementType.ActContent).FirstOrDefault();
        if(content.IsNotNull())
        {
            foreach (var element in content.RecognizedElements)
            {
                result.AddRange(SearchDescendantsArticlesOrParagraphs(element));
            }
        }

        return result;
    }

    /// <summary>
    /// Matching uses only the local name, so any namespace is ignored, and the comparison is
    /// case-sensitive; names not listed give Unrecognized instead of throwing.
    /// </summary>
    public static LegalActElementType GetRecognizedElementType(XElement nodeElement)
    {
        switch (nodeElement.Name.LocalName)
        {
            case "czesc":
                return LegalActElementType.Part;
            case "ksiega":
                return LegalActElementType.Book;
            case "tyt":
                return LegalActElementType.Title;
            case "dzial":
                return LegalActElementType.Section;
            case "rozdzial":
                return LegalActElementType.Chapter;
            case "oddzial":
                return LegalActElementType.Branch;
            case "artykul":
                return LegalActElementType.Article;
            case "paragraf":
                return LegalActElementType.Paragraph;
            case "ustep":
                return LegalActElementType.SubParagraph;
            case "punkt":
                return LegalActElementType.Point;
            case "litera":
                return LegalActElementType.Letter;
            case "tiret":
                return LegalActElementType.Dash;
            case "podwojne-tiret":
                return LegalActElementType.DoubleDash;
            // Both element names map to the same CommonPart type, and the two table names below
            // likewise both map to Table.
            case "czesc-wspolna-wyliczenia":
            case "pauza":
                return LegalActElementType.CommonPart;
            case "tabela":
            case "tabela-word":
                return LegalActElementType.Table;
            case "akapit":
                return LegalActElementType.ParagraphText;
            case "wielka-litera":
                return LegalActElementType.BigLetter;
            case "cyfra-rzymska":
                return LegalActElementType.RomanNumber;
            case "cytowanie":
                return LegalActElementType.Citation;
            case "podpis":
                return LegalActElementType.Publisher;
            case "uzasadnienie":
                return LegalActElementType.Reason;
            case "srodtytul":
                return LegalActElementType.UnderTheTitle;
            default:
                return LegalActElementType.Unrecognized;
        }
    }

    /// <summary>
    /// The mark is the parent's mark and a space, then the type's mark, then an optional number.
    /// For example, parent "art. 5" and a Point with a UnitValue child whose OriginalText is "2)"
    /// give "art. 5", a space, the point mark, a space and "2)".
    /// </summary>
    public static string GetCurrentElementUnitMark(ElementRecognitionModel elementRecognitionModel,
        string parentElementMark, int childNumber)
    {
        var elementValue = elementRecognitionModel
            .RecognizedElements.FirstOrDefault(x => x.ElementType == LegalActElementType.UnitValue);

        var resultText = new System.Text.StringBuilder();
        if (parentElementMark.IsNotNullOrEmpty())
        {
            resultText.Append(parentElementMark).Append(" ");
        }

        resultText.Append(elementRecognitionModel.ElementType.GetUnitMarkByRecognizedElementType());

        // Dash and DoubleDash always take their number from childNumber and never from UnitValue.
        // Other types prefer the UnitValue text, then a non-zero childNumber; with neither, only
        // the type mark is appended.
        if(elementRecognitionModel.ElementType == LegalActElementType.Dash ||
            elementRecognitionModel.ElementType == LegalActElementType.DoubleDash)
        {
            resultText.Append(" ").Append(Utils.GetDashStringValue(childNumber));
        }
        else if (elementValue.IsNotNull())
        {
            resultText.Append(" ").Append(elementValue.OriginalText);
        }
        else if(childNumber != 0)
        {
            resultText.Append(" ").Append(childNumber);
        }

        return resultText.ToString();
    }

    /// <summary>
    /// Pre-order recursion, so results keep document order; an Article or Paragraph is returned
    /// alone without looking at its children, and a leaf of any other type contributes an empty
    /// list.
    /// </summary>
    private static List<ElementRecognitionModel> SearchDescendantsArticlesOrParagraphs(ElementRecognitionModel element)
    {
        var result = new List<ElementRecognitionModel>();
        if (element.ElementType == LegalActElementType.Article ||
            element.ElementType == LegalActElementType.Paragraph)
        {
            result.Add(element);
            return result;
        }
        else
        {
            if (element.RecognizedElements.Any())
            {
                foreach (var subElement in element.RecognizedElements)
                {
                    result.AddRange(SearchDescendantsArticlesOrParagraphs(subElement));
                }
            }
        }

        return result;
    }
}
