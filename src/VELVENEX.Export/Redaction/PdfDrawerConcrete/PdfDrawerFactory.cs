using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete
{
    /// <summary>
    /// Class PdfDrawerFactory
    /// </summary>
    public class PdfDrawerFactory
    {
        /// <summary>
        /// Gets the pdf drawer IT text.
        /// </summary>
        /// <returns>IPdfDrawer.</returns>
        public static IPdfDrawer GetPdfDrawerIText()
        {
            // Always returns a new iTextSharp drawer; no other drawer is created here.
            var drawer = new ItextPDFDrawer();
            return drawer;
        }
    }
}
