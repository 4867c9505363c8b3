using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer;

namespace Solmeren.OfficeMailbox.Forms
{
    /// <summary>
    /// The preview of a request: the PDF file made from it, shown in a viewer.
    /// </summary>
    public class RequestPreviewPdfForm : XtraForm
    {
        private readonly PdfViewer pdfViewer = new PdfViewer { Name = "pdfViewer", Dock = DockStyle.Fill, ReadOnly = true };

        public RequestPreviewPdfForm(string path)
        {
            Text = "Podgląd wniosku";
            ClientSize = new Size(900, 700);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(pdfViewer);
            pdfViewer.LoadDocument(path);
        }
    }
}
