using Solmeren.Recognition.Services.Interfaces;
using Solmeren.Recognition.Services.Models;
using Solmeren.Recognition.Shared.Services;
using CommonShared.Extensions;

namespace Solmeren.Recognition.Services.Services
{
    /// <summary>
    /// Placeholder for recognizing who signed a document.
    /// </summary>
    public class PublisherRecognitionService : BaseRecognitionService, IPublisherRecognitionService
    {
        private string positionPattern = "(wice)?(prezydent|wójt|burmistrz|prezes|naczelnik|starosta|dyrektor|wojewoda|szef|kierownik|przewodniczący|zastępca|podsekretarz|inspektor)";

        public PublisherRecognitionService() { }

        /// <summary>
        /// Always returns null, so callers must handle a missing publisher.
        /// </summary>
        public DocumentPublisher RecognizePublisher(string text, int startIndex = 0, bool alwaysCheckLineBefore = false)
        {
            return null;
        }

    }
}
