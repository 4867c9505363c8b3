/*
 * Contract for the print content controller: it exposes print and message-box controllers, reports
 * whether a document is open, and loads a PDF into a parent control.
 */
using Legislator.BackstageViewControls.Controllers;
using Legislator.Forms.Controllers;
using System.Windows.Forms;

namespace Legislator.BackstageViewControls.ContentControls
{
    public interface IPrintContentControlController
    {
        IPrintController PrintController { get; }
        IMessageBoxControllerSingleton MessageBoxController { get; }
        bool IsDocumentOpened { get; }

        void LoadPdf(string filePath, Control parent);
    }
}
