/*
 * Declares a contract for finding ElementRecognitionModel elements in attachment text and
 * attachment metrics, each call starting from a given index.
 */
using Solmeren.Recognition.Shared.Models;
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition
{
    public interface ILegalActAttachmentsTextRecognitionService
    {
        List<ElementRecognitionModel> FindElementsInAttachments(string attachmentsValue, int index,
            bool findPublisher = true);

        List<ElementRecognitionModel> FindElementsInAttachmentMetric(string attachmentMetric, int startIndex);

        /// <summary>
        /// Returns nothing and takes the caller's results list, so its output reaches the caller
        /// only through that list. findPublisher has no default here, unlike in
        /// FindElementsInAttachments.
        /// </summary>
        void SetAttachmentContent(string attachmentValue, int startIndex, bool findPublisher, 
            List<ElementRecognitionModel> results);
    }
}
