/*
 * Public entry point: applies an Aspose license when license bytes are given, picks a generator by
 * the model's Symbol and returns its PDF bytes, or null for a null model. The async form runs the
 * same work on a thread-pool task.
 */
using Solmeren.OfficeMailbox.RequestPdf.Model;
using Aspose.Words;
using CommonShared;

using System;
using System.IO;
using System.Threading.Tasks;

namespace Solmeren.OfficeMailbox.RequestPdf.Services {
    public class PdfServiceController {
        public byte[] GenerateRequestPdf(DocumentModel model,byte[] asposeLicense = null){
            if (asposeLicense.IsNotNull() ) {
                License license = new License(); 
                license.SetLicense(new MemoryStream( asposeLicense));     
            }
            if (model.IsNotNull())
                return GeneratorFactory.GetInstance(model.Symbol)
                    .GenerateRequestPdf(model);
            return null;
        }
        public async Task<byte[]> GenerateRequestPdfAsync( DocumentModel model, byte[] asposeLicense = null ) {
            return await Task.Run(()=>
                    GenerateRequestPdf(model,asposeLicense)
            );
        }
    }
}
