/*
 * Creates IPdfViewer instances. The parameterless overload passes false and gets a new
 * PdfViewerControl, and IsSupported is fixed at true.
 */
namespace System.Windows.Forms
{
    public static class PdfViewerController
    {
        public static bool IsSupported => true;

        public static IPdfViewer GetPdfViewerControl()
        {
            return GetPdfViewerControl(false);
        }

        public static IPdfViewer GetPdfViewerControl(bool useJava)
        {
            if (useJava)
            {
                throw new NotImplementedException();
            }
            else
            {
                return new Solmeren.WindowsForms.ControlLibrary.Controls.PdfViewerControl();
            }
            
        }
    }
}
