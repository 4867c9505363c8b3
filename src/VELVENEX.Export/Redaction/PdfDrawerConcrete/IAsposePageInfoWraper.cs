/*
 * Puts Aspose PDF page access behind an interface: a stream is opened from a path, pages or an
 * editor are used, then the stream is closed.
 */
using System.IO;
using Aspose.Pdf;
using Aspose.Pdf.Facades;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete
{
    public interface IAsposePageInfoWraper {
        int GetPageCount();

        FileStream GetFileStream(string inputPath);

        PdfPageEditor GetEditor();

        /// <summary>
        /// Closes the stream opened by GetFileStream.
        /// </summary>
        void CloseSetream();

        PageCollection GetPages();
    }
}
