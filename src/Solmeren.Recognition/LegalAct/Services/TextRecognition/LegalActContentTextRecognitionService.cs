/*
 * Turns a legal act's text into a tree of ElementRecognitionModel through mutually recursive regex
 * parsing. FindElementsInContent tries higher units first, from part down to branch. It then tries
 * numbered units, from article down to fifth-level dash, and finally falls back to line-by-line
 * text elements. CreateElements builds only the first unit of a run, splits its inside through
 * GetUnitRecognizedElements, and passes the text from the next sibling back to
 * FindElementsInContent, so siblings come out as a flat list while nesting lives in
 * RecognizedElements. Introductions are checked for amendment formulas and citations, and their
 * quoted bodies are parsed again by the same methods.
 */
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Interfaces;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition
{
    /// <summary>
    /// Splits the body of a legal act into a tree of ElementRecognitionModel. Each StartIndex and
    /// EndIndex is absolute: the index argument passed around is the offset of the current
    /// substring within the whole text, and every position found locally is shifted by it.
    /// Unmatched text becomes Unrecognized elements instead of being dropped.
    /// </summary>
    public class LegalActContentTextRecognitionService : LegalActBaseTextRecognitionService, ILegalActContentTextRecognitionService
    {
        /// <summary>
        /// Supplies the reason, publisher, table and image elements that are cut out or placed
        /// before ordinary text parsing.
        /// </summary>
        private readonly ILegalActSimpleElementsTextRecognitionService _legalActSimpleElementsTextRecognitionService;
        /// <summary>
        /// Returns replacement regex strings that CreateElements and FindBeforeElements use to
        /// re-pick their unit groups; an empty string leaves the first match in force.
        /// </summary>
        private readonly ILegalActAmendingTextRecognitionService _legalActAmendingTextRecognitionService;
        /// <summary>
        /// Called on each unit that CreateElements builds, after that unit's children have been
        /// set.
        /// </summary>
        private readonly ICommonPartService _commonPartService;

        public LegalActContentTextRecognitionService(ILegalActSimpleElementsTextRecognitionService legalActSimpleElementsTextRecognitionService,
            ILegalActAmendingTextRecognitionService legalActAmendingTextRecognitionService,
            ICommonPartService commonPartService)
        {
            // Each dependency that arrives null is replaced with a default instance, so the class
            // also works when constructed without injection; the default simple-elements service
            // is itself built with a null argument.
            _legalActSimpleElementsTextRecognitionService = legalActSimpleElementsTextRecognitionService;

            if (_legalActSimpleElementsTextRecognitionService.IsNull())
            {
                _legalActSimpleElementsTextRecognitionService = new LegalActSimpleElementsTextRecognitionService(null);
            }

            _legalActAmendingTextRecognitionService = legalActAmendingTextRecognitionService;

            if (_legalActAmendingTextRecognitionService.IsNull())
            {
                _legalActAmendingTextRecognitionService = new LegalActAmendingTextRecognitionService();
            }

            _commonPartService = commonPartService;

            if (_commonPartService.IsNull())
            {
                _commonPartService = new CommonPartService();
            }
        }

        /// <summary>
        /// Entry point for a whole act body. The reason element is found first and receives the
        /// text by ref, so that service can change what is parsed afterwards. When a publisher
        /// element is found, everything from its start is cut off and not parsed as content. The
        /// returned list holds the content elements, then the publisher, then the reason.
        /// </summary>
        public List<ElementRecognitionModel> FindElementsInActContent(string actContentValue, int index, bool findPublisher = true)
        {
            ElementRecognitionModel reason = _legalActSimpleElementsTextRecognitionService.FindReasonElement(ref actContentValue, index);
            ElementRecognitionModel publisher = null;

            if (findPublisher)
            {
                publisher = _legalActSimpleElementsTextRecognitionService.FindPublisherElement(actContentValue, index);

                if (publisher.IsNotNull())
                {
                    // publisher.StartIndex is absolute, so subtracting index gives its local
                    // offset; with index 100 and a publisher starting at 340, the first 240
                    // characters are kept.
                    actContentValue = actContentValue.Substring(0, publisher.StartIndex - index);
                }
            }

            // The normalisation runs after the cut, so only content text is touched. It swaps one
            // character for one, which keeps the absolute indices of all later elements unchanged.
            actContentValue = FixActContent(actContentValue);

            List<ElementRecognitionModel> results = FindElementsInContent(actContentValue, index);

            if (publisher.IsNotNull())
            {
                results.Add(publisher);
            }

            if (reason.IsNotNull())
            {
                results.Add(reason);
            }

            return results;
        }

        /// <summary>
        /// Consumes one piece from the front of actContentValue and reports where the rest starts:
        /// index moves to the rest's absolute start and actContentAfter receives the rest. Tables
        /// and images are tried first, then attachments unless onlyTextElements is set, then a
        /// single line as Unrecognized. actContentAfter is not written when nothing remains, so
        /// callers reset it to empty before each call to end their loop.
        /// </summary>
        public List<ElementRecognitionModel> FindTextElements(string actContentValue, ref int index, ref string actContentAfter, bool onlyTextElements)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            // A table ends the piece; one newline right after it is skipped and counted in index,
            // so the next piece starts on the following line.
            ElementRecognitionModel tableElement = _legalActSimpleElementsTextRecognitionService.FindTableElement(actContentValue, index);

            if (tableElement.IsNotNull())
            {
                results.Add(tableElement);
                // tableElement.StartIndex - index converts to a local offset, and adding Length
                // gives the first character after the table. With index 10, a table at 14 and a
                // length of 6, the rest starts at local 10 and index becomes 20.
                actContentAfter = actContentValue.Substring(tableElement.StartIndex - index + tableElement.Length);
                index = tableElement.StartIndex + tableElement.Length;

                if (actContentAfter.StartsWith("\n"))
                {
                    actContentAfter = actContentAfter.Substring(1);
                    index++;
                }

                return results;
            }

            // Handled exactly like a table and checked only when no table was found.
            ElementRecognitionModel imgElement = _legalActSimpleElementsTextRecognitionService.FindImgElement(actContentValue, index);

            if (imgElement.IsNotNull())
            {
                results.Add(imgElement);
                actContentAfter = actContentValue.Substring(imgElement.StartIndex - index + imgElement.Length);
                index = imgElement.StartIndex + imgElement.Length;

                if (actContentAfter.StartsWith("\n"))
                {
                    actContentAfter = actContentAfter.Substring(1);
                    index++;
                }

                return results;
            }

            // An attachment takes the whole remaining text: its element spans all of
            // actContentValue and its inside is parsed recursively. actContentAfter is therefore
            // not set here, and the caller's loop ends.
            if (!onlyTextElements)
            {
                ElementRecognitionModel attachment = FindAttachmentElement(actContentValue, index);

                if (attachment.IsNotNull())
                {
                    results.Add(attachment);
                    return results;
                }
            }

            // With no table, image or attachment, the first line becomes Unrecognized. Passing
            // newLineIndex - 1 gives the last index before the newline: "abc\ndef" has its newline
            // at 3, so the element covers local 0 to 2. With no newline, -2 is passed and the
            // whole text becomes one element; text starting with a newline gives -1 and an empty
            // element.
            int newLineIndex = actContentValue.IndexOf("\n");
            ElementRecognitionModel unrecognizedElement = CreateUnrecognizedElement(actContentValue, newLineIndex - 1, index);

            if (unrecognizedElement.IsNotNull())
            {
                results.Add(unrecognizedElement);
            }

            // The rest is set only when a newline exists and something follows it; a trailing
            // newline, or no newline at all, ends the text here.
            if (newLineIndex != -1 && (newLineIndex + 1) < actContentValue.Length)
            {
                actContentAfter = actContentValue.Substring(newLineIndex + 1);
                index += (newLineIndex + 1);
            }

            if (actContentAfter.StartsWith("\n"))
            {
                // Runs of blank lines are turned into one empty Unrecognized element per
                // newline, each at its own absolute position. For example, three newlines at index
                // 50 give elements at 50, 51 and 52.
                Regex regex = new Regex(@"^\n+", regOptionsWithSingleLine);
                Match match = regex.Match(actContentAfter);

                if (match.Success)
                {
                    for (int i = 0; i < match.Length; i++)
                    {
                        unrecognizedElement = CreateUnrecognizedElement("", index + i);

                        if (unrecognizedElement.IsNotNull())
                        {
                            results.Add(unrecognizedElement);
                        }
                    }

                    // Moves past the whole run so the next call starts at the first non-newline
                    // character; match.Index is 0 because of the ^ anchor, so index grows by the
                    // run length.
                    if ((match.Index + match.Length) <= actContentAfter.Length)
                    {
                        actContentAfter = actContentAfter.Substring(match.Index + match.Length);
                        index += (match.Index + match.Length);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Repeats FindTextElements until no rest remains. With onlyTextElements set, every piece
        /// stays plain text. Otherwise only the first piece is plain text and the whole rest goes
        /// to FindElementsInContent, which can find structural units again; the loop then ends
        /// because actContentAfter stays empty.
        /// </summary>
        public List<ElementRecognitionModel> FindTextElementsInContent(string actContentValue, int index, bool onlyTextElements = false)
        {
            string actContentAfter = string.Empty;
            List<ElementRecognitionModel> results = FindTextElements(actContentValue, ref index, ref actContentAfter, onlyTextElements);

            while (actContentAfter != string.Empty)
            {
                string text = actContentAfter.Substring(0);
                // Reset before each call because FindTextElements writes the rest only when one
                // exists; without the reset, a last line with no newline would leave the same text
                // in place and the loop would repeat it.
                actContentAfter = string.Empty;

                if (onlyTextElements)
                {
                    results.AddRange(FindTextElements(text, ref index, ref actContentAfter, onlyTextElements));
                }
                else
                {
                    results.AddRange(FindElementsInContent(text, index));
                }
            }

            return results;
        }

        /// <summary>
        /// Chooses one unit level by how the text begins, checked from article down to fifth-level
        /// dash, and returns that level's elements. The first test that matches wins, so the order
        /// of the branches decides the level. The result is an empty list when the text starts with
        /// none of the markers.
        /// </summary>
        public List<ElementRecognitionModel> FindUnits(string text, int index)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();

            if (StartsWithArticles(text))
            {
                results = CreateArticlesElements(text, index);
            }
            else if (StartsWithParagraphs(text))
            {
                results = CreateParagraphsElements(text, index);
            }
            else if (StartsWithSubParagraphs(text))
            {
                results = CreateSubParagraphsElements(text, index);
            }
            else if (StartsWithPoints(text))
            {
                results = CreatePointsElements(text, index);
            }
            else if (StartsWithLetters(text))
            {
                results = CreateLettersElements(text, index);
            }
            else if (StartsWithDash(text))
            {
                results = CreateDashElements(text, index);
            }
            else if (StartsWithDoubleDash(text))
            {
                results = CreateDoubleDashElements(text, index);
            }
            else if (StartsWithTripleDash(text))
            {
                results = CreateTripleDashElements(text, index);
            }
            else if (StartsWithQuadrupleDash(text))
            {
                results = CreateQuadrupleDashElements(text, index);
            }
            else if (StartsWithFifthDash(text))
            {
                results = CreateFifthDashElements(text, index);
            }

            return results;
        }

        /// <summary>
        /// Looks for an amendment formula in an introduction's text, trying the main pattern first
        /// and then the punctuation-mark variant. On a match it rebuilds the given element in place
        /// and returns that same instance: its children become the text before the formula, the
        /// formula with its citations, and the text after it. It returns null when neither pattern
        /// matches. Group indices are local to OriginalText and are shifted by the element's own
        /// StartIndex.
        /// </summary>
        public ElementRecognitionModel GetIntroductionElementWithAmendmentFormule(ElementRecognitionModel introductionElement, int startIndex)
        {
            ElementRecognitionModel result = null;
            string text = introductionElement.OriginalText;

            Regex regex = new Regex(LegalActPatterns.AmendmentFormulaPattern, regOptionsWithSingleLine);
            Match match = regex.Match(text);

            if (!match.Success)
            {
                regex = new Regex(LegalActPatterns.AmendmentFormulaPunctationMarkPattern, regOptionsWithSingleLine);
                match = regex.Match(text);
            }

            if (match.Success)
            {
                result = introductionElement;
                // Clearing first means a second call on an element that was already split rebuilds
                // its children instead of appending duplicates.
                result.RecognizedElements.Clear();

                Group beforeAmendmentFormuleGroup = GetGroup(match.Groups, "BEFORE");

                if (beforeAmendmentFormuleGroup.Length > 0)
                {
                    ElementRecognitionModel unrecognizedBeforeAmendmentFormuleElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, beforeAmendmentFormuleGroup, result.StartIndex);
                    result.RecognizedElements.Add(unrecognizedBeforeAmendmentFormuleElement);
                }

                Group amendmentFormule = GetGroup(match.Groups, "AMENDMENT_FORMULA");
                List<ElementRecognitionModel> elementsToResult = CreateAmendmentFormulaWithCitation(amendmentFormule, match.Groups, result.StartIndex, result.OriginalText);
                result.RecognizedElements.AddRange(elementsToResult);

                Group afterAmendmentFormuleGroup = GetGroup(match.Groups, "AFTER");

                if (afterAmendmentFormuleGroup.IsNotNull() && afterAmendmentFormuleGroup.Success && afterAmendmentFormuleGroup.Value.IsNotNullOrEmpty())
                {
                    ElementRecognitionModel unrecognizedAfterAmendmentFormuleElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, afterAmendmentFormuleGroup, result.StartIndex);
                    result.RecognizedElements.Add(unrecognizedAfterAmendmentFormuleElement);
                }

                // The last child is the AFTER text or, when there is none, the formula itself.
                // Only the formula case is processed further by GetElementsWithAmendmentFormule,
                // which returns the parts of a second formula found inside it, and those are
                // appended as siblings.
                ElementRecognitionModel last = result.RecognizedElements.Last();

                List<ElementRecognitionModel> childs = GetElementsWithAmendmentFormule(last, last.StartIndex);

                if (childs.Any())
                {
                    result.RecognizedElements.AddRange(childs);
                }
            }

            return result;
        }

        /// <summary>
        /// Where "pkt 1 otrzymuje brzmienie" is followed by a newline or an opening quote and then
        /// "l)", the letter is replaced by the digit so the point label reads "1)". Regex.Replace
        /// changes every match in one pass, and the recursive call repeats until no match is left.
        /// One character replaces one, so lengths stay the same.
        /// </summary>
        private string FixActContent(string actContentValue)
        {
            Regex regex = new Regex(@"(?<BEFORE>pkt\s+1\s+otrzymuje\s+brzmienie(:)?\s*(\n|,,|""|„|«)\s*)(?<VALUE>l\))", regOptionsWithSingleLine);
            Match match = regex.Match(actContentValue);

            if (match.Success)
            {
                string before = GetGroupValue(match.Groups, "BEFORE");

                actContentValue = regex.Replace(actContentValue, before + "1)");
                actContentValue = FixActContent(actContentValue);
            }

            return actContentValue;
        }

        /// <summary>
        /// Recognises an attachment heading at the very start of the text and returns null
        /// otherwise. The Attachment element spans the whole text. Its number and introduction are
        /// added by the shared helper, whose list of child paragraphs is discarded here. The text
        /// after the heading is then parsed as the attachment's children.
        /// </summary>
        private ElementRecognitionModel FindAttachmentElement(string actContentValue, int index)
        {
            ElementRecognitionModel result = null;
            Regex regex = new Regex("^" + LegalActPatterns.AttachmentMetricSimplePattern, regOptions);
            Match match = regex.Match(actContentValue);

            if (match.Success)
            {
                result = CreateRecognizedLegalActElement(LegalActElementType.Attachment, actContentValue, 0, actContentValue.Length - 1, index);
                SetUnitNumberAndIntroductionValueAndGetCorrectIntroductionGroupIndex(index, result.RecognizedElements, match, LegalActElementType.Attachment, new List<ElementRecognitionModel>());

                // The heading and one following newline are removed before the inside is parsed.
                actContentValue = actContentValue.Substring(match.Length);

                if (actContentValue.StartsWith("\n"))
                {
                    actContentValue = actContentValue.Substring(1);
                    index++;
                }

                result.RecognizedElements.AddRange(FindElementsInContent(actContentValue, index + match.Length));
            }

            return result;
        }

        /// <summary>
        /// Core dispatcher: higher units first, then numbered units, then plain text, and each step
        /// is tried only when the previous one produced nothing. elementsToIgnore keeps a higher
        /// level from being searched again in the text that precedes its own first unit.
        /// </summary>
        private List<ElementRecognitionModel> FindElementsInContent(string actContentValue, int index, List<LegalActElementType> elementsToIgnore = null)
        {
            List<ElementRecognitionModel> results = FindHigherUnitElementsInActContent(actContentValue, index, elementsToIgnore);

            if (!results.Any())
            {
                results = FindUnits(actContentValue, index);
            }

            if (!results.Any())
            {
                results.AddRange(FindTextElementsInContent(actContentValue, index));
            }

            return results;
        }

        /// <summary>
        /// newLineIndex is the last local index to keep, not the position of the newline. Values of
        /// -1 and above keep the first newLineIndex + 1 characters, so -1 gives an empty element
        /// whose EndIndex equals StartIndex. Below -1 the whole text is used, and null is returned
        /// only when that text is empty.
        /// </summary>
        private ElementRecognitionModel CreateUnrecognizedElement(string text, int newLineIndex, int index)
        {
            if (newLineIndex >= -1)
            {
                ElementRecognitionModel result = new ElementRecognitionModel
                {
                    ElementType = LegalActElementType.Unrecognized,
                    StartIndex = index,
                    EndIndex = index + newLineIndex,
                    OriginalText = text.Substring(0, newLineIndex + 1)
                };

                if (newLineIndex == -1)
                {
                    result.EndIndex = index;
                }

                return result;
            }
            else if (text.Length > 0)
            {
                ElementRecognitionModel result = new ElementRecognitionModel
                {
                    ElementType = LegalActElementType.Unrecognized,
                    StartIndex = index,
                    EndIndex = index + (text.Length - 1),
                    OriginalText = text
                };

                return result;
            }

            return null;
        }

        /// <summary>
        /// Zero-width Unrecognized element; FindTextElements creates one per blank line so that
        /// each line keeps its own position.
        /// </summary>
        private ElementRecognitionModel CreateUnrecognizedElement(string originalText, int index)
        {
            ElementRecognitionModel result = new ElementRecognitionModel
            {
                ElementType = LegalActElementType.Unrecognized,
                StartIndex = index,
                EndIndex = index,
                OriginalText = originalText
            };

            return result;
        }

        /// <summary>
        /// Each CreateXElements method pairs one element type with two patterns. The run pattern
        /// supplies FIRST_UNIT and SECOND_UNIT, while the single-unit pattern supplies UNIT_VALUE,
        /// UNIT_INTRODUCTION and CHILD_UNIT for one unit's text.
        /// </summary>
        private List<ElementRecognitionModel> CreateArticlesElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.Article;

            return CreateElements(text, index, elementType, LegalActPatterns.ArticlesPattern, LegalActPatterns.ArticlePattern);
        }

        private List<ElementRecognitionModel> CreateLettersElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.Letter;

            return CreateElements(text, index, elementType, LegalActPatterns.LettersPattern, LegalActPatterns.LetterPattern);
        }

        private List<ElementRecognitionModel> CreateDashElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.Dash;

            return CreateElements(text, index, elementType, LegalActPatterns.DashesPattern, LegalActPatterns.DashPattern);
        }

        private List<ElementRecognitionModel> CreateDoubleDashElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.DoubleDash;

            return CreateElements(text, index, elementType, LegalActPatterns.DoubleDashesPattern, LegalActPatterns.DoubleDashPattern);
        }

        private List<ElementRecognitionModel> CreateTripleDashElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.TripleDash;

            return CreateElements(text, index, elementType, LegalActPatterns.TripleDashesPattern, LegalActPatterns.TripleDashPattern);
        }

        private List<ElementRecognitionModel> CreateQuadrupleDashElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.QuadrupleDash;

            return CreateElements(text, index, elementType, LegalActPatterns.QuadrupleDashesPattern, LegalActPatterns.QuadrupleDashPattern);
        }

        private List<ElementRecognitionModel> CreateFifthDashElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.FifthDash;

            return CreateElements(text, index, elementType, LegalActPatterns.FifthDashesPattern, LegalActPatterns.FifthDashPattern);
        }

        private List<ElementRecognitionModel> CreatePointsElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.Point;

            return CreateElements(text, index, elementType, LegalActPatterns.PointsPattern, LegalActPatterns.PointPattern);
        }

        private List<ElementRecognitionModel> CreateSubParagraphsElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.SubParagraph;

            return CreateElements(text, index, elementType, LegalActPatterns.SubParagraphsPattern, LegalActPatterns.SubParagraphPattern);
        }

        private List<ElementRecognitionModel> CreateParagraphsElements(string text, int index)
        {
            LegalActElementType elementType = LegalActElementType.Paragraph;

            return CreateElements(text, index, elementType, LegalActPatterns.ParagraphsPattern, LegalActPatterns.ParagraphPattern);
        }

        /// <summary>
        /// Builds the first unit of a run and leaves the rest to recursion. FIRST_UNIT becomes the
        /// element and is split by elementPattern. SECOND_UNIT marks where the next sibling starts,
        /// and the text from there goes back to FindElementsInContent, which may find more siblings
        /// or other levels. Returns an empty list when the run pattern does not match.
        /// </summary>
        private List<ElementRecognitionModel> CreateElements(string text, int index, LegalActElementType elementType, string rangeUnitsPattern, string elementPattern)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            Regex regex = new Regex(rangeUnitsPattern, regOptionsWithSingleLine);
            Match match = regex.Match(text);

            if (match.Success)
            {
                Group unit_first_group = GetGroup(match.Groups, "FIRST_UNIT");
                Group unit_second_group = GetGroup(match.Groups, "SECOND_UNIT");
                Group unit_first_value_group = GetGroup(match.Groups, "FIRST_UNIT_VALUE");
                Group unit_second_value_group = GetGroup(match.Groups, "SECOND_UNIT_VALUE");

                bool result = true;
                int i = 0;

                // The four groups are refined for as long as
                // CheckSecondUnitIsAmendingAndSetCorrectGroups reports a change. The exception
                // after 10000 rounds ends a cycle of corrections that never settles.
                while (result)
                {
                    result = CheckSecondUnitIsAmendingAndSetCorrectGroups(text, elementType, ref unit_first_group, ref unit_second_group, ref unit_first_value_group, ref unit_second_value_group);

                    i++;

                    if (i == 10000)
                    {
                        throw new Exception("Zapętlenie przy rozpoznawaniu zmienionych przepisów");
                    }
                }

                ElementRecognitionModel result_unit = CreateRecognizedLegalActElement(elementType, unit_first_group, index);
                result_unit.RecognizedElements = GetUnitRecognizedElements(result_unit.OriginalText, result_unit.StartIndex, elementPattern, elementType);

                // Runs only after RecognizedElements is filled, since it works on the unit's
                // children.
                _commonPartService.FixCommonPartForRecognizedElementChildren(result_unit);

                results.Add(result_unit);

                // A SECOND_UNIT of zero or one character counts as no next sibling, so the run
                // ends with this unit.
                if (unit_second_group.Length > 1)
                {
                    string childText = text.Substring(unit_second_group.Index);
                    // unit_second_group.Index is local to text, so adding index keeps the
                    // children's offsets absolute.
                    List<ElementRecognitionModel> childUnits = FindElementsInContent(childText, index + unit_second_group.Index);
                    results.AddRange(childUnits);
                }
            }

            return results;
        }

        /// <summary>
        /// Asks the amending service for a corrected regex built from the current group values and
        /// matches the whole text with it. If the new SECOND_UNIT is missing or not before the old
        /// one, the new groups replace the old. If it lies before, the part of the corrected
        /// pattern from its REP group onward is matched from the old SECOND_UNIT position, and the
        /// part before it is matched on the preceding text to re-pick FIRST_UNIT. Returns true only
        /// after the groups were replaced, and false stops the caller's loop.
        /// </summary>
        private bool CheckSecondUnitIsAmendingAndSetCorrectGroups(string text, LegalActElementType elementType, ref Group firstUnitGroup, ref Group secondUnitGroup, ref Group firstUnitValueGroup, ref Group secondUnitValueGroup)
        {
            // Without a second unit there is no sibling boundary to correct, so the loop ends.
            if (secondUnitGroup.Value.IsNotNullOrEmpty())
            {
                string correctRegexString = _legalActAmendingTextRecognitionService.GetCorrectRegexStringForAmendingRegulation(firstUnitGroup.Value, secondUnitGroup.Value, firstUnitValueGroup.Value, secondUnitValueGroup.Value, elementType);

                if (correctRegexString.IsNotNullOrEmpty())
                {
                    Regex regex = new Regex(correctRegexString, regOptionsWithSingleLine);
                    Match match = regex.Match(text);

                    if (match.Success)
                    {
                        Group firstUnitGroupNew = GetGroup(match.Groups, "FIRST_UNIT");
                        Group secondUnitGroupNew = GetGroup(match.Groups, "SECOND_UNIT");
                        Group firstUnitValueGroupNew = GetGroup(match.Groups, "FIRST_UNIT_VALUE");
                        Group secondUnitValueGroupNew = GetGroup(match.Groups, "SECOND_UNIT_VALUE");

                        if (secondUnitGroupNew.Success && secondUnitGroupNew.Index < secondUnitGroup.Index)
                        {
                            // Pulls the tail of the pattern string, starting at "(?<REP>", out as
                            // a regex of its own.
                            Regex regex3 = new Regex(@"\(\?<REP>.+?$", regOptions);
                            Match match3 = regex3.Match(correctRegexString);

                            if (match3.Success)
                            {
                                Regex regex2 = new Regex(match3.Value, regOptionsWithSingleLine);
                                Match match2 = regex2.Match(text, secondUnitGroup.Index);

                                if (match2.Success)
                                {
                                    secondUnitGroup = GetGroup(match2.Groups, "SECOND_UNIT");
                                    secondUnitValueGroupNew = GetGroup(match2.Groups, "SECOND_UNIT_VALUE");

                                    // Removes that tail and appends "$", so the prefix must end
                                    // exactly where the match of the tail begins.
                                    StringBuilder stringBuilder = new StringBuilder(correctRegexString);
                                    stringBuilder.Remove(match3.Index, correctRegexString.Length - match3.Index);
                                    stringBuilder.Append("$");

                                    Regex regex1 = new Regex(stringBuilder.ToString(), regOptionsWithSingleLine);
                                    Match match1 = regex1.Match(text.Substring(0, match2.Index));

                                    firstUnitGroup = GetGroup(match1.Groups, "FIRST_UNIT");
                                    firstUnitValueGroupNew = GetGroup(match1.Groups, "FIRST_UNIT_VALUE");
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            secondUnitGroup = secondUnitGroupNew;
                            firstUnitGroup = firstUnitGroupNew;
                        }

                        secondUnitValueGroup = secondUnitValueGroupNew;
                        firstUnitValueGroup = firstUnitValueGroupNew;

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Splits one unit's text into its number, its introduction and what follows. The follow-up
        /// depends on what the helper reported: paragraphs or a citation found in the introduction,
        /// a CHILD_UNIT group, a citation announced in the wording, or nothing. Each branch parses
        /// the remaining text with startIndex added, so indices stay absolute.
        /// </summary>
        private List<ElementRecognitionModel> GetUnitRecognizedElements(string text, int startIndex, string pattern, LegalActElementType elementType)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            Regex regex = new Regex(pattern, regOptionsWithSingleLine);
            Match match = regex.Match(text);

            if (match.Success)
            {
                // When the introduction announces new wording, the pattern is rebuilt so that
                // everything after the introduction is captured as one CITATION group instead of
                // child units. It is cut at "(?<CHILD_UNIT>" or, failing that, at "|$)", and a
                // lazy group running to the end is appended. If neither marker exists, the first
                // match is kept.
                bool hasCitation = HasCitation(GetGroupValue(match.Groups, "UNIT_INTRODUCTION"));

                if (hasCitation)
                {
                    int index = pattern.IndexOf("(?<CHILD_UNIT>");

                    if (index == -1)
                    {
                        index = pattern.IndexOf("|$)");
                    }

                    if (index != -1)
                    {
                        Regex regex1 = new Regex(pattern.Substring(0, index) + @"(?<CITATION>.+?$)|$)", regOptionsWithSingleLine);
                        match = regex1.Match(text);
                    }
                }

                List<ElementRecognitionModel> childs = new List<ElementRecognitionModel>();
                int introductionIndex = SetUnitNumberAndIntroductionValueAndGetCorrectIntroductionGroupIndex(startIndex, results, match, elementType, childs);
                Group childGroup = GetGroup(match.Groups, "CHILD_UNIT");

                // When the introduction yielded paragraphs and the unit has children, those
                // paragraphs are not added directly; SetChildUnits finds them again from the text
                // after the unit number. That text starts after the first newline when that
                // newline comes before the first found child, which skips the introduction's own
                // line.
                if (childs.Any() && childGroup.IsNotNull() && childGroup.Length > 0)
                {
                    Group value = GetGroup(match.Groups, "UNIT_VALUE");
                    string nextText = text.Substring(value.Index + value.Length);
                    int nextIndex = startIndex + value.Index + value.Length;
                    int newLine = text.IndexOf("\n", value.Index);

                    if (newLine != -1 && newLine < (childs.First().StartIndex - startIndex))
                    {
                        nextText = text.Substring(newLine + 1);
                        nextIndex = startIndex + (newLine + 1);
                    }

                    SetChildUnits(results, nextText, nextIndex);
                }
                else if (childs.Any())
                {
                    results.AddRange(childs);
                }

                // The unit has children but its introduction held none. Lines between the
                // introduction and the first child are parsed first, then the children from the
                // CHILD_UNIT position.
                if (childGroup.IsNotNull() && childGroup.Length > 0 && !childs.Any())
                {
                    string nextText = text.Substring(0, childGroup.Index);
                    int nextIndex = startIndex;

                    CheckUnrecognizedElements(nextText, nextIndex, results, introductionIndex);

                    nextText = text.Substring(childGroup.Index);
                    nextIndex = startIndex + childGroup.Index;

                    SetChildUnits(results, nextText, nextIndex);
                }
                else if (hasCitation)
                {
                    Group citation = GetGroup(match.Groups, "CITATION");

                    if (citation.Length > 0)
                    {
                        string nextText = text.Substring(citation.Index);
                        int nextIndex = startIndex + citation.Index;
                        ElementRecognitionModel citationElement = CreateRecognizedLegalActElement(LegalActElementType.Citation, citation, startIndex);
                        Regex regex1 = new Regex(@"^\s*(\n|,,|""|„|«)\s*\n*", regOptions);
                        Match match1 = regex1.Match(nextText);

                        if (match1.Success)
                        {
                            nextIndex += match1.Length;
                            nextText = nextText.Substring(match1.Length);
                        }

                        regex1 = new Regex(@"\s*(''|""|”|»)\s*\n*$", regOptions);
                        match1 = regex1.Match(nextText);

                        if (match1.Success)
                        {
                            nextText = nextText.Substring(0, match1.Index);
                        }

                        List<ElementRecognitionModel> citationChildElements = FindElementsInContent(nextText, nextIndex);

                        if (!citationChildElements.Any())
                        {
                            citationChildElements = FindTextElementsInContent(nextText, nextIndex);
                        }

                        citationElement.RecognizedElements = citationChildElements;

                        results.Add(citationElement);
                    }
                }
                else if (!childs.Any())
                {
                    CheckUnrecognizedElements(text, startIndex, results, introductionIndex);
                }
            }

            return results;
        }

        /// <summary>
        /// Parses the text after the first newline found at or after newLineAfterIndex, the local
        /// start of the introduction. It acts only when that newline lies after the introduction's
        /// start and text follows it. A UnitIntroduction that reaches into that text is shortened
        /// to end two positions before the rest: with the introduction at local 4 and the newline
        /// at 20, the rest starts at local 21 and EndIndex becomes startIndex + 19.
        /// </summary>
        private void CheckUnrecognizedElements(string text, int startIndex, List<ElementRecognitionModel> results, int newLineAfterIndex)
        {
            int newLineR = text.IndexOf("\n", newLineAfterIndex);

            if (newLineR != -1 && (newLineR + 1) < text.Length && newLineR > newLineAfterIndex)
            {
                text = text.Substring(newLineR + 1);
                startIndex += (newLineR + 1);

                ElementRecognitionModel unrecognizedElements = results.Where(x => x.ElementType == LegalActElementType.UnitIntroduction).FirstOrDefault();

                if (unrecognizedElements.IsNotNull() && (startIndex - 2) < unrecognizedElements.EndIndex && unrecognizedElements.StartIndex < startIndex)
                {
                    unrecognizedElements.EndIndex = startIndex - 2;
                    unrecognizedElements.OriginalText = unrecognizedElements.OriginalText.Substring(0, unrecognizedElements.Length);
                }

                results.AddRange(FindElementsInContent(text, startIndex));
            }
        }

        /// <summary>
        /// Finds units in unitsText, or plain text elements when there are none. If the
        /// introduction ends with an amendment formula whose last child is a citation, the units
        /// are nested under that citation. Otherwise they join results as siblings of the unit
        /// number and introduction.
        /// </summary>
        private void SetChildUnits(List<ElementRecognitionModel> results, string unitsText, int index)
        {
            List<ElementRecognitionModel> units = FindUnits(unitsText, index);

            if (!units.Any())
            {
                units = FindTextElementsInContent(unitsText, index);
            }

            ElementRecognitionModel intro = HasIntroductionAmendmentFormula(results);

            if (intro.IsNotNull())
            {
                intro.RecognizedElements.AddRange(units);
            }
            else
            {
                results.AddRange(units);
            }
        }

        /// <summary>
        /// Returns the citation that closes the first UnitIntroduction, but only when that
        /// introduction's last child is an AmendmentFormula whose own last child is a Citation;
        /// otherwise null. A citation without children first gets one common element covering its
        /// own text and span, and the units added next follow it in the list.
        /// </summary>
        private ElementRecognitionModel HasIntroductionAmendmentFormula(List<ElementRecognitionModel> results)
        {
            ElementRecognitionModel intro = results.Where(x => x.ElementType == LegalActElementType.UnitIntroduction).FirstOrDefault();

            if (intro.IsNotNull() && intro.RecognizedElements.Any())
            {
                ElementRecognitionModel amendmentFormule = intro.RecognizedElements.Where(x => x.ElementType == LegalActElementType.AmendmentFormula).FirstOrDefault();

                if (amendmentFormule.IsNotNull() && amendmentFormule.RecognizedElements.Any() && amendmentFormule == intro.RecognizedElements.Last())
                {
                    ElementRecognitionModel citation = amendmentFormule.RecognizedElements.Last();

                    if (citation.ElementType == LegalActElementType.Citation)
                    {
                        if (!citation.RecognizedElements.Any())
                        {
                            ElementRecognitionModel citationCommon = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, citation.OriginalText, citation.StartIndex, citation.EndIndex);
                            citation.RecognizedElements.Add(citationCommon);
                        }

                        return citation;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// True when any element is neither a UnitValue nor a UnitIntroduction, which means the
        /// list holds more than a unit's number and introduction.
        /// </summary>
        private bool HasRecognizedChildElement(List<ElementRecognitionModel> results)
        {
            return results.Any(x => x.ElementType != LegalActElementType.UnitValue && x.ElementType != LegalActElementType.UnitIntroduction);
        }

        /// <summary>
        /// Follows the last element downward for as long as its children pass that test, and
        /// returns the deepest last element reached; null for an empty list.
        /// </summary>
        private ElementRecognitionModel GetLastRecognizedElement(List<ElementRecognitionModel> results)
        {
            if (results.Any())
            {
                ElementRecognitionModel result = results.Last();

                if (HasRecognizedChildElement(result.RecognizedElements))
                {
                    result = GetLastRecognizedElement(result.RecognizedElements);
                }

                return result;
            }
            return null;
        }

        /// <summary>
        /// Tests whether the introduction contains wording that introduces new text: either the
        /// "otrzymuje" or "otrzymują" plus "brzmienie" form, or the "dodaje się" form.
        /// </summary>
        private bool HasCitation(string text)
        {
            Regex regex = new Regex(@"(otrzymuj(e|ą)\s+brzmienie|dodaje\s+(się)?.+?(w\s+brzmieniu)?(:|;)?\s+)", regOptions);

            if (regex.Match(text).Success)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the UnitValue element and, when present, a UnitIntroduction or child paragraphs to
        /// results. It returns the local index where the introduction starts after any adjustment,
        /// and callers use this to find the line that follows it.
        /// </summary>
        private int SetUnitNumberAndIntroductionValueAndGetCorrectIntroductionGroupIndex(int startIndex, List<ElementRecognitionModel> results, Match match, LegalActElementType elementType, List<ElementRecognitionModel> childs)
        {
            // UNIT_VALUE always becomes an element; below it is trimmed when it carries trailing
            // dots or a separated capital letter.
            Group unitValue = GetGroup(match.Groups, "UNIT_VALUE");
            ElementRecognitionModel result_number = CreateRecognizedLegalActElement(LegalActElementType.UnitValue, unitValue, startIndex);
            results.Add(result_number);

            Group unitIntro = GetGroup(match.Groups, "UNIT_INTRODUCTION");
            ElementRecognitionModel intro = null;
            int introGroupIndex = unitIntro.Index;
            string value = unitIntro.Value;

            // Trailing dots are dropped: "12." keeps "12", and EndIndex becomes unitValue.Index +
            // 2 - 1 + startIndex, the position of the "2".
            Regex regex = new Regex(@"(?<VALUE>.+?)\.+$");
            Match match1 = regex.Match(unitValue.Value);

            if (match1.Success)
            {
                Group valueGroup = GetGroup(match1.Groups, "VALUE");
                result_number.EndIndex = unitValue.Index + valueGroup.Length - 1 + startIndex;
                result_number.OriginalText = valueGroup.Value;
            }
            else if (unitIntro.Success && unitIntro.Length > 0)
            {
                // A value ending in whitespace and one capital letter, followed by an introduction
                // that starts with a word character, is read as a number plus the introduction's
                // first letter. For "3 W" followed directly by "hen", the number stays "3" and the
                // introduction becomes "When", starting one position earlier. When one character
                // separates the letter from the introduction, the start moves back two and the gap
                // is kept as a space.
                Regex regex1 = new Regex(@"(?<VALUE>.+?)\s+(?<LETTER_VALUE>[A-Z])$");
                match1 = regex1.Match(unitValue.Value);

                if (match1.Success && Regex.IsMatch(value, @"^\w"))
                {
                    Group valueGroup = GetGroup(match1.Groups, "VALUE");
                    result_number.EndIndex = unitValue.Index + valueGroup.Length - 1 + startIndex;
                    result_number.OriginalText = valueGroup.Value;

                    Group letterValueGroup = GetGroup(match1.Groups, "LETTER_VALUE");

                    if (introGroupIndex == (unitValue.Index + letterValueGroup.Index + 1))
                    {
                        introGroupIndex -= 1;
                        value = letterValueGroup.Value + value;
                    }
                    else
                    {
                        introGroupIndex -= 2;
                        value = letterValueGroup.Value + " " + value;
                    }
                }
            }

            if (value.Length > 0 && value.IsNotNullOrEmpty() && value != "\n")
            {
                List<ElementRecognitionModel> urs = new List<ElementRecognitionModel>();

                // Only articles and paragraphs look for lower units inside their introduction. If
                // every unit found is a paragraph, or every one is a subparagraph, they go to
                // childs for the caller to place. A mix, or any other level, leaves the text as an
                // ordinary introduction.
                if (elementType == LegalActElementType.Article || elementType == LegalActElementType.Paragraph)
                {
                    urs = FindUnits(value, startIndex + introGroupIndex);
                }

                if (urs.Any())
                {
                    if (urs.All(x => x.ElementType == LegalActElementType.Paragraph) || urs.All(x => x.ElementType == LegalActElementType.SubParagraph))
                    {
                        childs.AddRange(urs);
                    }
                    else
                    {
                        // introGroupIndex and endIndex are local offsets, passed together with
                        // startIndex as the base.
                        int endIndex = introGroupIndex + value.Length - 1;
                        intro = CreateRecognizedLegalActElement(LegalActElementType.UnitIntroduction, value, introGroupIndex, endIndex, startIndex);
                        results.Add(intro);
                    }
                }
                else
                {
                    int endIndex = introGroupIndex + value.Length - 1;
                    intro = CreateRecognizedLegalActElement(LegalActElementType.UnitIntroduction, value, introGroupIndex, endIndex, startIndex);
                    results.Add(intro);
                }
            }

            // An introduction is checked for an amendment formula first, and for a plain citation
            // only when no formula is found. Both calls change the element already added to
            // results and return that same instance.
            if (intro.IsNotNull())
            {
                ElementRecognitionModel amendmentFormule = GetIntroductionElementWithAmendmentFormule(intro, startIndex);

                if (amendmentFormule.IsNotNull())
                {
                    intro = amendmentFormule;
                }
                else
                {
                    ElementRecognitionModel citationFormule = GetIntroductionElementWithCitation(intro, startIndex, childs);

                    if (citationFormule.IsNotNull())
                    {
                        intro = citationFormule;
                    }
                }
            }

            // The returned offset includes any shift made for a separated capital letter, so
            // callers search for the next line from the adjusted start.
            return introGroupIndex;
        }

        /// <summary>
        /// Splits an introduction that ends in new wording and does not start with "załącznik". The
        /// part up to an optional colon or semicolon and a space becomes a common child. If the
        /// quoted text parses into elements, the introduction is shortened to that leading part and
        /// the citation goes to the caller through childs. Otherwise the citation stays a child of
        /// the introduction. Returns null when the form is not found.
        /// </summary>
        private ElementRecognitionModel GetIntroductionElementWithCitation(ElementRecognitionModel introductionElement, int startIndex, List<ElementRecognitionModel> childs)
        {
            ElementRecognitionModel result = null;
            string text = introductionElement.OriginalText;

            Regex regex = new Regex(@"^(?<BEFORE>(?!załącznik).+?(otrzymuj(e|ą)\s+brzmienie|dodaje\s+(się)?.+?w\s+brzmieniu)\s*(:|;)?\p{Zs})(?<CITATION>.+?)$", regOptions);
            Match match = regex.Match(text);

            if (match.Success)
            {
                result = introductionElement;
                Group beforeGroup = GetGroup(match.Groups, "BEFORE");
                ElementRecognitionModel beforeElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, beforeGroup, result.StartIndex);

                result.RecognizedElements.Add(beforeElement);

                Group citationGroup = GetGroup(match.Groups, "CITATION");

                if (citationGroup.Length > 0 && citationGroup.Value.Trim().Length > 0)
                {
                    string citanionText = text.Substring(citationGroup.Index);
                    int citationStartIndex = result.StartIndex + citationGroup.Index;
                    ElementRecognitionModel citationElement = CreateRecognizedLegalActElement(LegalActElementType.Citation, citationGroup, result.StartIndex);

                    // Same opening-quote skip as in GetUnitRecognizedElements, with
                    // citationStartIndex moved by the skipped length.
                    Regex regex1 = new Regex(@"^\s*(\n|,,|""|„|«)\s*\n*", regOptions);
                    Match match1 = regex1.Match(citanionText);

                    if (match1.Success)
                    {
                        citationStartIndex += match1.Length;
                        citanionText = citanionText.Substring(match1.Length);
                    }

                    // Looks for the last closing quote that has no other closing quote after it
                    // and removes the matched tail from the citation text.
                    regex1 = new Regex(@"(""|”|»)(?!.+?(""|”|»)).+?\s*\n*$", regOptions);
                    match1 = regex1.Match(citanionText);

                    if (match1.Success)
                    {
                        citanionText = citanionText.Substring(0, citanionText.Length - match1.Length);
                    }

                    List<ElementRecognitionModel> citationChildElements = FindElementsInContent(citanionText, citationStartIndex);

                    if (!citationChildElements.Any())
                    {
                        citationChildElements = FindTextElementsInContent(citanionText, citationStartIndex);
                    }

                    // Shortening OriginalText and EndIndex to the BEFORE part keeps the
                    // introduction from overlapping the citation, which now sits beside it rather
                    // than inside it.
                    if (citationChildElements.Any())
                    {
                        result.OriginalText = beforeGroup.Value;
                        result.EndIndex = result.StartIndex + beforeGroup.Length - 1;
                        citationElement.RecognizedElements = citationChildElements;
                        childs.Add(citationElement);
                    }
                    else
                    {
                        ElementRecognitionModel citationElement1 = CreateCitationElement(result.StartIndex, citationGroup);
                        result.RecognizedElements.Add(citationElement1);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the formula's last child and, inside it, that child's last child. When that text
        /// holds a second amendment formula whose first part contains "oraz", everything from the
        /// last "oraz" on is cut from the three nested texts. It is returned as a new common
        /// element, followed by the nested formula's other children, and the caller appends them as
        /// siblings. Returns an empty list when the element is not an AmendmentFormula, the inner
        /// child has no children, or no split applies.
        /// </summary>
        private List<ElementRecognitionModel> GetElementsWithAmendmentFormule(ElementRecognitionModel lastRecognizedElement, int startIndex)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();

            if (lastRecognizedElement.ElementType != LegalActElementType.AmendmentFormula)
            {
                return results;
            }

            ElementRecognitionModel citation = lastRecognizedElement.RecognizedElements.Last();

            if (!citation.RecognizedElements.Any())
            {
                return results;
            }

            ElementRecognitionModel citationCommon = citation.RecognizedElements.Last();
            // GetIntroductionElementWithAmendmentFormule rebuilds citationCommon in place, so
            // intro, when not null, is that same element with new children.
            ElementRecognitionModel intro = GetIntroductionElementWithAmendmentFormule(citationCommon, startIndex);

            if (intro.IsNotNull())
            {
                ElementRecognitionModel citationCommonIntro = intro.RecognizedElements.First();

                if (citationCommonIntro.ElementType == LegalActElementType.IntroductionAmendmentFormulaCommon)
                {
                    // A lazy match beginning at an "oraz" that has no later "oraz", so it runs
                    // from the last occurrence to the end.
                    Regex regex = new Regex(@"oraz(?!.+?oraz).+?$", regOptions);
                    Match match = regex.Match(citationCommonIntro.OriginalText);

                    if (match.Success)
                    {
                        // Each text is shortened to match.Index plus an offset between start
                        // positions, and EndIndex is recomputed from the new length so that each
                        // span agrees with its text.
                        lastRecognizedElement.OriginalText = lastRecognizedElement.OriginalText.Substring(0, (match.Index + (citation.StartIndex - lastRecognizedElement.StartIndex)));
                        lastRecognizedElement.EndIndex = lastRecognizedElement.StartIndex + lastRecognizedElement.OriginalText.Length - 1;
                        citation.OriginalText = citation.OriginalText.Substring(0, (match.Index + (citationCommon.StartIndex - citation.StartIndex)));
                        citation.EndIndex = citation.StartIndex + citation.OriginalText.Length - 1;
                        citationCommonIntro.OriginalText = citationCommonIntro.OriginalText.Substring(0, match.Index);
                        citationCommonIntro.EndIndex = citationCommonIntro.StartIndex + citationCommonIntro.OriginalText.Length - 1;

                        ElementRecognitionModel unrecognizedBeforeElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, match.Groups[0], lastRecognizedElement.StartIndex);
                        results.Add(unrecognizedBeforeElement);

                        // The children are copied before Clear so they stay available; the one
                        // whose text equals the trimmed first part is left out, because it remains
                        // inside the citation.
                        List<ElementRecognitionModel> els = new List<ElementRecognitionModel>(intro.RecognizedElements);
                        intro.RecognizedElements.Clear();

                        foreach (ElementRecognitionModel recognizedElement in els)
                        {
                            if (recognizedElement.OriginalText != citationCommonIntro.OriginalText)
                            {
                                results.Add(recognizedElement);
                            }
                        }

                        // The rebuilt common element is replaced in the citation by its trimmed
                        // first part.
                        citation.RecognizedElements.Remove(citationCommon);
                        citation.RecognizedElements.Add(citationCommonIntro);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Builds the AmendmentFormula element. When a CITATION group exists, it fills the element
        /// in order with the text from the formula start to the citation, the citation, and the
        /// text after it up to CITATION_2 or the end. When CITATION_2 exists, it adds the second
        /// citation and any text after it. Group indices are local to introductionText, and
        /// startIndex is the introduction's absolute start.
        /// </summary>
        private List<ElementRecognitionModel> CreateAmendmentFormulaWithCitation(Group amendmentFormula, GroupCollection groups, int startIndex, string introductionText)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            ElementRecognitionModel amendmentFormuleElement = CreateRecognizedLegalActElement(LegalActElementType.AmendmentFormula, amendmentFormula, startIndex);
            results.Add(amendmentFormuleElement);
            Group citationGroup = GetGroup(groups, "CITATION");

            if (citationGroup.IsNotNull() && citationGroup.Success)
            {
                string textBeforeCitation = introductionText.Substring(amendmentFormula.Index, citationGroup.Index - amendmentFormula.Index);
                ElementRecognitionModel unrecognizedBeforeElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, textBeforeCitation, amendmentFormula.Index, amendmentFormula.Index + (textBeforeCitation.Length - 1), startIndex);
                amendmentFormuleElement.RecognizedElements.Add(unrecognizedBeforeElement);

                ElementRecognitionModel citationElement = CreateCitationElement(startIndex, citationGroup);
                amendmentFormuleElement.RecognizedElements.Add(citationElement);

                int citationEndIndex = citationGroup.Index + citationGroup.Length;
                string textAfterCitation = introductionText.Substring(citationEndIndex);

                Group citationGroup1 = GetGroup(groups, "CITATION_2");

                if (citationGroup1.IsNotNull() && citationGroup1.Success)
                {
                    // citationGroup1.Index - citationEndIndex is the gap between the two
                    // citations: a first citation ending at 40 and a second starting at 47 leave
                    // seven characters.
                    textAfterCitation = textAfterCitation.Substring(0, (citationGroup1.Index - citationEndIndex));
                }

                unrecognizedBeforeElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, textAfterCitation, citationEndIndex, citationEndIndex + textAfterCitation.Length - 1, startIndex);
                amendmentFormuleElement.RecognizedElements.Add(unrecognizedBeforeElement);

                if (citationGroup1.IsNotNull() && citationGroup1.Success)
                {
                    citationElement = CreateCitationElement(startIndex, citationGroup1);
                    amendmentFormuleElement.RecognizedElements.Add(citationElement);

                    citationEndIndex = citationGroup1.Index + citationGroup1.Length;
                    string textAfterCitation1 = introductionText.Substring(citationEndIndex);

                    // Text after the second citation is added only when it is non-empty.
                    if (textAfterCitation1.IsNotNullOrEmpty())
                    {
                        unrecognizedBeforeElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, textAfterCitation1, citationEndIndex, citationEndIndex + textAfterCitation1.Length - 1, startIndex);
                        amendmentFormuleElement.RecognizedElements.Add(unrecognizedBeforeElement);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Creates a Citation element. When its text begins with optional whitespace plus a newline
        /// or an opening quote, one common child is added for what follows that opening; otherwise
        /// the citation has no children. The child's start is the opening's length past the
        /// citation's start, so an opening "„" at citation start 200 puts the child at 201.
        /// </summary>
        private ElementRecognitionModel CreateCitationElement(int startIndex, Group citationGroup)
        {
            ElementRecognitionModel result = CreateRecognizedLegalActElement(LegalActElementType.Citation, citationGroup, startIndex);

            Regex regex1 = new Regex(@"^\s*(\n|,,|""|„|«)\s*\n*", regOptions);
            Match match1 = regex1.Match(result.OriginalText);

            if (match1.Success)
            {
                int unrecognizedLength = match1.Length;
                string unrecognizedText = result.OriginalText.Substring(match1.Length);
                ElementRecognitionModel unrecognizedElement = CreateRecognizedLegalActElement(LegalActElementType.IntroductionAmendmentFormulaCommon, unrecognizedText, unrecognizedLength, unrecognizedLength + unrecognizedText.Length - 1, result.StartIndex);
                result.RecognizedElements.Add(unrecognizedElement);
            }

            return result;
        }

        /// <summary>
        /// Every StartsWith test allows leading spaces and tabs before the marker, so indented
        /// labels are still recognised.
        /// </summary>
        private bool StartsWithParagraphs(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*(§|par\.)", regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithSubParagraphs(string text)
        {
            // A number or letter value followed by a dot marks a subparagraph; the same value
            // followed by ")" is tested separately for points.
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.wartoscLiczbaLitera + @"\.", regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithArticles(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*art\.", regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithLetters(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.wartoscLitera + @"\s*\)", regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithPoints(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.wartoscLiczbaLitera + @"\s*\)", regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithDash(string text)
        {
            // Each dash test requires exactly its own count of pauza elements, then optional
            // whitespace and a not_pauza element.
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.pauza + @"{1}\s*" + RegulationPatterns.not_pauza, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithDoubleDash(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.pauza + @"{2}\s*" + RegulationPatterns.not_pauza, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithTripleDash(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.pauza + @"{3}\s*" + RegulationPatterns.not_pauza, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithQuadrupleDash(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.pauza + @"{4}\s*" + RegulationPatterns.not_pauza, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool StartsWithFifthDash(string text)
        {
            Regex regex = new Regex(@"^[\p{Zs}\t]*" + RegulationPatterns.pauza + @"{5}\s*" + RegulationPatterns.not_pauza, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        /// <summary>
        /// Picks the highest level whose run pattern matches the text, checked from part down to
        /// branch, and skips levels listed in elementsToIgnore. A null list is replaced by a new
        /// one, which is then passed down so FindBeforeElements can add to it. Returns an empty
        /// list when no level applies.
        /// </summary>
        private List<ElementRecognitionModel> FindHigherUnitElementsInActContent(string actContentValue, int index, List<LegalActElementType> elementsToIgnore)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();

            if (elementsToIgnore.IsNull())
            {
                elementsToIgnore = new List<LegalActElementType>();
            }

            if (HasParts(actContentValue) && !elementsToIgnore.Contains(LegalActElementType.Part))
            {
                results = FindPartsElements(actContentValue, index, elementsToIgnore);
            }
            else if (HasBooks(actContentValue) && !elementsToIgnore.Contains(LegalActElementType.Book))
            {
                results = FindBooksElements(actContentValue, index, elementsToIgnore);
            }
            else if (HasTitles(actContentValue) && !elementsToIgnore.Contains(LegalActElementType.Title))
            {
                results = FindTitlesElements(actContentValue, index, elementsToIgnore);
            }
            else if (HasSections(actContentValue) && !elementsToIgnore.Contains(LegalActElementType.Section))
            {
                results = FindSectionsElements(actContentValue, index, elementsToIgnore);
            }
            else if (HasChapters(actContentValue) && !elementsToIgnore.Contains(LegalActElementType.Chapter))
            {
                results = FindChaptersElements(actContentValue, index, elementsToIgnore);
            }
            else if (HasBranches(actContentValue) && !elementsToIgnore.Contains(LegalActElementType.Branch))
            {
                results = FindBranchesElements(actContentValue, index, elementsToIgnore);
            }

            return results;
        }

        /// <summary>
        /// True only for the six levels that FindHigherUnitElementsInActContent handles.
        /// </summary>
        private bool IsHigerUnitElement(LegalActElementType type)
        {
            if (type == LegalActElementType.Part ||
                type == LegalActElementType.Book ||
                type == LegalActElementType.Title ||
                type == LegalActElementType.Section ||
                type == LegalActElementType.Chapter ||
                type == LegalActElementType.Branch)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each FindXElements method first parses the text before the first unit of its level, then
        /// the units themselves. FindBeforeElements moves actContentValue and index by ref, so
        /// CreateElements starts at that first unit.
        /// </summary>
        private List<ElementRecognitionModel> FindBranchesElements(string actContentValue, int index, List<LegalActElementType> elementsToIgnore)
        {
            string unitsPattern = LegalActPatterns.BranchesPattern;
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            results.AddRange(FindBeforeElements(ref actContentValue, ref index, unitsPattern, LegalActElementType.Branch, LegalActPatterns.BranchPattern, elementsToIgnore));
            results.AddRange(CreateElements(actContentValue, index, LegalActElementType.Branch, unitsPattern, LegalActPatterns.BranchPattern));
            return results;
        }

        private List<ElementRecognitionModel> FindChaptersElements(string actContentValue, int index, List<LegalActElementType> elementsToIgnore)
        {
            string unitsPattern = LegalActPatterns.ChaptersPattern;
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            results.AddRange(FindBeforeElements(ref actContentValue, ref index, unitsPattern, LegalActElementType.Chapter, LegalActPatterns.ChapterPattern, elementsToIgnore));
            results.AddRange(CreateElements(actContentValue, index, LegalActElementType.Chapter, unitsPattern, LegalActPatterns.ChapterPattern));
            return results;
        }

        private List<ElementRecognitionModel> FindSectionsElements(string actContentValue, int index, List<LegalActElementType> elementsToIgnore)
        {
            string unitsPattern = LegalActPatterns.SectionsPattern;
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            results.AddRange(FindBeforeElements(ref actContentValue, ref index, unitsPattern, LegalActElementType.Section, LegalActPatterns.SectionPattern, elementsToIgnore));
            results.AddRange(CreateElements(actContentValue, index, LegalActElementType.Section, unitsPattern, LegalActPatterns.SectionPattern));
            return results;
        }

        private List<ElementRecognitionModel> FindTitlesElements(string actContentValue, int index, List<LegalActElementType> elementsToIgnore)
        {
            string unitsPattern = LegalActPatterns.TitlesPattern;
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            results.AddRange(FindBeforeElements(ref actContentValue, ref index, unitsPattern, LegalActElementType.Title, LegalActPatterns.TitlePattern, elementsToIgnore));
            results.AddRange(CreateElements(actContentValue, index, LegalActElementType.Title, unitsPattern, LegalActPatterns.TitlePattern));
            return results;
        }

        private List<ElementRecognitionModel> FindBooksElements(string actContentValue, int index, List<LegalActElementType> elementsToIgnore)
        {
            string unitsPattern = LegalActPatterns.BooksPattern;
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            results.AddRange(FindBeforeElements(ref actContentValue, ref index, unitsPattern, LegalActElementType.Book, LegalActPatterns.BookPattern, elementsToIgnore));
            results.AddRange(CreateElements(actContentValue, index, LegalActElementType.Book, unitsPattern, LegalActPatterns.BookPattern));
            return results;
        }

        private List<ElementRecognitionModel> FindPartsElements(string actContentValue, int index, List<LegalActElementType> elementsToIgnore)
        {
            string unitsPattern = LegalActPatterns.PartsPattern;
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            results.AddRange(FindBeforeElements(ref actContentValue, ref index, unitsPattern, LegalActElementType.Part, LegalActPatterns.PartPattern, elementsToIgnore));
            results.AddRange(CreateElements(actContentValue, index, LegalActElementType.Part, unitsPattern, LegalActPatterns.PartPattern));
            return results;
        }

        /// <summary>
        /// BEFORE takes the shortest text ahead of the first run match. When it is non-empty, the
        /// amending check may widen it, the level is added to elementsToIgnore, and the text is
        /// parsed without that level. actContentValue and index then move past it: 30 characters of
        /// preamble at index 500 leave the units starting at index 530.
        /// </summary>
        private List<ElementRecognitionModel> FindBeforeElements(ref string actContentValue, ref int index, string unitsPattern, LegalActElementType elementType, string unitPattern, List<LegalActElementType> elementsToIgnore)
        {
            List<ElementRecognitionModel> results = new List<ElementRecognitionModel>();
            Regex regex = new Regex(@"^(?<BEFORE>.*?)" + unitsPattern, regOptionsWithSingleLine);
            Match match = regex.Match(actContentValue);

            if (match.Success)
            {
                Group before = GetGroup(match.Groups, "BEFORE");

                if (before.Value.IsNotNullOrEmpty())
                {
                    Group first = GetGroup(match.Groups, "FIRST_UNIT");
                    CheckHigerUnitIsAmendingAndSetCorrectGroups(actContentValue, match, elementType, ref first, ref before, unitPattern, unitsPattern);
                    // The level is added before the recursive call and never removed, so it stays
                    // ignored for the rest of this call chain.
                    elementsToIgnore.Add(elementType);

                    results.AddRange(FindElementsInContent(before.Value, index, elementsToIgnore));
                    // before.Length comes from the group as left by the amending check, so the cut
                    // follows any widening it made.
                    actContentValue = actContentValue.Substring(before.Length);
                    index = index + before.Length;
                }
            }

            return results;
        }

        /// <summary>
        /// Asks the amending service for a corrected regex. When the current match has no
        /// SECOND_UNIT, the whole text is taken as BEFORE instead. When the corrected regex matches
        /// and still finds a FIRST_UNIT, the method recurses with that match, so the groups end at
        /// the last correction. An empty regex string or a failed match keeps the groups of the
        /// current match.
        /// </summary>
        private void CheckHigerUnitIsAmendingAndSetCorrectGroups(string text, Match match, LegalActElementType elementType, ref Group firstUnitGroup, ref Group beforeGroup, string unitPattern, string unitsPattern)
        {
            firstUnitGroup = GetGroup(match.Groups, "FIRST_UNIT");
            beforeGroup = GetGroup(match.Groups, "BEFORE");
            string correctRegexString = _legalActAmendingTextRecognitionService.GetCorrectRegexStringForHigerDegreeElements(match.Groups, beforeGroup, firstUnitGroup, elementType, unitPattern, unitsPattern);

            if (correctRegexString.IsNotNullOrEmpty())
            {
                Group unit_second_group = GetGroup(match.Groups, "SECOND_UNIT");

                if (!unit_second_group.Success)
                {
                    correctRegexString = "(?<BEFORE>.+$)";
                }

                Regex regex = new Regex(correctRegexString, regOptionsWithSingleLine);
                match = regex.Match(text);

                if (match.Success)
                {
                    firstUnitGroup = GetGroup(match.Groups, "FIRST_UNIT");
                    beforeGroup = GetGroup(match.Groups, "BEFORE");

                    if (firstUnitGroup.IsNotNull() && firstUnitGroup.Success)
                    {
                        CheckHigerUnitIsAmendingAndSetCorrectGroups(text, match, elementType, ref firstUnitGroup, ref beforeGroup, unitPattern, unitsPattern);
                    }
                }
            }
        }

        /// <summary>
        /// The Has tests only check whether a level's run pattern matches the text at all; the Find
        /// methods then locate where its units begin.
        /// </summary>
        private bool HasBranches(string text)
        {
            Regex regex = new Regex(LegalActPatterns.BranchesPattern, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool HasChapters(string text)
        {
            Regex regex = new Regex(LegalActPatterns.ChaptersPattern, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool HasSections(string text)
        {
            Regex regex = new Regex(LegalActPatterns.SectionsPattern, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool HasTitles(string text)
        {
            Regex regex = new Regex(LegalActPatterns.TitlesPattern, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool HasBooks(string text)
        {
            Regex regex = new Regex(LegalActPatterns.BooksPattern, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }

        private bool HasParts(string text)
        {
            Regex regex = new Regex(LegalActPatterns.PartsPattern, regOptionsWithSingleLine);
            return regex.IsMatch(text);
        }
    }
}
