/*
 * Exports the document open in an editor form. ExportTo sends each ExportSaveFormat either to the
 * editor's own save and export or, for FULL_PDF and PDF2BIP, through ControllerLegislator on the
 * form's package. FilePath derives every output path from the form's file name with a new
 * extension, in the given folder or beside the package when none is given. Export(string, string)
 * turns a file extension into a format before dispatching. Formats and previews the helper does
 * not make throw NotSupportedException.
 */
using System;
using System.Diagnostics;
using System.IO;
using DevExpress.XtraRichEdit;
using RichFormat = DevExpress.XtraRichEdit.DocumentFormat;
using Solmeren.Common.Enumerations;
using Solmeren.Core.UI.Views;
using Solmeren.Zipx;

namespace VELVENEX.UI.Forms
{
    /// <summary>
    /// Export of an editor's document (backstage's Export and Print): the editor's own text written as PDF, DOCX, RTF,
    /// HTML or plain text beside the package, or into the folder given; the act of the package with its attachments in
    /// the layout of VELVENEX.Export (ControllerLegislator) as the full PDF and as PDF/A. EDAP, XPS, ODT and the Magic
    /// document are not made.
    /// </summary>
    public class EditorExportFileHelper : IExportFileHelper
    {
        private readonly EditorForm m_Form;

        public EditorExportFileHelper(EditorForm form)
        {
            m_Form = form;
        }

        private string FilePath(string directoryPath, string extension)
        {
            // A null folder falls back to the package's own folder, e.g. "C:\acts\a.zipx" with
            // "pdf" and no folder gives "C:\acts\a.pdf".
            return Path.Combine(directoryPath ?? Path.GetDirectoryName(m_Form.FileName), Path.GetFileNameWithoutExtension(m_Form.FileName) + "." + extension);
        }

        public string ExportToPdfFile()
        {
            return ExportToPdfFile(null);
        }

        public string ExportToPdfFile(string directoryPath, bool fileNameSameLikeZipx = true)
        {
            string pdf = FilePath(directoryPath, "pdf");
            // Writes only the editor's text, not the act in the layout of the published journal.
            m_Form.Editor.ExportToPdf(pdf);
            return pdf;
        }

        public string ExportToPdf1aFile()
        {
            // PDF/A is the PDF2BIP act export, written beside the package.
            return ExportAct(null);
        }

        /// <summary>
        /// The act of the saved package with its attachments as a PDF, by VELVENEX.Export.
        /// </summary>
        private string ExportAct(string dir)
        {
            return ExportAct(dir, ExportSaveFormat.PDF2BIP);
        }

        private string ExportAct(string dir, ExportSaveFormat format)
        {
            // Unsaved changes are saved before the package is handed to the exporter.
            if (m_Form.Modified)
            {
                m_Form.Save(true, false, true);
            }
            // The format's name stays in the file name, e.g. "a.zipx" with PDF2BIP gives
            // "a.PDF2BIP.pdf", so FULL_PDF and PDF2BIP exports of one package do not overwrite
            // each other.
            string pdf = FilePath(dir, format + ".pdf");
            using (var controller = new VELVENEX.Export.ControllerLegislator())
            {
                controller.ExportZipx(m_Form.Zipx, pdf, format);
            }
            return pdf;
        }

        public string Export(ExportSaveFormat format)
        {
            return ExportTo(format, null);
        }

        public void Export(ExportSaveFormat previewFileType, string dir)
        {
            ExportTo(previewFileType, dir);
        }

