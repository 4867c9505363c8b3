/*
 * Declares a contract for finding elements in act content. It covers full content with an optional
 * publisher lookup, text elements only, units, and an introduction element tied to an amendment
 * formula.
 */
using Solmeren.Recognition.Shared.Models;
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface ILegalActContentTextRecognitionService
    {
        List<ElementRecognitionModel> FindElementsInActContent(string actContentValue, int index, 
            bool findPublisher = true);
        /// <summary>
        /// onlyTextElements defaults to false, while findPublisher on the method above defaults to
        /// true.
        /// </summary>
        List<ElementRecognitionModel> FindTextElementsInContent(string actContentValue, int index,
            bool onlyTextElements = false);
        List<ElementRecognitionModel> FindUnits(string text, int index);
        /// <summary>
        /// Takes an existing introduction element plus a start index and returns an
        /// ElementRecognitionModel.
        /// </summary>
        ElementRecognitionModel GetIntroductionElementWithAmendmentFormule(ElementRecognitionModel introductionElement, int startIndex);
    }
}
