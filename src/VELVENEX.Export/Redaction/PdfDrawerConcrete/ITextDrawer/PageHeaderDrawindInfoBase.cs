/*
 * Base for one element of a later page's running header drawn with iTextSharp. It keeps the
 * stamper, the redaction settings and a shared base font. Subclasses override DrawElement and call
 * DrawHederPart, which writes one black text run at an absolute point of the page's over content
 * at HeaderFontSize (9 unless a subclass changes it).
 */
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer.BinaryAttachment;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    public abstract class PageHeaderDrawindInfoBase
    {


        protected BaseFont baseFontToDraw;

        private PdfStamper stamper;

        private IRedactionSettings isettings;

        private float headerFontSize = 9;

        public PageHeaderDrawindInfoBase(IRedactionSettings isettings, PdfStamper stamper, BaseFont baseFontToDraw)
        {
            this.stamper = stamper;
            this.isettings = isettings;
            this.baseFontToDraw = baseFontToDraw;

        }

        public float PositionX { get; set; }
        public float PositonY { get; set; }

        public PdfStamper Stamper { get => stamper; set => stamper = value; }
        protected float HeaderFontSize { get => headerFontSize; set => headerFontSize = value; }
        public IRedactionSettings Isettings { get => isettings; set => isettings = value; }

        public abstract void DrawElement(int pageNumber);


        /// <summary>
        /// The fill colour is set before BeginText so the text is black whatever colour earlier
        /// drawing left. Each run has its own BeginText/EndText pair.
        /// </summary>
        protected void DrawHederPart(PdfContentByte pdfcontentLine, float positionX, float positionY, string text)
        {
            pdfcontentLine.SetColorFill(iTextSharp.text.BaseColor.Black);
            pdfcontentLine.BeginText();
            pdfcontentLine.SetFontAndSize(baseFontToDraw, HeaderFontSize);
            pdfcontentLine.SetTextMatrix(positionX, positionY);
            pdfcontentLine.ShowText(text);
            pdfcontentLine.EndText();
        }







    }
}
