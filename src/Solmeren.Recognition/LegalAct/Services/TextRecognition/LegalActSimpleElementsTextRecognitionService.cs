using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using System.Text.RegularExpressions;
using Solmeren.Recognition.LegalAct.Consts.Patterns;
using Solmeren.Recognition.Services.Interfaces;
using System;
using Solmeren.Recognition.Services.Services;

namespace Solmeren.Recognition.LegalAct.Services.TextRecognition
{
    /// <summary>
    /// Provides methods that can be used to marks LegalAct simple elements into a text
    /// </summary>
    public class LegalActSimpleElementsTextRecognitionService : LegalActBaseTextRecognitionService, ILegalActSimpleElementsTextRecognitionService
    {
        #region Private Members

        private IPublisherRecognitionService _publisherRecognitionService;

        #endregion

        #region Constructors

        public LegalActSimpleElementsTextRecognitionService(IPublisherRecognitionService publisherRecognitionService)
        {
            // A null argument is replaced with a default PublisherRecognitionService, so
            // _publisherRecognitionService is never null after construction.
            _publisherRecognitionService = publisherRecognitionService;
            if (_publisherRecognitionService.IsNull())
            {
                _publisherRecognitionService = new PublisherRecognitionService();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Find reason element from text
        /// </summary>
        /// <param name="text">Investigated text</param>
        /// <param name="index">Investigated text index</param>
        /// <returns>Recognized reason element</returns>
        public ElementRecognitionModel FindReasonElement(ref string text, int index)
        {
            // This pattern uses the single-line options, unlike the table and image patterns
            // below.
            Regex reg = new Regex(LegalActPatterns.ReasonPattern, regOptionsWithSingleLine);
            Match match = reg.Match(text);
            ElementRecognitionModel result = null;
            if (match.Success)
            {
                // The caller's text is cut back to everything before the match, so the reason and
                // anything after it are removed from the string passed by ref. When there is no
                // match the text is left as it was.
                text = text.Substring(0, match.Index);
                Group reasonGroup = GetGroup(match.Groups, "REASON");
                // The element is positioned from index, which must be the offset of the text as it
                // was before truncation.
                result = CreateRecognizedLegalActElement(LegalActElementType.Reason, reasonGroup, index);
                // The publisher is looked for only inside the reason text, starting from the
                // reason's own start index, and is attached as a child of the reason element.
                ElementRecognitionModel publisherElement = FindPublisherElement(result.OriginalText, result.StartIndex);
                if (publisherElement.IsNotNull())
                {
                    result.RecognizedElements.Add(publisherElement);
                }
            }
            return result;
        }

        /// <summary>
        /// Find publisher element from text
        /// </summary>
        /// <param name="text">Investigated text</param>
        /// <param name="index">Investigated text index</param>
        /// <returns>Recognized publisher element</returns>
        public ElementRecognitionModel FindPublisherElement(string text, int index)
        {
            ElementRecognitionModel publisher = null;
            try
            {
                // Any exception from the publisher recogniser is swallowed, so a failure has the
                // same result as finding no publisher: null.
                var documentPublisher = _publisherRecognitionService.RecognizePublisher(text, index, true);
                if (documentPublisher.IsNotNull())
                {
                    // Only the type, the positions and the text are copied into the new model; any
                    // other data the recogniser returns is dropped.
                    ElementRecognitionModel documentPublisherModel = new ElementRecognitionModel()
                    {
                        ElementType = LegalActElementType.Publisher,
                        EndIndex = documentPublisher.EndIndex,
                        OriginalText = documentPublisher.OriginalText,
                        StartIndex = documentPublisher.StartIndex
                    };
                    publisher = documentPublisherModel;
                }
            }
            catch { }
            return publisher;
        }

        /// <summary>
        /// Find table element from text
        /// </summary>
        /// <param name="text">Investigated text</param>
        /// <param name="index">Investigated text index</param>
        /// <returns>Recognized table element</returns>
        public ElementRecognitionModel FindTableElement(string text, int index)
        {
            ElementRecognitionModel result = null;
            // Unlike the reason pattern, this uses regOptions, not the single-line options.
            Regex reg = new Regex(LegalActPatterns.TablePattern, regOptions);
            Match match = reg.Match(text);
            if (match.Success)
            {
                Group tableGroup = GetGroup(match.Groups, "TABLE");
                // Table matches are tagged as Table. Only the first match in the text is
                // returned, or null if there is none.
                result = CreateRecognizedLegalActElement(LegalActElementType.Table, tableGroup, index);
            }
            return result;
        }

        /// <summary>
        /// Find img element from text
        /// </summary>
        /// <param name="text">Investigated text</param>
        /// <param name="index">Investigated text index</param>
        /// <returns>Recognized image element</returns>
        public ElementRecognitionModel FindImgElement(string text, int index)
        {
            ElementRecognitionModel result = null;
            Regex reg = new Regex(LegalActPatterns.ImgPattern, regOptions);
            Match match = reg.Match(text);
            if (match.Success)
            {
                // The variable name is shared with the table method, but this holds the IMG group.
                // Only the first match is returned, or null if there is none.
                Group tableGroup = GetGroup(match.Groups, "IMG");
                result = CreateRecognizedLegalActElement(LegalActElementType.Image, tableGroup, index);
            }
            return result;
        }

        #endregion
    }
}
