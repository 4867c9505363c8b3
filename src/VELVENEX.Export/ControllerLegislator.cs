using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Aspose.Words;
using DocumentFormat.OpenXml.CustomXmlDataProperties;
using DocumentFormat.OpenXml.Packaging;
using HtmlAgilityPack;
using Solmeren.Common.Enumerations;
using Solmeren.ProjectsCommon.Sute;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using VELVENEX.Export.Pdf;
using VELVENEX.Export.Redaction.PDF;
using OpenXmlWord = DocumentFormat.OpenXml.Wordprocessing;

namespace VELVENEX.Export
{
    /// <summary>
    /// Exports legal acts: the act XML (whole, by its parts, or one attachment) to PDF, DOCX, HTML or RTF through
    /// LegalActBuilder and the Aspose stand-in; binary attachments and files to PDF; the Word document of Legislator
    /// Magic (an empty one, one converted from another format, one built from an act in a zipx, with the document's
    /// LegislatorInfo in its custom XML); HTML to DOCX.
    /// </summary>
    public class ControllerLegislator : IDisposable
    {
        /// <summary>The height (7.5 cm in points) of the journal's header piece that the published act's first page leaves free.</summary>
        private const double HeaderPieceRoom = 7.5 * 72 / 2.54;

        public ControllerLegislator() : this(true)
        {
        }

        /// <param name="setLicense">Whether the Aspose licences are set first (GetLicense).</param>
        public ControllerLegislator(bool setLicense)
        {
            if (setLicense)
                GetLicense();
        }

        /// <summary>The number of the last footnote written; each export numbers its footnotes on from it.</summary>
        public int CurrentPdfFootnoteNumber { get; set; }

        /// <summary>
        /// Sets the Aspose licences of Words, Pdf and Cells from the licence resource. The resource is empty: no licence
        /// is made, and the Aspose stand-in's SetLicense reads nothing.
        /// </summary>
        public static void GetLicense()
        {
            new Aspose.Words.License().SetLicense(new MemoryStream(VELVENEX.Export.Redaction.Properties.Resources.Aspose_Total ?? new byte[0]));
            new Aspose.Pdf.License().SetLicense(new MemoryStream(VELVENEX.Export.Redaction.Properties.Resources.Aspose_Total ?? new byte[0]));
            Controller.SetCellsLicense();
        }

        public static IRedactionSettings GetRedactionSettings(XElement redactionSettingsXml, DocumentOptionsData zipxOptions) =>
            RedactionSettings.Load(redactionSettingsXml, zipxOptions);

