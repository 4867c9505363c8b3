/*
 * Converts an Excel attachment into a PDF with a new GUID file name in the temp folder, then
 * stamps a header on it when one is asked for. Header options are parsed from the attachment XML
 * together with the redaction settings, and the attachment number is copied into them before any
 * drawing. When a header is drawn, the drawer's returned file replaces the plain converted PDF.
 */
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.Formatting;
using VELVENEX.Export;

using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer;
using VELVENEX.Export.Redaction.XML;
using System;
using System.IO;

namespace VELVENEX.Export.Redaction.ExcelCoverter
{
    class ExcelAttachmentToPdfConverter
    {

        internal static FileInfo ConvertExcelAttachmentToPdf(XmlDocumentPartInfo item, string tempFolder, IExportConfiguration exportConfiguration)
        {
            string outputPdfPath = Path.Combine(tempFolder, System.Guid.NewGuid().ToString() + ".pdf");

            AttachmentXmlElementHelper attachment = new AttachmentXmlElementHelper(item.XML);

            IRedactionSettings redSettings = exportConfiguration.RedactionSettings;
            BinaryAttachmentHeaderParser parse = new BinaryAttachmentHeaderParser(item.XML, redSettings);
            HeaderDataArgs headerArgs = parse.GetHeaderOptions();
            headerArgs.AttachmentNumber = attachment.Nr;
            string nameOfAttachement = attachment.Name;

            // The workbook is read from the temp folder under the attachment's name, so it has to
            // be placed there under that exact name before this call.
            string inputExcelPath = Path.Combine(tempFolder, nameOfAttachement);
            // The converter gets the attachment XML and the same header and title flags that
            // decide stamping below.
            XmlInfo xmlInfo = new XmlInfo() ;
            xmlInfo.Xml = item.XML;
            xmlInfo.DrawBinaryHeader = headerArgs.GenerateHeader;
            xmlInfo.DrawBinaryTitle = headerArgs.GenerateAttachmentTitle;

            // Konwersja pliku excela do pdf na podstawie ustawien
            new LegislatorExcelConverter().ExportToPdf(inputExcelPath, outputPdfPath,
                redSettings.RedactionDocumentOptionsData, xmlInfo);

            FileInfo fi = new FileInfo(outputPdfPath);

            // When the options request nothing, the converted PDF is returned unchanged.
            if (headerArgs.IsSomethingToGenerate())
            {
                TextPdfDrawerAttachmentHeader header = new TextPdfDrawerAttachmentHeader(headerArgs);
                return header.AddHeaderToBinaryAttachment(fi, exportConfiguration);
            }


            return fi;
        }
    }
}
