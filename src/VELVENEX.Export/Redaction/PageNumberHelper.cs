/*
 * Lists the size and orientation of every page of a PDF stream, numbering pages from 1. The page
 * count comes from an Aspose Document opened on the stream, and the sizes come from a
 * PdfPageEditor bound to that same stream.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Aspose.Pdf.Facades;
using Aspose.Pdf;
using VELVENEX.Export.Redaction.Models;



namespace VELVENEX.Export.Redaction
{
    /// <summary>
    /// Klasa pomocnicza
    /// </summary>
    public class PageNumberHelper
    {
        public List<PageInformation> GetPdfAllPagesSize(FileStream currentStream)
        {
            int pageCount = new Document(currentStream).Pages.Count;
            List<PageInformation> arrayOfPageSizeFprCurrentDoc = new List<PageInformation>();
            PdfPageEditor editor = new PdfPageEditor();
            editor.BindPdf(currentStream);
            for (int i = 1; i < pageCount + 1; i++)
            {
                try
                {
                    PageSize size = editor.GetPageSize(i);
                    PageInformation item = new PageInformation(size.Width, size.Height, size.IsLandscape, i);
                    arrayOfPageSizeFprCurrentDoc.Add(item);
                }
                catch
                {
                    // A page whose size can't be read still gets an entry of 595 by 842, so the
                    // list length equals the page count.
                    PageInformation item = new PageInformation(new SizeF(595, 842), i);
                    arrayOfPageSizeFprCurrentDoc.Add(item);
                }
            }
            return arrayOfPageSizeFprCurrentDoc;
        }
    }
}
