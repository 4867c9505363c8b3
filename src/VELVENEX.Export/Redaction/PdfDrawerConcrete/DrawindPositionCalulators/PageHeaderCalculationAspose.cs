/*
 * Computes where an Aspose page's header rule starts: 2.15 cm below the page top and 1.8 cm in
 * from the side, with both converted to points using the given DPI.
 */
using Solmeren.CommonClasses.Extensions;
using System.Drawing;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators
{
    public class PageHeaderCalculationAspose
    {
        const float TopMargin = 2.15f;

        public float LineY_Position { get; set; }

        public float MarginSide { get; set; }

        public PageHeaderCalculationAspose(float pageHeight, float dpi)
        {
            float TopMarginInPoint = UnitConverter.ConvertCentimetersToPoint(dpi, TopMargin);
            // The y is measured from the bottom, so subtracting the margin from the page height
            // places it near the top.
            LineY_Position = (pageHeight - TopMarginInPoint);
            MarginSide = UnitConverter.ConvertCentimetersToPoint(dpi, 1.80f);
        }

        public PointF GetLineStartPoint
        {
            get
            {
                float startYLine = LineY_Position;
                return new PointF(MarginSide, startYLine);
            }
        }
    }
}
