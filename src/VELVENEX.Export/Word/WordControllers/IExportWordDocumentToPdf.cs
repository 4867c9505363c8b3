/*
 * Contract for converting a Word file to a PDF file.
 */
namespace VELVENEX.Export.Word.WordControllers
{
    public interface IExportWordDocumentToPdf: System.IDisposable
    {
        bool ExportWordDocumentToPdf(string fileName, string pdfFileName);
    }
}
