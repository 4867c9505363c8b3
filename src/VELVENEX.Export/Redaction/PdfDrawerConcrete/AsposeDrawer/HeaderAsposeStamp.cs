/*
 * Stamps a running header onto listed pages of an existing PDF with Aspose.Pdf. The document is
 * loaded once, each page in the supplied list gets its stamps, and the result is saved to the
 * output path. For each page, a calculator built from the stored DPI and that page's size supplies
 * bottom-based points, and every stamp turns them into a top margin by subtracting from the page
 * height. The header holds the journal and publisher text, the page number, the position number
 * and a rule made of underscores.
 */
using System.Collections.Generic;
using Aspose.Pdf.Facades;
using VELVENEX.Export.Redaction.Models;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators;
using Aspose.Pdf;
using VELVENEX.Export;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.AsposeDrawer
{
    public class HeaderAsposeStamp
    {

        /// <summary>
        /// Resolution handed to every page's SecondPageHeaderCalculator, so all stamp coordinates
        /// depend on it.
        /// </summary>
        private float dpi;

        public HeaderAsposeStamp(float dpi)
        {
            this.dpi = dpi;
        }


        /// <summary>
        /// Procedura dodaje naglowek i numery stron tylko do dokumentu gdzie wczesniejsze strony sa juz nadane
        /// uzywana jest z wykorzystaniem dokumentu
        /// </summary>
        public void DrawHeaderOnDocument(string inputPath, string ouptuPath, IRedactionSettings isettings, List<PageInformation> pageSizeListToDrawOn)
        {
            // Stamping happens in memory and the file is saved only after the loop, so an
            // exception on any page leaves the output path unwritten.
            Document document = new Document(inputPath);

            // PageNumber indexes document.Pages directly, which Aspose numbers from one, so every
            // entry must name an existing page of the input.
            foreach (var page in pageSizeListToDrawOn)
            {
                this.DrawPageHeaderAspose(document, isettings, page);
            }

            document.Save(ouptuPath);
        }

        /// <summary>
        /// Procedura wykonuje zmiany tylko w dokumencie.
        /// 
        /// </summary>
        /// <param name="document">Jest to dokument edytowany przez procedure</param>
        /// <param name="isettings">Obiekt z wszystkimi danymi do wyliczen</param>
        /// <param name="page">Obiekt zawierajacy numer strony i jej wymiar</param>
        private void DrawPageHeaderAspose(Document document, IRedactionSettings isettings, PageInformation page)
        {
            // A new calculator is made per page, because positions depend on that page's size.
            SecondPageHeaderCalculator drawHelper = new SecondPageHeaderCalculator(dpi, page);

            // draw journal name 
            #region DrawJournalName


            string journalname = " ";
            var pointStartPosition = drawHelper.GetStartPositionOfJournalName();

            // The calculator's y counts up from the bottom while the stamp is top-aligned, hence
            // height minus y; for example, on an 842-point page a y of 800 gives a top margin of
            // 42. The x is moved 10 points left of the journal name start.
            var journalTextSTamp = new TextStamp(journalname)
            {
                LeftMargin = pointStartPosition.X - 10f,
                TopMargin = page.PageSize.Height - pointStartPosition.Y,

                TextAlignment = HorizontalAlignment.Left,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            journalTextSTamp.WordWrap = false; // bez tego sie maluje obrazek nad strona 

            SetTextState(journalTextSTamp);

            document.Pages[page.PageNumber].AddStamp(journalTextSTamp);

            #endregion
            #region Publisher name and adress
            JournalNameAsposeDrawerDocument jnadd = new JournalNameAsposeDrawerDocument(isettings);
            // The journal and publisher lines start from the same point as the stamp above; in
            // two-line mode the first line sits LINE_OFFSET_Y points above the second.
            jnadd.AddJournalName(document, page, drawHelper.GetStartPositionOfJournalName());
            #endregion

            #region Draw page number

            // The number comes from StartNumberToDraw, not from PageNumber; for example, a value
            // of 12 is drawn as "– 12 –" even on the file's first page.
            string textToDrawPageNumber = string.Format("– {0} –", page.StartNumberToDraw);
            var textForPageNumber = AsposeTextFormater.GetTextFormater(textToDrawPageNumber);
            // The width is measured with the same font and size that SetTextState applies, so the
            // calculator places text whose drawn width matches.
            var pointTopageNumber = drawHelper.GetStartPositionOfPageNumber(textForPageNumber.TextWidth);

            var pageNumberTextSTamp = new TextStamp(textToDrawPageNumber)
            {
                LeftMargin = pointTopageNumber.X,
                TopMargin = page.PageSize.Height - pointTopageNumber.Y,

                TextAlignment = HorizontalAlignment.Left,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            pageNumberTextSTamp.WordWrap = false; // bez tego sie maluje obrazek nad strona 

            SetTextState(pageNumberTextSTamp);
            document.Pages[page.PageNumber].AddStamp(pageNumberTextSTamp);
            #endregion

            #region Draw possition number
            // Position comes from the settings and is identical on every page; for example, 154 is
            // drawn as "Poz. 154".
            string textToDrawPossitionNumber = string.Format("Poz. {0}", isettings.Position);
            var textForPossitonNumber = AsposeTextFormater.GetTextFormater(textToDrawPossitionNumber);
            var pointTopossitionNumber = drawHelper.GetPositionForPositionNumber(textForPossitonNumber.TextWidth);

            var possitionNumberTextSTamp = new TextStamp(textToDrawPossitionNumber)
            {
                LeftMargin = pointTopossitionNumber.X,
                TopMargin = page.PageSize.Height - pointTopossitionNumber.Y,

                TextAlignment = HorizontalAlignment.Left,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            possitionNumberTextSTamp.WordWrap = false; // bez tego sie maluje obrazek nad strona 

            SetTextState(possitionNumberTextSTamp);
            document.Pages[page.PageNumber].AddStamp(possitionNumberTextSTamp);
            #endregion;

            #region DrawLine
            // The width of a single underscore is passed to the calculator, which builds the rule
            // text from it.
            var textWidod1Line = AsposeTextFormater.GetTextFormater("_").TextWidth;
            string drawLineText = drawHelper.getHeaderLineText(textWidod1Line);

            var point = drawHelper.GetLineStartPoint;
            var lineTextStamp = new TextStamp(drawLineText)
            {
                LeftMargin = point.X,
                TopMargin = page.PageSize.Height - point.Y,

                TextAlignment = HorizontalAlignment.Left,
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };
            lineTextStamp.WordWrap = false; // bez tego sie maluje obrazek nad strona 

            SetTextState(lineTextStamp);
            document.Pages[page.PageNumber].AddStamp(lineTextStamp);
            #endregion
        }

        /// <summary>
        /// Shared by every stamp here so all header text uses one font and size; FindFont must be
        /// able to locate Times New Roman where the export runs.
        /// </summary>
        public void SetTextState(TextStamp textStamp)
        {
            textStamp.TextState.Font = Aspose.Pdf.Text.FontRepository.FindFont(AsposeTextFormater.DefaultFontName);
            textStamp.TextState.FontSize = AsposeTextFormater.DefaultFontSzie;
            textStamp.TextState.FontStyle = Aspose.Pdf.Text.FontStyles.Regular;
        }
    }
}
