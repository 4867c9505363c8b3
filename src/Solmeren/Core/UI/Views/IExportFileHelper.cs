/*
 * Groups preview and export calls by format, along with template saving and converting an
 * attachment to PDF.
 */
using Solmeren.Common.Enumerations;

namespace Solmeren.Core.UI.Views
{
    public interface IExportFileHelper
    {
        void ShowXpsPreview();
        void ShowPdfPreview();
        void ShowPdfFilePreview(string filePath);
        void ShowDocxPreview();
        void ShowOdtPreview();

        string ExportToPdf1aFile();
        string ExportToPdfFile();
        /// <summary>
        /// A call with one argument resolves to this overload, with fileNameSameLikeZipx set to
        /// true.
        /// </summary>
        string ExportToPdfFile(string directoryPath, bool fileNameSameLikeZipx = true);
        void ExportToEdap();
        void ExportToMagic(); 
        void ExportAsTemplate();
        /// <summary>
        /// Of the three Export overloads, only this one returns a string; the two that take a
        /// directory return void.
        /// </summary>
        string Export(ExportSaveFormat format);
        void Export(string ext, string dir);
        void Export(ExportSaveFormat previewFileType, string dir);
        void SaveTemplateInGlobalDirectory();
        bool ExportAttachmentToPdf(string filePath, string pdfFilePath);
    }
}
