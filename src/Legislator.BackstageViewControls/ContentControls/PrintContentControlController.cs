/*
 * Creates the print page lazily and routes PDF loads to it. The first LoadPdf call builds one
 * PrintRecentItemControl with a new PrintContainerControl_ and adds it to the given parent; later
 * calls reuse that instance.
 */
namespace Legislator.BackstageViewControls.ContentControls
{
    using BackstageViewControls.Controllers;
    using Legislator.Forms.Controllers;
    using System.Windows.Forms;
    using ContainersControls;

    public class PrintContentControlController : IPrintContentControlController
    {
        private PrintRecentItemControl Control;

        /// <summary>
        /// False until the first LoadPdf call has created the page.
        /// </summary>
        public bool IsDocumentOpened => Control == null ? false : Control.IsDocumentOpened;

        public IPrintController PrintController { get; set; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }
        
        public PrintContentControlController(IPrintController printController,
            IMessageBoxControllerSingleton messageBoxController)
        {
            PrintController = printController;
            MessageBoxController = messageBoxController;
        }

        public void LoadPdf(string filePath, Control parent)
        {
            // After the first call, parent is ignored, so the page stays in the container it was
            // first added to.
            if (Control == null)
            {
                Control = new PrintRecentItemControl(PrintController, new PrintContainerControl_(MessageBoxController));
                parent.Controls.Add(Control);
            }

            Control.LoadPdf(filePath);
        }
    }
}
