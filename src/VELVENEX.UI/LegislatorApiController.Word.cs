using System.Diagnostics;
using System.IO;
using VELVENEX.Export;

namespace VELVENEX.UI
{
    /// <summary>
    /// What the Word add-in (LegislatorWord.AddIn) asks of the editor beside the rest of the API: the PDF of a package's act
    /// and whether signing keeps a JALTAVEL copy of the act.
    /// </summary>
    public partial class LegislatorApiController
    {
        /// <summary>The act of the package as a PDF in the editor's temp folder, made by the export library.</summary>
        public string CreatePdfFile(string zipxFilePath, bool openFile)
        {
            string pdfFilePath = Path.Combine(GetDefaultTempDirectory(), Path.GetFileNameWithoutExtension(zipxFilePath) + ".pdf");
            using (var controller = new ControllerLegislator())
                controller.ExportFileToPdf(zipxFilePath, pdfFilePath, null);
            if (openFile)
                Process.Start(pdfFilePath);
            return pdfFilePath;
        }

        /// <summary>The editor's settings hold no JALTAVEL option, so signing keeps no JALTAVEL copy.</summary>
        public bool GetJaltavelMagicEnabled() => false;
    }
}
