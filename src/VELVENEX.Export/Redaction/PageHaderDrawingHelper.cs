/*
 * Computes where header text and the header rule go on one PDF page. Margins are converted from
 * the centimetre defaults in DefaultDrawidnMargin using the dpi. Y values are measured up from the
 * bottom edge, so the text line sits at page height minus the top margin. Only GetPageSize falls
 * back to a default size when PageInformation is null; the other members read pageInfo directly
 * and need it set.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using Solmeren.CommonClasses.Extensions;
using VELVENEX.Export.Redaction.Models;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators;

namespace VELVENEX.Export.Redaction
{
   public class PageHaderDrawingHelper
   {
      private float marginTop;
      private float marginBottom;
      private float marginSide;

      public float dpi { get; set; }
      public float TopMarginOffset { get; set; } = 0;

      public void AddOffsetToMarginCm(float marginOffset)
      {
         // Replaces rather than adds to the offset, so repeated calls keep only the last value;
         // dpi must already be set.
         TopMarginOffset = UnitConverter.ConvertCentimetersToPoint(dpi, marginOffset);
      }
      public SizeF GetPageSize
      {
         get
         {
            if (pageInfo != null)
            {
               return pageInfo.PageSize;
            }
            else
               return defaultPageSize;
         }
      }
      SizeF defaultPageSize = new SizeF(595, 842);


      public PageHaderDrawingHelper(PageInformation pageInfo, float dpi)
      {
         this.pageInfo = pageInfo;
         this.dpi = dpi;
         var defaultTopMarginPdf = UnitConverter.ConvertCentimetersToPoint(dpi, DefaultDrawidnMargin.MarginTopCentimeter);
         marginTop = defaultTopMarginPdf;
         marginBottom = defaultTopMarginPdf;
         marginSide = UnitConverter.ConvertCentimetersToPoint(dpi, DefaultDrawidnMargin.MarginLeftCentimeter); ;

      }



      private PageInformation pageInfo;

      public float GetTopMargin
      {
         get
         {
            // Example: height 842, converted top margin 50 and offset 0 give 792.
            return pageInfo.PageSize.Height - marginTop - TopMarginOffset;
         }
      }

      public PointF getTextDrawingY()
      {
         PointF point = new PointF();
         point.X = 0; point.Y = pageInfo.PageSize.Height - marginTop;
         return point;

      }

      public PointF getDrawingLeftStartPosition()
      {
         PointF point = new PointF();
         point.X = 0;
         point.X = marginSide;
         point.Y = this.getTextDrawingY().Y;
         return point;
      }

      public PointF getDrawingRightEndPosition()
      {
         PointF point = new PointF();
         point.X = 0;

         // The right end is the page width less the side margin, mirroring the left start.
         point.X = this.pageInfo.PageSize.Width - this.marginSide;
         point.Y = this.getTextDrawingY().Y;
         return point;
      }

      public float GetPageLeftFromMarginStart
      {
         get
         {
            return marginSide;

         }
      }

      public float GetPageRightMarginStart
      {
         get
         {
            return pageInfo.PageSize.Width - marginSide;

         }
      }

      /// <summary>
      /// Pobiera x parametr,dla text tak,aby był na środku dokumentu.
      /// </summary>
      /// <param name="textWidth"></param>
      public float getStartPositionXForCenterText(float textWidth)
      {
         CenterPositionCalService centerPositionCalService = new CenterPositionCalService();
         // Centres on the full page width, not on the span between the side margins.
         return centerPositionCalService.getStartPositionXForCenterText(pageInfo.PageSize.Width, textWidth);
      }

      public string getHeaderLineText(float textWidth)
      {
         // Builds an underscore rule across the side margins: with width 600, side margin 50 and
         // character width 5, the span 500 gives 100 plus one, so 101 underscores; textWidth must
         // be non-zero.
         var StarCharPosition = getDrawingLeftStartPosition().X;
         float operation = getDrawingRightEndPosition().X - StarCharPosition;
         operation = operation / textWidth;
         operation++;
         StringBuilder strinbuild = new StringBuilder();
         for (int i = 0; i < operation.ToInt(); i++)
         {
            strinbuild.Append("_");
         }
         return strinbuild.ToString();
      }

   }
}
