/*
 * Declares a single operation that renders a document model into bytes.
 */
using Solmeren.OfficeMailbox.RequestPdf.Model;

namespace Solmeren.OfficeMailbox.RequestPdf.Services
{
    public interface IRequestGeneratorService
    {
        byte[] GenerateRequestPdf(DocumentModel model);
    }
}
