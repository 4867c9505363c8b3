/*
 * Adds a header and/or title to a binary attachment's PDF with Aspose.Pdf and saves it beside the
 * input as Header_ plus the input name. The attachment XML is wrapped in an XmlInfo, and the legal
 * act's metryka element is read into a Mark that feeds the header text. The document is opened,
 * stamped and saved only when GenerateHeader or GenerateAttachmentTitle is set. Otherwise nothing
 * is written, yet the output path is still returned.
 */
using System;
using Solmeren.Domain.Services.Loggers;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer.BinaryAttachment;
using VELVENEX.Export.Redaction.XML;
using VELVENEX.Export.Stampers;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Aspose.Pdf;
using Aspose.Pdf.Text;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    public class TextPdfDrawerAttachmentHeader : ITextPdfDrawerAttachmentHeader
    {
        public HeaderDataArgs headerData { get; set; }
        float dpi;

        public TextPdfDrawerAttachmentHeader(HeaderDataArgs headerData)
        {
            this.headerData = headerData;
            dpi = DPIService.GetUserDPI();
        }

        public FileInfo AddHeaderToBinaryAttachment(FileInfo inputPath, IExportConfiguration exportConfiguraiton)
        {



            FileInfo outputFileName = GetOutputFileName(inputPath);

            IXmlInfo xmlInfo = new XmlInfo()
            {
                Xml = headerData.AttachmentXml
            };
            var metricExtractor = new MetricExtractor();
            // A missing metryka element gives null here, and it is passed to SetLegalActMark as it
            // is.
            var metricXml = metricExtractor.GetMetricFormActXml(exportConfiguraiton.LegalActXml);
            var mark = new Mark();
            mark.SetLegalActMark(metricXml);


            if (headerData.GenerateHeader || headerData.GenerateAttachmentTitle)
            {
                // The PDF opened is the one named by xmlInfo.FileName; inputPath only sets the
                // output's name and folder.
                using (var document = new Document(xmlInfo.FileName))
                {
                    var documentOptions = exportConfiguraiton.MargedOptionsLapxAndRedaction;

                    if (headerData.GenerateHeader)
                    {
                        using (var stamp = new AttachmentHeaderStamper())
                        {
                            string binaryAttachemtTitle = null;
                            // An empty line is requested unless the settings say there is only one
                            // attachment.
                            bool dorDrawEmptyLine = exportConfiguraiton.RedactionSettings.HaseOnlyOneAttachment == false;
                            var textHeaderText = stamp.GetHeaderText(xmlInfo, documentOptions, mark, dorDrawEmptyLine);
                            stamp.Add(document, documentOptions, textHeaderText, InternalRelationType.Attachment, binaryAttachemtTitle, true);
                        }
                    }
                    // The title stamp runs after the header, on the same in-memory document, and
                    // only for a non-empty title; one Save writes both.
                    if (headerData.GenerateAttachmentTitle)
                    {
                        if (xmlInfo.Title.IsNotNullOrEmpty())
                        {
                            using (var stampper = new AttachmentTitleStamper())
                            {
                                stampper.Add(document, documentOptions, xmlInfo.Title, InternalRelationType.Attachment);
                            }
                        }
                    }
                    document.Save(outputFileName.FullName);
                }
            }

            return outputFileName;
        }



        /// <summary>
        /// Puts the left edge 25 units further left than centre minus the length: width 595 and
        /// length 100 give 297.5 - 125 = 172.5.
        /// </summary>
        private static float CalculateXPositinForAttachmentTitle(SizeF pageSize, float maxTextLen)
        {
            float center = pageSize.Width / 2;
            return center - (maxTextLen + 25);
        }

        /// <summary>
        /// Pixel height that TextRenderer measures for the text in the act's font family, bold, at
        /// fontSize.
        /// </summary>
        private float GetTextHeight(string s, Solmeren.Zipx.Package.Properties.Formatting.DocumentOptionsData docOptionsData, int fontSize)
        {
            return TextRenderer.MeasureText(s, new System.Drawing.Font(docOptionsData.LegalActFormatting.FontFamily, fontSize, System.Drawing.FontStyle.Bold)).Height;
        }

        /// <summary>
        /// Same folder, prefixed name: att.pdf becomes Header_att.pdf.
        /// </summary>
        private static FileInfo GetOutputFileName(FileInfo inputPath)
        {
            var directory = Path.GetDirectoryName(inputPath.FullName);
            var fileName = string.Format("Header_{0}", inputPath.Name);

            var fullPathFileName = Path.Combine(directory, fileName);
            return new FileInfo(fullPathFileName);
        }
    }


}
