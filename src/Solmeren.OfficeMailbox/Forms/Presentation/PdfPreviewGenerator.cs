/*
 * Builds preview PDF bytes for a request and can write them to a temp file. A model from
 * PdfDataModelService is adjusted according to the preview arguments and the signed state, then
 * rendered by PdfServiceController. GeneratePdfFromRequest adds only the temp-file step on top of
 * GetPdfFromRequest.
 */
using System.IO;
using Solmeren.OfficeMailbox.Forms.Models;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using Solmeren.OfficeMailbox.RequestPdf.Services;
using Solmeren.OfficeMailbox.Request;
using System;
using Solmeren.OfficeMailbox.Utils;
using Solmeren.OfficeMailbox.Services;

namespace Solmeren.OfficeMailbox.Forms.Presentation
{
    public class PdfPreviewGenerator : IPdfPreviewGenerator
    {
        SignatureExtractService sginatureExtractService;

        public PdfPreviewGenerator()
        {
            sginatureExtractService = new SignatureExtractService();
        }

        public string GeneratePdfFromRequest(IBaseRequest request, GeneratePrevieArgs generatePrevArgs, EmployeeModel employee)
        {
            // A new Guid is used on each call, so every preview gets its own file in the temp
            // folder; this method does not delete it.
            string previewPath = Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().GeteratePdfFileName());

            var bytes = GetPdfFromRequest(request, generatePrevArgs, employee);

			bytes.ToFile(previewPath);

            return previewPath;
        }
        public byte[] GetPdfFromRequest(IBaseRequest request, GeneratePrevieArgs generatePrevArgs, EmployeeModel employee)
        {
            var model = new PdfDataModelService();
            var document = model.GetModel(request);

            // The supplied employee replaces the model's employee only for a signed request.
            // Otherwise the model's own Employee is kept, and the next line reads it either way,
            // so it must be non-null.
            if (employee != null && request.IsSigned)
            {
                document.Employee = employee;
            }

            document.Employee.NotShowEmployeData = !generatePrevArgs.Showsignature;

            sginatureExtractService.GetSignatureInfo(request.FilePath);

            document.ShowIsNotSendedLabel = generatePrevArgs.ShowNotSendedStatus;

            // The caller blocks on .Result until the PDF bytes are ready; a failure inside the
            // task surfaces as an AggregateException.
            var controller = new PdfServiceController();
            // Awaited off this (the window's) thread, where the method's continuation can run.
            var bytes = System.Threading.Tasks.Task.Run(() => controller.GenerateRequestPdfAsync(document)).Result;

            return bytes;
        }
    }
}
