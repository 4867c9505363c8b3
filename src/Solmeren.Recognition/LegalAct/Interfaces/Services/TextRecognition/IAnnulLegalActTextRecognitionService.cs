/*
 * Declares a contract for recognising annulment-type legal acts from plain text into a
 * LegalActRecognitionModel. For resolutions, supervisory decisions and judgments it pairs a bool
 * check with a Recognize method. A caller can therefore test the kind first and then call the
 * matching recognizer.
 */
using Solmeren.Recognition.LegalAct.Models;
using Solmeren.Recognition.Shared.Enumerations;
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface IAnnulLegalActTextRecognitionService
    {
        LegalActRecognitionModel RecognizeAnnulLegalAct(string text);

        /// <summary>
        /// This overload also takes the list of element types to recognise, which the
        /// single-argument form lacks.
        /// </summary>
        LegalActRecognitionModel RecognizeAnnulLegalAct(string text, List<LegalActElementType> elementsToRecognize);

        LegalActRecognitionModel RecognizeAnnulLegalActMetric(string text);
       
        bool IsAnnulResolution(string text);

        /// <summary>
        /// elementsToRecognize defaults to null here and in the two Recognize methods below, so
        /// callers may omit it.
        /// </summary>
        LegalActRecognitionModel RecognizeAnnulResolution(string text, List<LegalActElementType> elementsToRecognize = null);

        bool IsSupervisoryDecision(string text);
        LegalActRecognitionModel RecognizeSupervisoryDecision(string text, List<LegalActElementType> elementsToRecognize = null);

        bool IsJudgment(string text);
        LegalActRecognitionModel RecognizeJudgment(string text, List<LegalActElementType> elementsToRecognize = null);
        
    }
}
