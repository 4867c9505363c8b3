using System.Drawing;
using Aspose.Pdf.Facades;
using VELVENEX.Export.Redaction.Models;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators;
using VELVENEX.Export;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.AsposeDrawer
{
    public class JournalNameAsposeDrawerBase
    {
        public string JournalName { get; set; }

        public string PublisherOfficeNameForPageHeader { get; set; }

        public IRedactionSettings redactionResstings { get; set; }

        /// <summary>
        /// The first of two header lines is drawn this many points above the second, which sits at
        /// the start position.
        /// </summary>
        public const float LINE_OFFSET_Y = 13f;
    }


    /// <summary>
    /// Rysuje nazwe dziennika urzednego na stronach poprzez dostarczany do niego obiekt, fizycznie editowany na dysku.
    /// (Stosowane w docx i adobe acrobat pdf)
    /// </summary>
    public class JournalNameAsposeDrawer : JournalNameAsposeDrawerBase
    {
        /// <summary>
        /// Office name and journal name are read once here, when the drawer is built.
        /// </summary>
        public JournalNameAsposeDrawer(IRedactionSettings isettings)
        {
            redactionResstings = isettings;
            PublisherOfficeNameForPageHeader = isettings.PublisherOfficeNameForPageHeader();
            JournalName = isettings.JournalName;
        }

        /// <summary>       
        /// Dodaje nazwe dziennika i nazwe urzedu publikujacego.
        /// 
        /// </summary>
        /// <param name="page">Obiekt zawierajacy informacje o stronie</param>
        /// <param name="drawHelper">obiekt zawierajacy informacje o momencie rysowania poczatkowa pozycje napisu</param>
        public void AddJournalName(PdfFileMend mend, PageInformation page, PageHaderDrawingHelper drawHelper)
        {
            PageHeaderTextFactory pageFactory = new PageHeaderTextFactory();
            var model = pageFactory.GetModel(redactionResstings);

            if (model.IsTwoLines)
            {
                DrawLine(mend, page, drawHelper, model.FirstLine, LINE_OFFSET_Y);
                DrawLine(mend, page, drawHelper, model.SecondLine);
            }
            else
            {
                DrawLine(mend, page, drawHelper, model.FirstLine);
            }
        }

        private static void DrawLine(PdfFileMend mend, PageInformation page, PageHaderDrawingHelper drawHelper, string drawText, float offsetY = 0)
        {
            float startPointX = drawHelper.getDrawingLeftStartPosition().X;
            // Like the stamp version, this adds the offset to y, so the first line's placement
            // depends on PdfFileMend's coordinates.
            float startPointY = drawHelper.GetTopMargin + offsetY;

            Aspose.Pdf.Facades.FormattedText formater1 = AsposeTextFormater.GetTextFormaterVerdana(drawText);
            mend.AddText(formater1, page.PageNumber, startPointX, startPointY);
        }
    }



    /// <summary>       
    /// Rysuje nazwe dziennika urzednego na stronach poprzez dostarczany do niego obiekt, fizycznie editowany na dysku.
    /// aktualnie uzywane z docx
    /// </summary>
    public class JournalNameAsposeDrawerDocument : JournalNameAsposeDrawerBase
    {
        public JournalNameAsposeDrawerDocument(IRedactionSettings isettings)
        {
            redactionResstings = isettings;
            PublisherOfficeNameForPageHeader = isettings.PublisherOfficeNameForPageHeader();
            JournalName = isettings.JournalName;
        }

        /// <summary>       
        /// Dodaje nazwe dziennika i nazwe urzedu publikujacego.
        /// 
        /// </summary>
        /// <param name="page">Obiekt zawierajacy informacje o stronie</param>
        /// <param name="position">obiekt zawierajacy informacje o momencie rysowania poczatkowa pozycje napisu</param>
        internal void AddJournalName(Aspose.Pdf.Document document, PageInformation page, PointF position)
        {
            PageHeaderTextFactory pageFactory = new PageHeaderTextFactory();
            var model = pageFactory.GetModel(redactionResstings);

            if (model.IsTwoLines)
            {
                DrawLine(document, page, position, model.FirstLine, LINE_OFFSET_Y);
                DrawLine(document, page, position, model.SecondLine);
            }
            else
            {
                DrawLine(document, page, position, model.FirstLine);
            }
        }

        private void DrawLine(Aspose.Pdf.Document document, PageInformation page, PointF drawPosition, string drawText, float offsetY = 0)
        {

            float startPointX = drawPosition.X;

            // Stamp coordinates use a bottom-based y, so adding the offset moves the line up
            // the page.
            float startPointY = drawPosition.Y + offsetY;

            var textStamp = new Aspose.Pdf.TextStamp(drawText)
            {
                LeftMargin = startPointX,
                TopMargin = page.PageSize.Height - startPointY,

                TextAlignment = Aspose.Pdf.HorizontalAlignment.Left,
                HorizontalAlignment = Aspose.Pdf.HorizontalAlignment.Left,
                VerticalAlignment = Aspose.Pdf.VerticalAlignment.Top
            };
            textStamp.WordWrap = false; // bez tego sie maluje obrazek nad strona             


            // Font and size are set here directly rather than through SetTextState, so a change to
            // the shared defaults does not reach this text.
            textStamp.TextState.Font = Aspose.Pdf.Text.FontRepository.FindFont("Times New Roman");
            textStamp.TextState.FontSize = 9f;
            textStamp.TextState.FontStyle = Aspose.Pdf.Text.FontStyles.Regular;

            document.Pages[page.PageNumber].AddStamp(textStamp);
        }

    }
}
