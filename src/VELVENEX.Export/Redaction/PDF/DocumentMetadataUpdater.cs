/*
 * Reads and writes the Author, Subject and Title of a PDF through Aspose.Pdf, with
 * DocumentMetadataModel carrying the three values.
 */
namespace VELVENEX.Export.Redaction.PDF
{
    using Aspose.Pdf;
    using System.Windows.Forms;

    public class DocumentMetadataModel
    {
        public string Author { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// Settable only inside this assembly, as ReadDocumentProperties does; callers outside the
        /// assembly can only read it.
        /// </summary>
        public string Title { get; internal set; }
    }

    public class DocumentMetadataUpdater
    {
        public void UpdateMetadata(string pdfPath, DocumentMetadataModel model)
        {
            Aspose.Pdf.Document doc = new Aspose.Pdf.Document(pdfPath);
            var docInfo = new DocumentInfo(doc);

            docInfo.Subject = model.Subject;
            docInfo.Title = model.Title;
            docInfo.Author = model.Author;
            // Saving to the path the document was loaded from replaces the original file in place.
            doc.Save(pdfPath);
            doc.Dispose();

        }

        public DocumentMetadataModel ReadDocumentProperties(string path)
        {
            Aspose.Pdf.Document doc = new Aspose.Pdf.Document(path);
            var docInfo = new DocumentInfo(doc);

            var model = new DocumentMetadataModel()
            {
                Author = docInfo.Author,
                Subject = docInfo.Subject,
                Title = docInfo.Title
            };

            doc.Dispose();
            return model;
        }
    }
}