        /// <summary>
        /// Writes the parts of an act (the main document, attachments, the justification) into one PDF, each part from a
        /// new page; binary attachments are turned into PDF from the zipx (or from the output's folder when there is no
        /// zipx) and put in their place. In the PdfLegislator view the first page leaves room for the journal's header
        /// piece. Returns the PDF's path.
        /// </summary>
        public string ExportToPdf(List<IXmlInfo> xmlInfos, string outputPdfPath, IZipxFileController zipx, IZipxConfiguration configuration,
            Func<string, int> showProgress, SuteViewType viewType, IRedactionSettings redactionSettings)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(outputPdfPath));
            var parts = new List<string>();
            LegalActBuilder builder = null;
            XElement act = zipx?.GetXml() ?? xmlInfos.FirstOrDefault(x => x.RelationType == InternalRelationType.Main)?.Xml;
            foreach (var info in xmlInfos)
            {
                redactionSettings?.CancellationToken.ThrowIfCancellationRequested();
                showProgress?.Invoke("Generowanie części dokumentu: " + info.FileName);
                if (info.RelationType == InternalRelationType.AttachmentBinary)
                {
                    parts.Add(SavePart(builder, folder, parts.Count));
                    builder = null;
                    string file = zipx != null ? zipx.GetFilePath(info.FileName) : Path.Combine(folder, Path.GetFileName(info.FileName));
                    string pdf = Path.Combine(folder, "part" + parts.Count + "_" + Path.GetFileNameWithoutExtension(file) + ".pdf");
                    if (File.Exists(file) && ExportFileToPdf(file, pdf, configuration?.DocumentOptions))
                        parts.Add(pdf);
                    continue;
                }
                if (builder == null)
                    builder = new LegalActBuilder(configuration, new Document(), act, folder, true)
                    {
                        FootnoteNumber = CurrentPdfFootnoteNumber,
                        FirstPageRoom = viewType == SuteViewType.PdfLegislator && parts.Count == 0 ? HeaderPieceRoom : 0
                    };
                builder.StartNewPage();
                builder.WritePart(info.Xml);
                CurrentPdfFootnoteNumber = builder.FootnoteNumber;
            }
            parts.Add(SavePart(builder, folder, parts.Count));
            MergePdfFiles(parts.Where(x => x != null).ToList(), outputPdfPath);
            return outputPdfPath;
        }

        /// <summary>Exports the act of an XML file (see the other overload); the redaction settings come from their XML.</summary>
        public void Export(ExportSaveFormat format, string xmlFilePath, IZipxConfiguration configuration, string destFilePath, bool generateTextDocuments,
            SuteViewType viewType, bool withoutBinaryAttachments, XElement redactionSettingsXml)
        {
            var settings = redactionSettingsXml == null ? null : GetRedactionSettings(redactionSettingsXml, configuration?.DocumentOptions);
            Export(format, xmlFilePath, configuration, destFilePath, generateTextDocuments, true, viewType, withoutBinaryAttachments, settings);
        }

        /// <summary>
        /// Exports the act of an XML file to destFilePath in the format given: PDF by its parts (ExportToPdf), the other
        /// formats as one document with each part from a new page, binary attachments named by their title.
        /// </summary>
        public void Export(ExportSaveFormat format, string xmlFilePath, IZipxConfiguration configuration, string destFilePath, bool generateTextDocuments,
            bool landscapeSupport, SuteViewType viewType, bool withoutBinaryAttachments, IRedactionSettings redactionSettings)
        {
            var xml = XElement.Load(xmlFilePath);
            List<IXmlInfo> infos;
            using (var controller = new GetXmlInfoListBasedXmlFileController())
                infos = controller.GetXmlInfoListBasedXmlFile(xml);
            if (withoutBinaryAttachments)
                infos = infos.Where(x => x.RelationType != InternalRelationType.AttachmentBinary).ToList();
            if (format == ExportSaveFormat.PDF || format == ExportSaveFormat.FULL_PDF)
            {
                ExportToPdf(infos, destFilePath, null, configuration, null, viewType, redactionSettings);
                return;
            }
            using (var builder = new LegalActBuilder(configuration, new Document(), xml, Path.GetDirectoryName(Path.GetFullPath(destFilePath)), landscapeSupport) { FootnoteNumber = CurrentPdfFootnoteNumber })
            {
                foreach (var info in infos)
                {
                    builder.StartNewPage();
                    if (info.RelationType == InternalRelationType.AttachmentBinary)
                        builder.Writeln("Załącznik: " + (info.Title ?? info.FileName));
                    else
                        builder.WritePart(info.Xml);
                }
                CurrentPdfFootnoteNumber = builder.FootnoteNumber;
                builder.Document.Save(destFilePath, ToSaveFormat(format));
            }
        }

        /// <summary>Exports one attachment (or the justification) of the act to path, in the format given.</summary>
        public void ExportAttachment(ExportSaveFormat format, XElement attachment, string tempFolder, IZipxConfiguration configuration, string path,
            bool generateTextDocuments, bool landscapeSupport, SuteViewType viewType, XElement legalActXml, IRedactionSettings redactionSettings)
        {
            using (var builder = new LegalActBuilder(configuration, new Document(), legalActXml ?? attachment, tempFolder, landscapeSupport) { FootnoteNumber = CurrentPdfFootnoteNumber })
            {
                builder.WritePart(attachment);
                CurrentPdfFootnoteNumber = builder.FootnoteNumber;
                builder.Document.Save(path, ToSaveFormat(format));
            }
        }

        /// <summary>
        /// Turns a file (a Word, Excel, image, PDF or zipx file) into a PDF at destFilePath; returns false for a kind of
        /// file that cannot be turned.
        /// </summary>
        public bool ExportFileToPdf(string filePath, string destFilePath, DocumentOptionsData documentOptions)
        {
            string extension = Path.GetExtension(filePath).TrimStart('.').ToLowerInvariant();
            switch (new ExtensionFormatMapperFactory().GetDocumnetGenerationFormat(extension))
            {
                case DocumentGenerationFormat.PDF:
                    File.Copy(filePath, destFilePath, true);
                    return true;
                case DocumentGenerationFormat.Word:
                    new Document(filePath).Save(destFilePath, SaveFormat.Pdf);
                    return true;
                case DocumentGenerationFormat.Excel:
                    new Aspose.Cells.Workbook(filePath).Save(destFilePath, Aspose.Cells.SaveFormat.Pdf);
                    return true;
                case DocumentGenerationFormat.Image:
                    new ImageToPdfGenerator().GeneratePdfFromImageAttachment(documentOptions ?? DocumentOptionsData.Default, Path.GetFileName(filePath), filePath, destFilePath, extension);
                    return File.Exists(destFilePath);
                case DocumentGenerationFormat.ZipxFile:
                    using (var zipx = ZipxFileController.Open(filePath))
                        ExportZipx(zipx, destFilePath, ExportSaveFormat.PDF);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>The PDF of the act of a zipx (as 112's command line opens it through Solmeren.Zipx's ZipxController).</summary>
        public static void CreatePdfFile(IDisposable zipx, string outFileName) => CreateFile(zipx, outFileName, ExportSaveFormat.PDF);

        /// <summary>The HTML of the act of a zipx (as 112's command line opens it through Solmeren.Zipx's ZipxController).</summary>
        public static void CreateHtmlFile(IDisposable zipx, string outFileName) => CreateFile(zipx, outFileName, ExportSaveFormat.HTML);

        /// <summary>
        /// The package handed over is of a type internal to Solmeren.Zipx; it is known by its FileName, and opened
        /// again through the public controller.
        /// </summary>
        private static void CreateFile(IDisposable zipx, string outFileName, ExportSaveFormat format)
        {
            string fileName = (string)zipx.GetType().GetProperty("FileName").GetValue(zipx, null);
            using (var controller = new ControllerLegislator())
            using (var opened = ZipxFileController.Open(fileName))
                controller.ExportZipx(opened, outFileName, format);
        }

        /// <summary>Exports the act of an open zipx, with its own configuration and attachments.</summary>
        public void ExportZipx(IZipxFileController zipx, string destFilePath, ExportSaveFormat format)
        {
            var configuration = new ZipxConfigurationBase(null);
            configuration.LoadConfigurationFromZipx(zipx);
            List<IXmlInfo> infos;
            using (var controller = new GetXmlInfoListBasedXmlFileController())
                infos = controller.GetXmlInfoListBasedXmlFile(zipx);
            if (format == ExportSaveFormat.PDF)
            {
                ExportToPdf(infos, destFilePath, zipx, configuration, null, SuteViewType.Normal, null);
                return;
            }
            using (var builder = new LegalActBuilder(configuration, new Document(), zipx.GetXml(), zipx.Directory, true))
            {
                foreach (var info in infos.Where(x => x.RelationType != InternalRelationType.AttachmentBinary))
                {
                    builder.StartNewPage();
                    builder.WritePart(info.Xml);
                }
                builder.Document.Save(destFilePath, ToSaveFormat(format));
            }
        }

        /// <summary>
        /// Builds the Word document of Legislator Magic from the act of the zipx, puts the document's LegislatorInfo in
        /// its custom XML and saves it in the zipx (Word\akt.docx).
        /// </summary>
        public void AppendMagicDocument(IZipxFileController zipx, IZipxConfiguration configuration, XElement legislatorInfo)
        {
            string docxFilePath = Path.Combine(zipx.Directory, Guid.NewGuid().ToString("N") + ".docx");
            using (var builder = new LegalActBuilder(configuration, new Document(), zipx.GetXml(), zipx.Directory, true))
            {
                builder.Build();
                builder.Document.Save(docxFilePath, SaveFormat.Docx);
            }
            AddLegislatorInfoToWordDocument(legislatorInfo, docxFilePath);
            zipx.Save(ZipxFiles.WORD_EDIT, docxFilePath, true);
            File.Delete(docxFilePath);
        }

        /// <summary>An empty Word document; the additional properties become its document variables.</summary>
        public void CreateEmptyDocument(string docxFilePath, Dictionary<string, string> additionalProperties = null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(docxFilePath)));
            new Document().Save(docxFilePath, SaveFormat.Docx);
            if (additionalProperties == null || additionalProperties.Count == 0)
                return;
            using (var word = WordprocessingDocument.Open(docxFilePath, true))
            {
                var settingsPart = word.MainDocumentPart.DocumentSettingsPart ?? word.MainDocumentPart.AddNewPart<DocumentSettingsPart>();
                if (settingsPart.Settings == null)
                    settingsPart.Settings = new OpenXmlWord.Settings();
                var variables = settingsPart.Settings.GetFirstChild<OpenXmlWord.DocumentVariables>() ?? settingsPart.Settings.AppendChild(new OpenXmlWord.DocumentVariables());
                foreach (var property in additionalProperties)
                    variables.AppendChild(new OpenXmlWord.DocumentVariable { Name = property.Key, Val = property.Value });
                settingsPart.Settings.Save();
            }
        }

        /// <summary>Puts the document's LegislatorInfo XML in a custom XML part of the Word document (replacing an earlier one).</summary>
        public void AddLegislatorInfoToWordDocument(XElement legislatorInfo, string docxFilePath)
        {
            using (var word = WordprocessingDocument.Open(docxFilePath, true))
            {
                var main = word.MainDocumentPart;
                foreach (var part in main.CustomXmlParts.ToList())
                {
                    XElement xml;
                    using (var stream = part.GetStream())
                        xml = XElement.Load(stream);
                    if (xml.Name.Namespace == legislatorInfo.Name.Namespace)
                        main.DeletePart(part);
                }
                var infoPart = main.AddCustomXmlPart(CustomXmlPartType.CustomXml);
                using (var stream = infoPart.GetStream(FileMode.Create, FileAccess.Write))
                    legislatorInfo.Save(stream);
            }
        }

        /// <summary>
        /// Converts a Word document of another format (RTF, DOC) to DOCX; false when it cannot be read.
        /// </summary>
        public static bool ConvertToDocxApi(string sourceFilePath, string docxFilePath)
        {
            try
            {
                GetLicense();
                new Document(sourceFilePath).Save(docxFilePath, SaveFormat.Docx);
                return File.Exists(docxFilePath);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes (X)HTML into a Word document at docxFilePath: its blocks as paragraphs, its tables as tables, bold,
        /// italic and underlined text as such.
        /// </summary>
        public static void ConvertHtml(string html, string docxFilePath)
        {
            var page = new HtmlDocument();
            page.LoadHtml(html ?? string.Empty);
            var builder = new DocumentBuilder();
            WriteHtml(builder, page.DocumentNode);
            builder.Document.Save(docxFilePath, SaveFormat.Docx);
        }

        private static void WriteHtml(DocumentBuilder builder, HtmlNode node)
        {
            foreach (var child in node.ChildNodes)
            {
                string name = child.Name.ToLowerInvariant();
                if (child.NodeType == HtmlNodeType.Text)
                    builder.Write(HtmlEntity.DeEntitize(child.InnerText).Replace("\r", "").Replace("\n", " "));
                else if (name == "br")
                    builder.InsertBreak(BreakType.LineBreak);
                else if (name == "table")
                {
                    builder.StartTable();
                    foreach (var row in child.Descendants("tr").Where(r => r.Ancestors("table").FirstOrDefault() == child))
                    {
                        foreach (var cell in row.ChildNodes.Where(e => e.Name.ToLowerInvariant() == "td" || e.Name.ToLowerInvariant() == "th"))
                        {
                            builder.InsertCell();
                            WriteHtml(builder, cell);
                        }
                        builder.EndRow();
                    }
                    builder.EndTable();
                }
                else if (name == "b" || name == "strong" || name == "i" || name == "em" || name == "u")
                {
                    bool bold = builder.Bold, italic = builder.Italic;
                    var underline = builder.Underline;
                    builder.Bold |= name == "b" || name == "strong";
                    builder.Italic |= name == "i" || name == "em";
                    if (name == "u")
                        builder.Underline = Underline.Single;
                    WriteHtml(builder, child);
                    builder.Bold = bold;
                    builder.Italic = italic;
                    builder.Underline = underline;
                }
                else if (name == "p" || name == "div" || name == "li" || name.Length == 2 && name[0] == 'h' && char.IsDigit(name[1]))
                {
                    WriteHtml(builder, child);
                    builder.Writeln();
                }
                else if (child.NodeType == HtmlNodeType.Element && name != "head" && name != "title" && name != "style" && name != "script")
                    WriteHtml(builder, child);
            }
        }

        public void Dispose()
        {
        }

        private static SaveFormat ToSaveFormat(ExportSaveFormat format)
        {
            switch (format)
            {
                case ExportSaveFormat.PDF:
                case ExportSaveFormat.FULL_PDF:
                case ExportSaveFormat.PDF2BIP:
                    return SaveFormat.Pdf;
                case ExportSaveFormat.HTML:
                    return SaveFormat.Html;
                case ExportSaveFormat.RTF:
                    return SaveFormat.Rtf;
                default:
                    return SaveFormat.Docx;
            }
        }

        private static string SavePart(LegalActBuilder builder, string folder, int index)
        {
            if (builder == null)
                return null;
            string path = Path.Combine(folder, "part" + index + "_" + Guid.NewGuid().ToString("N") + ".pdf");
            builder.Document.Save(path, SaveFormat.Pdf);
            return path;
        }

        /// <summary>Joins the PDF files in order into one; a single file is moved.</summary>
        private static void MergePdfFiles(List<string> files, string outputPdfPath)
        {
            if (File.Exists(outputPdfPath))
                File.Delete(outputPdfPath);
            if (files.Count == 1)
            {
                File.Move(files[0], outputPdfPath);
                return;
            }
            using (var output = File.Create(outputPdfPath))
            {
                var document = new iTextSharp.text.Document();
                var copy = new iTextSharp.text.pdf.PdfCopy(document, output);
                document.Open();
                foreach (var file in files)
                {
                    var reader = new iTextSharp.text.pdf.PdfReader(file);
                    for (int page = 1; page <= reader.NumberOfPages; page++)
                        copy.AddPage(copy.GetImportedPage(reader, page));
                    reader.Close();
                }
                document.Close();
            }
            files.ForEach(File.Delete);
        }
    }
}
