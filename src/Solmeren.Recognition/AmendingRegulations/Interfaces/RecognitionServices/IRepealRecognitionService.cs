/*
 * Contract for repeal recognition from plain text or an XML element, returning the same model.
 */
using CommonShared.Models.Recognition.Regulation.Repeal;
using System.Xml.Linq;

namespace Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices
{
    public interface IRepealRecognitionService
    {
        RepealRecognitionModel Recognize(string text);
        RepealRecognitionModel Recognize(XElement element);
    }
}
