/*
 * Draws a later page's number, wrapped as "– n –", into its running header. One DrawElement
 * overload uses the inherited PositionX/PositonY. The other takes an explicit point, which lets
 * the caller centre the text after measuring GetTextToDraw.
 */
using iTextSharp.text.pdf;
using System.Drawing;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    public class PageHeaderDrawindInfoPageNumber : PageHeaderDrawindInfoBase
    {
        public int PageNumbetToDraw { get; set; }

        public string GetTextToDraw()
        {
            // PageNumbetToDraw 12 gives "– 12 –".
            return string.Format("– {0} –", PageNumbetToDraw);
        }

        public PageHeaderDrawindInfoPageNumber(IRedactionSettings isettings, PdfStamper stamper, BaseFont baseFontToDraw) : base(isettings, stamper, baseFontToDraw)
        {
        }

        public override void DrawElement(int pageNumber)
        {
            var pdfcontentLine = Stamper.GetOverContent(pageNumber);
            DrawHederPart(pdfcontentLine, this.PositionX, this.PositonY, this.GetTextToDraw());
        }

        public void DrawElement(int pageNumber, PointF point)
        {
            var pdfcontentLine = Stamper.GetOverContent(pageNumber);
            DrawHederPart(pdfcontentLine, point.X, point.Y, this.GetTextToDraw());
        }
    }
}
