/*
 * Moves a common part, the trailing text that follows a list of subunits, from the last subunit up
 * to its parent, changing the element tree in place. FixCommonPartForRecognizedElementChildren
 * first checks with HasChildrenCanHaveCommonPart that the element has list-type children. It then
 * takes the last child and asks GetUnrecognizedOrDashElementInChildren for that child's only
 * non-unit element. A dash, or unrecognized text matching the common-part pattern, is then
 * detached, retyped as CommonPart and appended to the parent, and the last child's text and end
 * index are cut back to where it began.
 */
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Interfaces;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.Shared.Services
{
    public class CommonPartService : BaseRecognitionService, ICommonPartService

    {
        /// <summary>
        /// Wyrażenie regularne dla części wspólnej
        /// </summary>
        private string _commonPartPattern
        {
            // The pattern is anchored at both ends with no whitespace allowed before the marker,
            // so the text must start with the marker itself.
            get
            {
                return @"^" + RegulationPatterns.cz_wspolna + @"$";
            }
        }

        /// <summary>
        /// Expects recognizedElement and all child lists to be non-null; when nothing qualifies,
        /// the tree is left untouched.
        /// </summary>
        public void FixCommonPartForRecognizedElementChildren(ElementRecognitionModel recognizedElement)
        {
            if (HasChildrenCanHaveCommonPart(recognizedElement))
            {
                // Last() cannot throw here: HasChildrenCanHaveCommonPart returns true only after
                // finding at least one child.
                var lastChildInUnitElement = recognizedElement.RecognizedElements.Last();
                var possibleCommonPartElement = GetUnrecognizedOrDashElementInChildren(lastChildInUnitElement);
                if (possibleCommonPartElement.IsNotNull())
                {
                    if (possibleCommonPartElement.ElementType == LegalActElementType.Dash)
                    {
                        SetCommonPartAndUpdateLastChildElement(recognizedElement, lastChildInUnitElement, possibleCommonPartElement);
                        // After the move the dash's own children are replaced with an empty list,
                        // so the CommonPart element keeps none of them.
                        possibleCommonPartElement.RecognizedElements = new List<ElementRecognitionModel>();
                    }
                    else if (possibleCommonPartElement.ElementType == LegalActElementType.Unrecognized)
                    {
                        // Unrecognized text moves only if it matches the anchored pattern; a new
                        // Regex object is built on every call.
                        if (new Regex(this._commonPartPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace).Match(possibleCommonPartElement.OriginalText).Success)
                        {
                            SetCommonPartAndUpdateLastChildElement(recognizedElement, lastChildInUnitElement, possibleCommonPartElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ustawia wartość z nieznanego rozpoznania jako CommonPart i aktualizuje ostatni rozpoznany element.
        /// </summary>
        /// <param name="recognizedElement">Model elementu rozpoznania</param>
        /// <param name="lastChild">Ostatni rozpoznany element podjednostki</param>
        /// <param name="possibleCommonPartElement">Element rozpoznania, który może być częścią wspólną</param>
        private static void SetCommonPartAndUpdateLastChildElement(ElementRecognitionModel recognizedElement, ElementRecognitionModel lastChild, ElementRecognitionModel possibleCommonPartElement)
        {
            lastChild.RecognizedElements.Remove(possibleCommonPartElement);

            // Example: if the last child starts at 100 and the common part at 140, the first 40
            // characters are kept and EndIndex becomes 139. The common part must start at or after
            // the last child and within its text, or Substring throws ArgumentOutOfRangeException.
            lastChild.OriginalText = lastChild.OriginalText.Substring(0, possibleCommonPartElement.StartIndex - lastChild.StartIndex);
            lastChild.EndIndex = possibleCommonPartElement.StartIndex - 1; // pole EndIndex przechowuje indeks ostatniej pozycji w rozpoznanym tekście, dlatego nie bierzemy po prostu indeksu tego rozpoznania do przypisania
            possibleCommonPartElement.ElementType = LegalActElementType.CommonPart;
            // Added at the end of the parent's children, so it follows the last subunit.
            recognizedElement.RecognizedElements.Add(possibleCommonPartElement);
        }

        /// <summary>
        /// Sprawdza, czy rekord może zawierać część wspólną.
        /// </summary>
        /// <param name="recognizedElement">Model elementu rozpoznania</param>
        /// <returns>True jeśli w dzieciach jakaś Litera, Tiret lub Punkt; False jeśli w dzieciach brak pozycji z powyższych</returns>
        public Boolean HasChildrenCanHaveCommonPart(ElementRecognitionModel recognizedElement)
        {
            // FifthDash is accepted below as a child type but is not in this list of parent types,
            // so a FifthDash element never gets a common part here.
            if (recognizedElement.ElementType == LegalActElementType.Article || recognizedElement.ElementType == LegalActElementType.Paragraph || recognizedElement.ElementType == LegalActElementType.SubParagraph
                || recognizedElement.ElementType == LegalActElementType.Point || recognizedElement.ElementType == LegalActElementType.Letter || recognizedElement.ElementType == LegalActElementType.Dash
                || recognizedElement.ElementType == LegalActElementType.DoubleDash || recognizedElement.ElementType == LegalActElementType.TripleDash || recognizedElement.ElementType == LegalActElementType.QuadrupleDash)
            {
                if (recognizedElement.RecognizedElements.Any(x => x.ElementType == LegalActElementType.SubParagraph || x.ElementType == LegalActElementType.Point || x.ElementType == LegalActElementType.Letter
                || x.ElementType == LegalActElementType.Dash || x.ElementType == LegalActElementType.DoubleDash || x.ElementType == LegalActElementType.TripleDash || x.ElementType == LegalActElementType.QuadrupleDash
                || x.ElementType == LegalActElementType.FifthDash))
                {
                    return true;
                }
                // Paragraph children qualify only under an Article; for any other parent, a
                // Paragraph child alone gives false.
                if (recognizedElement.ElementType == LegalActElementType.Article)
                {
                    if (recognizedElement.RecognizedElements.Any(x => x.ElementType == LegalActElementType.Paragraph))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Pobiera nierozpoznany element lub dash w dzieciach
        /// </summary>
        /// <param name="recognizedElement">Model elementu rozpoznania</param>
        /// <returns>Model elementu nierozpoznanego aktu prawnego</returns>
        public ElementRecognitionModel GetUnrecognizedOrDashElementInChildren(ElementRecognitionModel recognizedElement)
        {
            if (recognizedElement.RecognizedElements.Any())
            {
                // The unit's own UnitValue and UnitIntroduction children are ignored. Example:
                // [UnitValue, UnitIntroduction, Unrecognized] returns the Unrecognized element,
                // while [UnitValue, Dash, Dash] returns null because two candidates remain.
                var nonUnitRecognizedElements = recognizedElement.RecognizedElements.Where(x => x.ElementType != LegalActElementType.UnitValue && x.ElementType != LegalActElementType.UnitIntroduction).ToList();
                if (nonUnitRecognizedElements.Count == 1)
                {
                    var possibleCommonPartElement = nonUnitRecognizedElements.First();
                    if (possibleCommonPartElement.ElementType == LegalActElementType.Unrecognized || possibleCommonPartElement.ElementType == LegalActElementType.Dash)
                    {
                        return possibleCommonPartElement;
                    }
                }
            }
            // Null also covers no children, and a single remaining child of any type other than
            // Unrecognized or Dash.
            return null;
        }
    }
}
