/*
 * Lets a view export a PDF into a given directory and return a string.
 */
namespace Solmeren.Core.UI.Views
{
    public interface ICanPdfExport
    {
        string ExportPdf(string directoryPath);
    }

 }