        private string ExportTo(ExportSaveFormat format, string dir)
        {
            switch (format)
            {
                case ExportSaveFormat.PDF:
                    return ExportToPdfFile(dir);
                case ExportSaveFormat.FULL_PDF:
                case ExportSaveFormat.PDF2BIP:
                    return ExportAct(dir, format);
                case ExportSaveFormat.DOCX:
                    return Save(dir, "docx", RichFormat.OpenXml);
                case ExportSaveFormat.RTF:
                    return Save(dir, "rtf", RichFormat.Rtf);
                case ExportSaveFormat.HTML:
                    return Save(dir, "html", RichFormat.Html);
                case ExportSaveFormat.TXT:
                    return Save(dir, "txt", RichFormat.PlainText);
                default:
                    throw new NotSupportedException("Eksport do formatu " + format + " nie jest dostępny.");
            }
        }

        public void Export(string ext, string dir)
        {
            // A leading dot is trimmed and case ignored, so ".Docx" maps to DOCX. A name that is
            // not in ExportSaveFormat makes Enum.Parse throw before anything is written.
            Export((ExportSaveFormat)Enum.Parse(typeof(ExportSaveFormat), ext.TrimStart('.'), true), dir);
        }

        private string Save(string dir, string extension, RichFormat format)
        {
            string file = FilePath(dir, extension);
            // The editor's Modified flag is kept across the save, so writing a copy elsewhere does
            // not change whether the form counts as having unsaved changes.
            bool modified = m_Form.Editor.Modified;
            m_Form.Editor.SaveDocument(file, format);
            m_Form.Editor.Modified = modified;
            return file;
        }

        public void ShowPdfPreview()
        {
            // The preview PDF goes to the temporary folder rather than beside the package.
            ShowPdfFilePreview(ExportToPdfFile(LegislatorApiController.Singleton.GetDefaultTempDirectory()));
        }

        public void ShowPdfFilePreview(string filePath)
        {
            MainForm.Current?.ShowPrintPreview(filePath);
        }

        public void ShowDocxPreview()
        {
            // The DOCX is opened with whatever application the system associates with that
            // extension.
            Process.Start(Save(LegislatorApiController.Singleton.GetDefaultTempDirectory(), "docx", RichFormat.OpenXml));
        }

        public void ShowXpsPreview()
        {
            throw new NotSupportedException("Podgląd XPS nie jest dostępny.");
        }

        public void ShowOdtPreview()
        {
            throw new NotSupportedException("Podgląd ODT nie jest dostępny.");
        }

        public void ExportToEdap()
        {
            throw new NotSupportedException("Eksport do EDAP nie jest dostępny.");
        }

        public void ExportToMagic()
        {
            throw new NotSupportedException("Eksport do dokumentu Magic nie jest dostępny.");
        }

        /// <summary>
        /// The document as a template of the editor (ZipxTemplates in the Legislator folder).
        /// </summary>
        public void ExportAsTemplate()
        {
            // Unlike ExportAct, this saves even an unmodified document before copying the file on
            // disk. A template of the same file name is overwritten.
            m_Form.Save(true, true, true);
            string templates = Path.Combine(LegislatorApiController.Singleton.ConfigFileController.DefaultDirectory, "ZipxTemplates");
            Directory.CreateDirectory(templates);
            File.Copy(m_Form.FileName, Path.Combine(templates, Path.GetFileName(m_Form.FileName)), true);
        }

        public void SaveTemplateInGlobalDirectory()
        {
            m_Form.Save(true, true, true);
            string templates = Path.Combine(LegislatorApiController.Singleton.ConfigFileController.GetGlobalDir(), "ZipxTemplates");
            Directory.CreateDirectory(templates);
            File.Copy(m_Form.FileName, Path.Combine(templates, Path.GetFileName(m_Form.FileName)), true);
        }

        public bool ExportAttachmentToPdf(string filePath, string pdfFilePath)
        {
            // A separate RichEditControl loads the file, so the form's editor and its document are
            // left untouched. The control is disposed once the PDF is written.
            using (var control = new RichEditControl())
            {
                control.LoadDocument(filePath);
                control.ExportToPdf(pdfFilePath);
            }
            // The result only checks that the PDF file exists, so a file left there by an earlier
            // export also gives true.
            return File.Exists(pdfFilePath);
        }
    }
}
