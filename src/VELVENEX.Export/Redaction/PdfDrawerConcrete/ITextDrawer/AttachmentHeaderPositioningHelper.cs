using Solmeren.CommonClasses.Extensions;

using VELVENEX.Export.Redaction.Models;

using iTextSharp.text;

using System.Collections.Generic;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    /// <summary>
    /// Class AttachmentHeaderPositioningHelper
    /// </summary>
    public class AttachmentHeaderPositioningHelper
    {
        /// <summary>
        /// The base margin from page when is margin setting as null option
        /// </summary>
        private const float BaseMargin = 2.81f;

        /// <summary>
        /// The DPI
        /// </summary>
        private float dpi;

        /// <summary>
        /// The line offset
        /// </summary>
        private float lineOffset = 0.5f;

        /// <summary>
        /// The page informatio to draw
        /// </summary>
        private PageInformation pageInfo;

        /// <summary>
        /// The right page margi
        /// </summary>
        private float rightPageMargi = 6.30f;

        /// <summary>
        /// Initializes a new instance of the <see cref="AttachmentHeaderPositioningHelper"/> class.
        /// </summary>
        /// <param name="pageInfo">The page information.</param>
        /// <param name="dpi">The DPI.</param>
        public AttachmentHeaderPositioningHelper(PageInformation pageInfo, float dpi)
        {
            this.pageInfo = pageInfo;
            this.dpi = dpi;
        }

        /// <summary>
        /// Calculates the top margin.
        /// </summary>
        /// <param name="pageHeight">Height of the page.</param>
        /// <param name="topMargin">The top margin in CM.</param>
        /// <returns>System.Single.</returns>
        private float CalculateTopMargin(float pageHeight, float topMargin)
        {
            // Converts the centimetre offset to points and measures it from the page top, because
            // PDF y grows upward from the bottom.
            return pageHeight - UnitConverter.ConvertCentimetersToPoint(dpi, topMargin);
        }

        /// <summary>
        /// Calculates the x position for all lines so that they are flushed right against each other
        /// </summary>
        /// <param name="headerLindes">The header lindes.</param>
        /// <param name="fontsize">The fontsize.</param>
        /// <param name="formFamily">The form family.</param>
        /// <returns>System.Single value in pint</returns>
        internal float CalculateXPositionForAllLines(List<HeaderLineInfo> headerLindes, float fontsize, string formFamily)
        {
            //obliczyc x dla wszystkich linii
            float maxLindeWidth = 0;

            foreach (HeaderLineInfo item in headerLindes)
            {
                // The width is measured with GDI text rendering for the given font and returned as
                // a whole number.
                var lineWidth = ITextDrawer.ITextFontHelper.GetFontWidth(item.LineText, fontsize, formFamily);
                if (lineWidth > maxLindeWidth)
                {
                    maxLindeWidth = lineWidth;
                }
            }

            var leftMargin = rightPageMargi;
            // Aligns the widest line to the right edge; for example, on a 595-point page with a
            // 180-point line, x is 595 - 6.30 - 180 = 408.7.
            float x = pageInfo.PageSize.Width - leftMargin - maxLindeWidth;
            // When the widest line does not fit, x falls back to 40 points.
            if (x > pageInfo.PageSize.Width - leftMargin || x < 0)
            {
                x = 40;
            }
            return x;
        }

        /// <summary>
        /// Calculates the position of each line
        /// </summary>
        /// <param name="linesInfo">The lines information</param>
        internal void CalculateYPositionForEachLine(List<HeaderLineInfo> linesInfo)
        {
            // Lines start 2.81 cm below the page top, and each next line is 0.5 cm lower.
            var tempTopMargin = BaseMargin;
            //obliczyc y dla każdej linii
            foreach (HeaderLineInfo item in linesInfo)
            {
                item.LineYPosition = this.CalculateTopMargin(pageInfo.PageSize.Height, tempTopMargin);
                tempTopMargin += lineOffset;
            }
        }
    }
}
