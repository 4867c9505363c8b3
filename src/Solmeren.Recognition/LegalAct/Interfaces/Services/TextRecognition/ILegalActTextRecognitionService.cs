/*
 * Declares the top-level contract for legal-act recognition. It has bool checks for legal act,
 * law, announcement and attachment, and methods that turn a document string into a
 * LegalActRecognitionModel. A caller can run a check first and then pick Recognize, RecognizeLaw
 * or RecognizeAnnouncement, or use the RecognizeDocument family.
 */
using Solmeren.Recognition.LegalAct.Models;
using Solmeren.Recognition.Shared.Enumerations;
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface ILegalActTextRecognitionService
    {
        bool IsLegalAct(string documentString);

        bool IsLaw(string documentString);

        bool IsAnnouncement(string documentString);

        bool IsAttachment(string documentString);

        /// <summary>
        /// withoutLegalBasis defaults to false and elementsToRecognize to null, so
        /// Recognize(documentString) alone is a valid call.
        /// </summary>
        LegalActRecognitionModel Recognize(string documentString, 
            bool withoutLegalBasis = false, List<LegalActElementType> elementsToRecognize = null);

        LegalActRecognitionModel RecognizeLaw(string documentString, 
            List<LegalActElementType> elementsToRecognize = null);

        LegalActRecognitionModel RecognizeAnnouncement(string documentString, 
            List<LegalActElementType> elementsToRecognize = null);

        LegalActRecognitionModel RecognizeDocument(string documentString);

        /// <summary>
        /// This RecognizeDocument overload also takes the element types to recognise, and here the
        /// list has no default.
        /// </summary>
        LegalActRecognitionModel RecognizeDocument(string documentString,
            List<LegalActElementType> elementsToRecognize);

        /// <summary>
        /// Legal basis and metric each have their own single-argument method that returns the same
        /// model type as the other recognizers.
        /// </summary>
        LegalActRecognitionModel RecognizeDocumentLegalBasis(string documentString);

        LegalActRecognitionModel RecognizeDocumentMetric(string documentString);
    }
}
