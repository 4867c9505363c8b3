using GALRIZO.BestiaPlugin.Model;
using GALRIZO.BestiaPlugin.ReportsWPF.Models;

namespace GALRIZO.BestiaPlugin.WordAddIn.Services
{
    /// <summary>
    /// Puts reports (HTML files) into the Word document, in sections of their own orientation and paper.
    /// </summary>
    public interface IBestiaWordDocumentManager
    {
        Microsoft.Office.Interop.Word.Document Document { get; set; }

        void AddReportToWord(string xml, bool isLandscape, LegislatorPageSize legislatorPageSize = LegislatorPageSize.A4);

        void AddReportToWord(WizardOutputModelMagic model);

        void CreateNewDocumenttIfCurentDocumentHasText();
    }
}
