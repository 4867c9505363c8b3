/*
 * Converts an attachment file already sitting in the temp folder into a PDF and returns the file
 * to use. The attachment XML element supplies only the file name. The name's extension is mapped
 * to a format, and the switch sends the file down one conversion path: Aspose.Cells for
 * spreadsheets, Aspose.Words for Word documents, or separate generators for images and Zipx files.
 * A file that is already a PDF is passed through as it is. Any failure after the null check comes
 * back as a plain Exception naming the attachment.
 */
using Solmeren.CommonClasses.Extensions;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Cells;
using Aspose.Words;
using VELVENEX.Export.Redaction.XML;
using VELVENEX.Export.Pdf;
using System;
using System.IO;
using System.Xml.Linq;

namespace VELVENEX.Export.Redaction.PDF
{
    /// <summary>
    /// Handles conversion of binary attachments (MS Word, MS Excel, images, Zipx files) into PDF.
    /// Uses different approach for each file type.
    /// </summary>
    internal class BinaryAttachmentController
    {
        /// <summary>
        /// Generates PDF of given attachment.
        /// </summary>
        /// <param name="attachment">Attachment XML element.</param>
        /// <param name="settings">Redaction settings data.</param>
        /// <param name="tempFolder">Folder where temporary files will be stored.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        /// <exception cref="System.Exception"></exception>
        /// <returns>Generated PDF file info.</returns>
        public FileInfo CreateBinaryAttachmentPdf(XElement attachment, IRedactionSettings settings, string tempFolder)
        {
            if (attachment == null)
            {
                // This check is outside the try, so a null attachment reaches the caller as
                // ArgumentNullException rather than the wrapped Exception.
                throw new ArgumentNullException("attachment", "Nie przekazano parametru 'attachment'!");
            }

            AttachmentXmlElementHelper attachmentXmlHelper = new AttachmentXmlElementHelper(attachment);
            // Only the document options are read here. The Zipx branch gets the whole settings
            // object instead.
            DocumentOptionsData redactionSettings = settings.RedactionDocumentOptionsData;
            string originalName = attachmentXmlHelper.Name;

            try
            {
                string destFilePath = Path.Combine(tempFolder, originalName);
                // The PDF is written next to the source under the full source name, so "umowa.docx"
                // becomes "umowa.docx.pdf" in the temp folder and overwrites any file already there.
                string resultFileName = Path.Combine(tempFolder, originalName + ".pdf");

                // The source must already have been written into tempFolder under its attachment
                // name. This exception is caught below and rewrapped.
                if (!File.Exists(destFilePath))
                {
                    throw new FileNotFoundException(string.Format("Nie znaleziono pliku {0}!", originalName), originalName);
                }

                // The lowercased extension is the only input to the format choice, so the file's
                // content is never inspected.
                string extension = Path.GetExtension(originalName).Remove(".").ToLower();
                DocumentGenerationFormat format = new ExtensionFormatMapperFactory().GetDocumnetGenerationFormat(extension);

                switch (format)
                {
                    case DocumentGenerationFormat.PDF:
                        // No conversion and no copy: the caller gets the source file itself, not a
                        // ".pdf" file.
                        return new FileInfo(destFilePath);

                    case DocumentGenerationFormat.Excel:
                        new Workbook(destFilePath).Save(resultFileName, new XlsSaveOptions(Aspose.Cells.SaveFormat.Pdf));
                        return new FileInfo(resultFileName);

                    case DocumentGenerationFormat.Word:
                        {
                            Aspose.Words.Document wordDocument = new Aspose.Words.Document(destFilePath);
                            float dpi = DPIService.GetUserDPI();
                            for (int i = 0; i < wordDocument.Sections.Count; i++)
                            {
                                // Only the top and bottom margins of every section are
                                // overwritten, from the centimetre settings and the user's DPI.
                                // The left and right margins keep the document's own values.
                                wordDocument.Sections[i].PageSetup.TopMargin = UnitConverter.ConvertCentimetersToPoint(dpi, (float)redactionSettings.PageSetup.Margins.Top);
                                wordDocument.Sections[i].PageSetup.BottomMargin = UnitConverter.ConvertCentimetersToPoint(dpi, (float)redactionSettings.PageSetup.Margins.Bottom);
                            }
                            wordDocument.Save(resultFileName, Aspose.Words.SaveFormat.Pdf);
                            return new FileInfo(resultFileName);
                        }

                    case DocumentGenerationFormat.Image:
                        new ImageToPdfGenerator().GeneratePdfFromImageAttachment(redactionSettings, originalName, destFilePath, resultFileName, extension);
                        return new FileInfo(resultFileName);
                    case DocumentGenerationFormat.ZipxFile:
                        BinaryAttchmentPdfFromZipx zipxPdfGenerator = new BinaryAttchmentPdfFromZipx();
                        // The returned file comes from the Zipx generator, which is given
                        // tempFolder rather than resultFileName, so its path may differ from the
                        // other branches.
                        return zipxPdfGenerator.GeneratePdfFromZipxFile(settings, tempFolder, destFilePath);
                    default:
                        // Unmapped extensions end here. The resulting NotSupportedException is
                        // still rewrapped by the catch below.
                        throw new NotSupportedException(string.Format("Konwersja wskazanego pliku '{0}' do PDF nie jest obecnie wspierana!", originalName));
                }
            }
            catch (Exception ex)
            {
                // Only the original message text survives. The exception type, such as
                // FileNotFoundException or NotSupportedException, is not kept as an inner
                // exception.
                throw new Exception(string.Format("Generowanie załącznika binarnego: \"{0}\" spowodowało wystepienie błędu: {1}", originalName, ex.Message));
            }
        }
    }
}
