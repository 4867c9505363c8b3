/*
 * Computes the running header layout of a page after the first, in PDF points with y growing
 * upward from the bottom. The constructor turns 1.8 cm side margins and a 1.93 cm top distance
 * into points with the given dpi. The underline sits that far below the top edge, and every header
 * text shares one baseline 6 points above it. The journal name starts at the left margin, the page
 * number is centred on the page width and the position text ends near the right margin.
 */
using System;
using Solmeren.CommonClasses.Extensions;
using VELVENEX.Export.Redaction.Models;
using System.Drawing;
using System.Text;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators
{
    public class SecondPageHeaderCalculator
    {
        private float pageMarginInPoints;
        static readonly float PageSideMargin = 1.8f;
        static readonly float TopMargin = 1.93f;
        private PageInformation pageInfo;
        private float topMarginOffset;
        private float dpi;
        private float marginTopCentimeter;
        float spaceBetweenLineAndText = 6;

        public SecondPageHeaderCalculator(float dpi, PageInformation pageInfo)
        {
            this.dpi = dpi;
            this.pageInfo = pageInfo;
            pageMarginInPoints = UnitConverter.ConvertCentimetersToPoint(dpi, PageSideMargin);
            marginTopCentimeter = UnitConverter.ConvertCentimetersToPoint(dpi, TopMargin);
        }

        public float GetTextTopY
        {
            get
            {
                // Adding moves the baseline up, above the underline: an underline at 787 gives
                // text at 793.
                return UnderlineYPosition + spaceBetweenLineAndText;
            }
              
        }

        public PointF GetJournalNamePosition
        {
            get
            {
                return new PointF(GetLeftMargin, GetTextTopY);
            }
        }

        public float GetLeftMargin
        {
            get
            {
                return pageMarginInPoints;
            }
        }

        public float GetRightMargin
        {
            get
            {
              // Measured from the left edge: a width of 595 and a 51-point margin give 544.
              return pageInfo.PageSize.Width - pageMarginInPoints;
            }
        }

        public PointF GetStartPositionOfJournalName()
        {
            return new PointF(GetLeftMargin, GetTextTopY);
        }

        public PointF GetStartPositionOfPageNumber(float textWidth)
        {
            var cpcs = new CenterPositionCalService();
            var startX = cpcs.getStartPositionXForCenterText(pageInfo.PageSize.Width, textWidth);
            return new PointF(startX, GetTextTopY);
        }
        public PointF GetPositionForPositionNumber(float positionTextWidth)
        {
            var ofset = 9f;
            // Right-aligns the text at the right margin, then shifts it 9 points right: margin 544
            // and width 30 give 523.
            var startX = GetRightMargin - positionTextWidth + ofset;
            return new PointF(startX, GetTextTopY);
        }

        internal string getHeaderLineText(float singleCharWidth)
        {
            float lineLenghtInPoints = GetRightMargin - GetLeftMargin;
            // Number of underscores that span the margins, plus one: a 500-point line with 5-point
            // characters gives 101.
            var len = lineLenghtInPoints / singleCharWidth;
            len++;
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < len.ToInt() ; i++)
            {
                sb.Append("_");
            }
            return sb.ToString();
        }

        public float UnderlineYPosition
        {
            get
            {
                // Subtracting from the page height measures down from the top edge: height 842
                // minus a 55-point margin gives 787.
                return pageInfo.PageSize.Height - marginTopCentimeter - topMarginOffset;
            }
        }

        public PointF GetLineStartPoint
        {
            get
            {
                return new PointF(GetLeftMargin, UnderlineYPosition);
            }
        }

        public PointF GetLineEndPoint
        {
            get
            {
                return new PointF(GetRightMargin, UnderlineYPosition);
            }
        }
    }
}
