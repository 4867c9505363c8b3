/*
 * Declares recognition of a text's signer, returned as a DocumentPublisher.
 */
using Solmeren.Recognition.Services.Models;

namespace Solmeren.Recognition.Services.Interfaces
{
    public interface IPublisherRecognitionService
    {
        DocumentPublisher RecognizePublisher(string text, int startIndex = 0, bool alwaysCheckLineBefore = false);
    }
}
