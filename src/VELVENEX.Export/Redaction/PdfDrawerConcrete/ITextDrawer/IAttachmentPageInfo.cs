/*
 * Contract that reads page size information from an iTextSharp PdfReader, for all pages or for a
 * single page number.
 */
using iTextSharp.text.pdf;
using System.Collections.Generic;
using VELVENEX.Export.Redaction.Models;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    public interface IAttachmentPageInfo
    {
       
        List<PageInformation> GetAllPageSizeInformation(PdfReader reader);
        PageInformation GetPageSizeInformation(PdfReader reader, int pageNumber);
    }
}
