/*
 * Converts a docx attachment that is already in the temp folder into a PDF beside it, handing the
 * work to RichEditExporter with the page setup from the merged export options.
 */
namespace VELVENEX.Export.Redaction.PDF
{
    using VELVENEX.Export.Redaction.Abstract;

    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Eksport załączników typu docx do PDF
    /// </summary>
    internal class AttachmentWithFileExporter
    {

        public FileInfo ConvertDocxToPdf(string fileName, string tempFolder, IExportConfiguration exportConfiguration)
        {
            var tempAttachmentPath = Path.Combine(tempFolder, fileName);
            // A GUID in the name keeps each conversion's output distinct within the shared temp
            // folder.
            var pdfName = string.Format("Attachment{0}.pdf", System.Guid.NewGuid().ToString());
            FileInfo outputFile = new FileInfo(Path.Combine(tempFolder, pdfName));

            if (File.Exists(tempAttachmentPath))
            {
                //używamy Rich Text Exportera
                RichEditExporter exporter = new RichEditExporter();
                exporter.ConvertDocxToPdfByRichEdit(tempAttachmentPath, outputFile, exportConfiguration.MargedOptionsLapxAndRedaction.PageSetup);
            }
            else
            {
                throw new System.Exception("Nie udało się przekowertować dokumentu na PDF");
            }

            // Refresh reloads FileInfo's cached state so that Exists and Length describe the PDF
            // written after this object was created.
            outputFile.Refresh();

            return outputFile;
        }
    }
}
