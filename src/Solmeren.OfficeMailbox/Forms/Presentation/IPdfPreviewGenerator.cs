/*
 * Contract for producing a PDF from a request, preview arguments and employee data. The PDF comes
 * back either as a string or as raw bytes.
 */
using System.Collections.Concurrent;
using Solmeren.Common.Interfeces.Logging;
using Solmeren.OfficeMailbox.Forms.Models;
using Solmeren.OfficeMailbox.Request;
using Solmeren.OfficeMailbox.RequestPdf;
using Solmeren.OfficeMailbox.RequestPdf.Model;

namespace Solmeren.OfficeMailbox.Forms.Presentation
{
    public interface IPdfPreviewGenerator
    {

        /// <summary>
        /// Returns a string. The interface leaves to the implementation what that string holds.
        /// </summary>
        string GeneratePdfFromRequest(IBaseRequest request , GeneratePrevieArgs generatePrevArgs, EmployeeModel employee);

        /// <summary>
        /// Returns the PDF content as a byte array instead of a string.
        /// </summary>
        byte[] GetPdfFromRequest(IBaseRequest request, GeneratePrevieArgs generatePrevArgs, EmployeeModel employee);
    }
}
