using Aspose.Pdf;
using Aspose.Pdf.Facades;

using System.IO;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete
{
    /// <summary>
    /// Class AsposePageInfoWrapper
    /// </summary>
    /// <seealso cref="VELVENEX.Export.Redaction.PdfDrawerConcrete.IAsposePageInfoWraper" />
    public class AsposePageInfoWrapper : IAsposePageInfoWraper
    {
        /// <summary>
        /// The in PDF stream to page count
        /// </summary>
        private FileStream inPdfStreamToPageCount;

        /// <summary>
        /// Gets the page count.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public int GetPageCount()
        {
            // Each call builds a new Document from the same shared stream, which is never rewound
            // here.
            var doc = new Document(inPdfStreamToPageCount);

            return doc.Pages.Count;
        }

        /// <summary>
        /// Gets the pages.
        /// </summary>
        /// <returns>PageCollection.</returns>
        public PageCollection GetPages()
        {
            var doc = new Document(inPdfStreamToPageCount);
            var pages = doc.Pages.Count;

            return doc.Pages;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AsposePageInfoWrapper"/> class.
        /// </summary>
        /// <param name="inputPath">The input path.</param>
        public AsposePageInfoWrapper(string inputPath)
        {
            // The file stays open from construction until CloseSetream is called; callers must
            // close it or the file remains locked.
            inPdfStreamToPageCount = new FileStream(inputPath, FileMode.Open);
        }

        /// <summary>
        /// Gets the file stream.
        /// </summary>
        /// <param name="inputPath">The input path.</param>
        /// <returns>FileStream.</returns>
        public FileStream GetFileStream(string inputPath)
        {
            // The inputPath argument is ignored; the stream opened in the constructor is always
            // returned.
            return inPdfStreamToPageCount;
        }

        /// <summary>
        /// Gets the editor.
        /// </summary>
        /// <returns>PdfPageEditor.</returns>
        public PdfPageEditor GetEditor()
        {
            var editor = new PdfPageEditor();
            // The editor binds to the shared stream, so it is only usable until CloseSetream is
            // called.
            editor.BindPdf(inPdfStreamToPageCount);

            return editor;
        }

        /// <summary>
        /// Closes the setream.
        /// </summary>
        public void CloseSetream()
        {
            if (inPdfStreamToPageCount != null)
            {
                inPdfStreamToPageCount.Close();
            }
        }
    }
}
