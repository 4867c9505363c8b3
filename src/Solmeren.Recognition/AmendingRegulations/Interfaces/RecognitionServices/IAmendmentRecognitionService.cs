/*
 * Contract for amendment recognition from an XML element or plain text, plus an overload that
 * turns an ElementRecognitionModel into a details model.
 */
using CommonShared.Models.Recognition.Regulation.Amendment;
using System.Xml.Linq;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Models.AmendmentRecognition;

namespace Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices
{
    public interface IAmendmentRecognitionService
    {
        AmendmentRecognitionModel Recognize(XElement element);
        AmendmentRecognitionModel Recognize(string text);
        AmendmentRecognitionDetailsModel Recognize(ElementRecognitionModel elementRecognitionModel);
    }
}
