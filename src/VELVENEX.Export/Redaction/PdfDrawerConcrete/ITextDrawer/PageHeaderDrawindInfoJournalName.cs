/*
 * Draws the journal name and publisher office name into a later page's running header. The
 * constructor copies both names from the settings. DrawElement asks PageHeaderTextFactory whether
 * two lines are needed. If so, it draws the factory's texts with the first 13 points above
 * PositonY; otherwise it draws both names joined by a space on one line at PositonY. PositionX and
 * PositonY must be set before DrawElement.
 */
using VELVENEX.Export.Redaction.PdfDrawerConcrete.AsposeDrawer;
using iTextSharp.text.pdf;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    internal class PageHeaderDrawindInfoJournalName : PageHeaderDrawindInfoBase
    {
        public PageHeaderDrawindInfoJournalName(IRedactionSettings isettings, PdfStamper stamper, BaseFont baseFontToDraw) : base(isettings, stamper, baseFontToDraw)
        {
            JournalName = isettings.JournalName;
            PublisherOfficeNameForPageHeader = isettings.PublisherOfficeNameForPageHeader();
        }

        public string JournalName { get; set; }


        public string PublisherOfficeNameForPageHeader { get; set; }

        private float lineOffsetY = 13;


        /// <summary>
        /// PDF y grows upward, so adding 13 puts the first line above the anchor: PositonY 793
        /// gives 806.
        /// </summary>
        private float PositionFirstLineY
        {
            get
            {
                return PositonY + lineOffsetY;
            }
        }


        public override void DrawElement(int pageNumber)
        {
            PageHeaderTextFactory headerFactory = new PageHeaderTextFactory();
            var model = headerFactory.GetModel(this.Isettings);
            if (model.IsTwoLines)
            {
                DrawJournalNameAndPublisherInTwoLines(pageNumber, model.FirstLine, model.SecondLine);
            }
            else
            {
                DrawElementInSingleLine(pageNumber);
            }
           
        }

        private string GetConcatJournalNameAndPublisherOfficeName
        {
            get
            {
                // Single-line form; uses the copied names, not the factory model's texts.
                return $"{JournalName} {PublisherOfficeNameForPageHeader}";
            }
        }

        private void DrawJournalNameAndPublisherInTwoLines(int pageNumber, string firstLineText, string secendLineText)
        {
            var pdfcontentLine = Stamper.GetOverContent(pageNumber);
            DrawHederPart(pdfcontentLine, this.PositionX, this.PositionFirstLineY, firstLineText);
            var publiherOfficePdfConten = Stamper.GetOverContent(pageNumber);
            DrawHederPart(publiherOfficePdfConten, this.PositionX, this.PositonY, secendLineText);
        }

 

        private void DrawElementInSingleLine(int pageNumber)
        {
            var pdfcontentLine = Stamper.GetOverContent(pageNumber);
            DrawHederPart(pdfcontentLine, this.PositionX, this.PositonY, GetConcatJournalNameAndPublisherOfficeName);
        }
    }
}
