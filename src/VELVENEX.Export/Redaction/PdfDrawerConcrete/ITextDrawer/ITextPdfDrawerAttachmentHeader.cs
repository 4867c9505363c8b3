/*
 * Contract that adds a header to a binary attachment PDF and returns the resulting file.
 */
using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export.Redaction.XML;
using System.IO;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    public interface ITextPdfDrawerAttachmentHeader
    {
        FileInfo AddHeaderToBinaryAttachment(FileInfo inputPath, IExportConfiguration exportConfiguraiton);
    }
}
