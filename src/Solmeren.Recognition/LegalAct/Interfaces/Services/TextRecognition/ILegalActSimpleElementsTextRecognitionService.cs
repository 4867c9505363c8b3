/*
 * Declares a contract for finding single elements in text: reason, publisher, table and image,
 * each from a given index.
 */
using Solmeren.Recognition.Shared.Models;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface ILegalActSimpleElementsTextRecognitionService
    {
        /// <summary>
        /// text is passed by ref, so an implementation may replace the caller's string.
        /// </summary>
        ElementRecognitionModel FindReasonElement(ref string text, int index);

        ElementRecognitionModel FindPublisherElement(string text, int index);

        ElementRecognitionModel FindTableElement(string text, int index);

        ElementRecognitionModel FindImgElement(string text, int index);
    }
}
