using VELVENEX.Export.Redaction.XML;

using iTextSharp.text.pdf;

using System.Drawing;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    /// <summary>
    /// Class PageHeaderDrawindInfoPosition
    /// </summary>
    /// <seealso cref="VELVENEX.Export.Redaction.PdfDrawerConcrete.PageHeaderDrawindInfoBase" />
    public class PageHeaderDrawindInfoPosition : PageHeaderDrawindInfoBase
    {
        /// <summary>
        /// Gets the get text to draw.
        /// </summary>
        /// <value>The get text to draw.</value>
        public string GetTextToDraw
        {
            get
            {
                // Produces for example "Poz. 3" when Position is 3.
                return string.Format("Poz. {0}", Isettings.Position);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageHeaderDrawindInfoPosition"/> class.
        /// </summary>
        /// <param name="isettings">The isettings.</param>
        /// <param name="stamper">The stamper.</param>
        /// <param name="baseFontToDraw">The base font to draw.</param>
        public PageHeaderDrawindInfoPosition(IRedactionSettings isettings, PdfStamper stamper, BaseFont baseFontToDraw)
            : base(isettings, stamper, baseFontToDraw)
        {
        }

        /// <summary>
        /// Draws the element.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        public override void DrawElement(int pageNumber)
        {
            // Draws on the over content layer, so the label is placed above the existing page
            // content.
            var content = Stamper.GetOverContent(pageNumber);
            DrawHederPart(content, PositionX, PositonY, GetTextToDraw);
        }

        /// <summary>
        /// Draws the element.
        /// </summary>
        /// <param name="pageNumber">The page number.</param>
        /// <param name="positionPoint">The position point.</param>
        internal void DrawElement(int pageNumber, PointF positionPoint)
        {
            // The given point is stored on the instance, so later calls to DrawElement(int) reuse
            // this position.
            PositionX = positionPoint.X;
            PositonY = positionPoint.Y;
            DrawElement(pageNumber);
        }
    }
}
