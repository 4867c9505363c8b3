/*
 * Stamps the redaction headers onto an act PDF with iTextSharp and returns the path of the
 * finished file. Every page size is read first, then one PdfStamper pass walks the pages. Page 1
 * gets the header piece: eagle image, journal name, publisher office, rule, place and date, and
 * position. Each later page no taller than A4 gets a running header with journal name, centred
 * page number, position and underline, unless the settings turn it off. Page numbers continue from
 * the settings' LastPageNumber. Taller later pages are drawn by HeaderAsposeStamp in a second pass
 * into a _tmp file, whose path is then returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Solmeren.Domain.Services.Loggers;
using iTextSharp.text;
using Solmeren.CommonClasses.Extensions;
using System.IO;
using System.Linq;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer;
using Aspose.Words.Markup;
using System.Threading;
using VELVENEX.Export.Redaction.Models;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.DrawindPositionCalulators;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.AsposeDrawer;
using VELVENEX.Export;
using VELVENEX.Export.Redaction.Abstract;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer
{
    public class ItextPDFDrawer : IPdfDrawer
    {
        /// <summary>
        /// Point size used to measure the page number and position texts of the running header; it
        /// matches the base drawer's default header size.
        /// </summary>
        private const float HEADERFONT_SIZE = 9;
        public event NotifyDocumentProcessing onDocumentProcessing;
        /// <summary>
        /// Raises onDocumentProcessing only when a handler is attached. GetPageSizes also routes
        /// the page size extractor's progress through here.
        /// </summary>
        public void NotifyProgres(string message)
        {
            if (onDocumentProcessing != null) onDocumentProcessing(message);
        }
        /// <summary>
        /// Point sizes of the centred place-and-date and position lines of the first-page header
        /// piece.
        /// </summary>
        float positionFontSize = 14;
        float cityFontSize = 14;

        float dpi;

        BaseFont baseFontToDraw;

        /// <summary>
        /// The dpi read here feeds every centimetre-to-point conversion, and the base font is
        /// shared by all running-header drawers.
        /// </summary>
        public ItextPDFDrawer()
        {
            dpi = DPIService.GetUserDPI();
            baseFontToDraw = ITextFontHelper.GetBaseFontTimeNewRomanForHeader9pt();
        }

        bool _isManulPdf = false;
        /// <summary>
        /// Page sizes are read before the stamper opens, and a pending cancellation throws before
        /// anything is drawn. The stamper and stream are closed before HeaderAsposeStamp reopens
        /// the output, so the file is complete on disk. lastPageNumber is set to 0 first and gets
        /// its real value only at the end.
        /// </summary>
        public string AddHeaderPieceAndPageNumberToPdf(string inputPath, string outputPath, out int lastPageNumber, IRedactionSettings isettings)
        {
            lastPageNumber = 0;
            logger.Debug("Generowanie winiety. DPI = " + dpi);

            PdfReader reader = new PdfReader(inputPath);
            FileStream fs = new FileStream(outputPath, FileMode.Create);

            var pageSizeList = GetPageSizes(inputPath, isettings, reader);           

            if (isettings.CancellationToken.IsCancellationRequested)
            {
                throw new Exception("Przerwanie operacji gnerowania");
            }
            LogSettingsOfHeader(isettings);
            // The stamper writes into fs when it is closed, so both stay open until every page is
            // drawn.
            PdfStamper stamper = new PdfStamper(reader, fs);
            bool needDrawByAspose = DrawMetricAndPageHeadersByItext(isettings, pageSizeList, stamper);
            NotifyProgres("Zwalnianie zasobów");
            stamper.Close();
            fs.Close();
            if (needDrawByAspose)
            {                              
                string inn = outputPath;

                // The Aspose pass reads the finished iText output and writes a sibling file ending
                // in _tmp.pdf. Only pages flagged DrawByAspose are handed over, each with its
                // reserved number.
                string outn = inn.Replace(".pdf", "_tmp.pdf");
                var needDraw = pageSizeList.Where(a => a.DrawByAspose).ToList();

                HeaderAsposeStamp hap = new HeaderAsposeStamp(dpi);
                hap.DrawHeaderOnDocument(inn, outn, isettings, needDraw);
                outputPath = outn;
            }
            NotifyProgres("Obliczanie ilości stron");
            int numberOfPages = reader.NumberOfPages;
            lastPageNumber = CalculateLastPageNumber(lastPageNumber, isettings, numberOfPages);
            return outputPath;
        }

        /// <summary>
        /// Returns whether any later page was too tall to draw here. numberPage starts at
        /// LastPageNumber and grows by one per page, page 1 included, so page k shows
        /// LastPageNumber + k - 1: with 10, page 2 shows 11 and page 3 shows 12. Page 1 gets the
        /// header piece but no running header, and a tall page 1 is still drawn here.
        /// </summary>
        private bool DrawMetricAndPageHeadersByItext(IRedactionSettings isettings, List<PageInformation> pageSizeList, PdfStamper stamper)
        {
            bool needDrawByAspose = false;
            int numberPage = isettings.LastPageNumber;
            foreach (var pageInfo in pageSizeList)
            {
                if (pageInfo.PageNumber == 1)
                {
                    if (isettings.ManualHeaderPiece == false)
                    {
                        NotifyProgres("Generowanie winiety");
                        AddHeaderPiece(pageInfo, stamper, isettings, dpi);
                    }
                }
                if (pageInfo.PageNumber > 1)
                {
                    // 842 points is the height of an A4 page. Taller pages are only marked here
                    // and numbered, and the counter is advanced here because the continue skips
                    // the increment at the end of the loop.
                    if (pageInfo.PageSize.Height > 842)
                    {
                        needDrawByAspose = true;
                        pageInfo.DrawByAspose = true;
                        pageInfo.StartNumberToDraw = numberPage;
                        numberPage++;
                        continue;
                    }
                    // When the header is turned off, numberPage still advances at the loop end, so
                    // later numbers stay aligned with page positions.
                    if (isettings.ManualPeageHeader == false)
                    {
                        NotifyProgres($"Generowanie nagłówka strona {pageInfo.PageNumber}");
                        // A new calculator for each page, because the positions depend on that
                        // page's size.
                        var calc = new SecondPageHeaderCalculator(dpi, pageInfo);

                        //DRAW JOURNAL NAME AND PUBLISYHER
                        PageHeaderDrawindInfoJournalName journalNameDrawer = new PageHeaderDrawindInfoJournalName(isettings, stamper, baseFontToDraw);
                        journalNameDrawer.PositionX = calc.GetJournalNamePosition.X;
                        journalNameDrawer.PositonY = calc.GetJournalNamePosition.Y;
                        journalNameDrawer.DrawElement(pageInfo.PageNumber);

                         //DRAW PAGE NUMBER
                        PageHeaderDrawindInfoPageNumber pageNumberDrawer = new PageHeaderDrawindInfoPageNumber(isettings, stamper, baseFontToDraw);
                        // The number must be set before GetTextToDraw is measured, because that
                        // width decides the centred x.
                        pageNumberDrawer.PageNumbetToDraw = numberPage;
                        float numberWitdh = ITextFontHelper.GetFontWidth(pageNumberDrawer.GetTextToDraw(), HEADERFONT_SIZE, ITextFontHelper.FontFamilyTimeNewRoman);
                        PointF startPositionOfPageNumber = calc.GetStartPositionOfPageNumber(numberWitdh);
                        pageNumberDrawer.DrawElement(pageInfo.PageNumber, startPositionOfPageNumber);

                        //DRAW POSITION
                        PageHeaderDrawindInfoPosition positionDrawer = new PageHeaderDrawindInfoPosition(isettings, stamper, baseFontToDraw);
                        // The measured width lets the calculator right-align the position text at
                        // the right margin.
                        float positionNumber = ITextFontHelper.GetFontWidth(positionDrawer.GetTextToDraw, HEADERFONT_SIZE, ITextFontHelper.FontFamilyTimeNewRoman);
                        var positionForPositionNumber = calc.GetPositionForPositionNumber(positionNumber);
                        positionDrawer.DrawElement(pageInfo.PageNumber, positionForPositionNumber);

                        //DRAW HEADER LINE
                        var pdfcontentLine = stamper.GetOverContent(pageInfo.PageNumber);
                        // The underline runs from the left to the right margin at
                        // UnderlineYPosition, 6 points below the header baseline.
                        pdfcontentLine.MoveTo(calc.GetLineStartPoint.X, calc.GetLineStartPoint.Y);
                        pdfcontentLine.LineTo(calc.GetLineEndPoint.X, calc.GetLineEndPoint.Y);
                        pdfcontentLine.Stroke();
                    }
                }
                numberPage++;
            }

            return needDrawByAspose;
        }
                

        /// <summary>
        /// When the extractor's out flag comes back true, a warning is logged and a modal message
        /// box blocks until dismissed. The returned sizes are used either way.
        /// </summary>
        private List<PageInformation> GetPageSizes(string inputPath, IRedactionSettings isettings, PdfReader reader)
        {
            List<PageInformation> pageSizeList = new List<PageInformation>();
            logger.Warn("Pobieranie rozmiaru stron pdf");
            var pageSizeService = new PageSizeExtractorService();
            pageSizeService.onDocumentProcessing += NotifyProgres;
            bool isExtracted = false;
            pageSizeList = pageSizeService.GetPdfAllPagesSize(inputPath, reader, isettings , out isExtracted);
            if (isExtracted)
            {
                logger.Warn("błąd przy pobieraniu rozmiaru strony");
                ShowWorningForGettingPageSize(isettings.ActNumber);
            }

            return pageSizeList;
        }

        private static void ShowWorningForGettingPageSize(string actNumber)
        {
           MessageBox.Show("Wystąpił wyjątek przy pobieraniu rozmiaru stron dokumentu PDF aktu " +  actNumber+". Zastosowano rozmiary domyślne A4 dla stron,z których nie można było pobrać informacji.  ", "Wyjątek przy generowaniu pdf aktu.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Only logs which drawing steps the settings turn off; it changes nothing.
        /// </summary>
        private static void LogSettingsOfHeader(IRedactionSettings isettings)
        {
            if(isettings.ManualPeageHeader == true)

            {
                logger.Debug("Wyłączono dodawanie nagłówków stron");
            }
            if (isettings.ManualHeaderPiece == true)
            {

                logger.Debug("Wyłączono generowanie winiety na 1 stronie");
            }
        }


        /// <summary>
        /// The incoming value is overwritten. With more than one page the result is LastPageNumber
        /// + pages - 1, so 10 and 4 pages give 13. One page, or zero, gives LastPageNumber itself,
        /// which matches the numbering in the drawing loop.
        /// </summary>
        private int CalculateLastPageNumber(int lastPageNumber, IRedactionSettings isettings, int numberOfPages)
        {
            if (numberOfPages > 1)
            {
                lastPageNumber = isettings.LastPageNumber + numberOfPages - 1;
            }
            else
            {
                lastPageNumber = isettings.LastPageNumber;
            }

            return lastPageNumber;
        }

        static ILoggerService logger = new NLogService();

        /// <summary>
        /// Draws on page 1 whatever pageInfo's number. Distances are given in centimetres, turned
        /// into points with dpi, and vertical ones are subtracted from the page height because PDF
        /// y grows upward. Text spans from pozX (5.25 cm) to lineEndX (5.25 + 14.05 cm) and the
        /// office name is centred in that span. The place-and-date and position lines are centred
        /// on the whole page.
        /// </summary>
        public void AddHeaderPiece(PageInformation pageInfo, PdfStamper stamper, IRedactionSettings isettings, float dpi)
        {

            var h = new PageHaderDrawingHelper(pageInfo, dpi);


            int firstPageNumber = 1;
            Console.WriteLine("Rozpoczęto testowanie");
            float pozX = UnitConverter.ConvertCentimetersToPoint(dpi, 5.25F);
            float lineEndX = pozX + UnitConverter.ConvertCentimetersToPoint(dpi, 14.05F);
            UnitConverter.ConvertCentimetersToPoint(dpi, 1.80F);
            float eagleLenPix = UnitConverter.ConvertCentimetersToPoint(dpi, 2.65F);
            float eagleHeightPix = UnitConverter.ConvertCentimetersToPoint(dpi, 3);
            float eagleOffsetXPix = UnitConverter.ConvertCentimetersToPoint(dpi, 1.9F);
            float eagleOffsetYPix = h.GetPageSize.Height - UnitConverter.ConvertCentimetersToPoint(dpi, 4.8F);
            // The embedded eagle bitmap becomes bytes for iTextSharp. ScaleToFit keeps its aspect
            // ratio inside a 2.65 × 3 cm box whose lower-left corner is 1.9 cm from the left and
            // 4.8 cm below the top.
            iTextSharp.text.Image im = iTextSharp.text.Image.GetInstance((byte[])new ImageConverter().ConvertTo(VELVENEX.Export.Redaction.Properties.Resources.Eagle2, typeof(byte[])));

            im.ScaleToFit(eagleLenPix, eagleHeightPix);
            im.SetAbsolutePosition(eagleOffsetXPix, eagleOffsetYPix);
            PdfContentByte pdfcontentEagle = stamper.GetOverContent(firstPageNumber);
            pdfcontentEagle.AddImage(im);
            BaseFont normalFont = ITextFontHelper.GetBaseFontTimeNewRoman();

            float journalNameY = pageInfo.PageSize.Height - UnitConverter.ConvertCentimetersToPoint(dpi, 2.7F);
            PdfContentByte pdfcontentJournalName = stamper.GetOverContent(firstPageNumber);
            pdfcontentJournalName.BeginText();
            pdfcontentJournalName.SetFontAndSize(normalFont, isettings.HeaderPieceSettings.GetJournalNameFontSize());
            pdfcontentJournalName.SetTextMatrix(pozX, journalNameY);
            // Upper-cased and left-aligned at pozX, 2.7 cm below the top.
            pdfcontentJournalName.ShowText(isettings.JournalName.ToUpper());
            pdfcontentJournalName.EndText();

            // The settings choose a two-line office name at 3.6 and 4.4 cm below the top, or one
            // upper-cased line.
            if (isettings.HeaderPieceSettings.DrawPublisherNameInToLine == true)
            {
                DrawPublisherOfficeInTwoLines(pageInfo, stamper, isettings, dpi, firstPageNumber, pozX, lineEndX, normalFont);
            }
            else
            {
                DrawPublisherOfficeInOneLine(pageInfo, stamper, isettings, dpi, firstPageNumber, pozX, lineEndX, normalFont);
            }

            // The rule lies 4.7 cm below the top, and the next two lines sit 1.3 cm and 2.3 cm
            // under it.
            float lineY = h.GetPageSize.Height - UnitConverter.ConvertCentimetersToPoint(dpi, 4.7F);
            PdfContentByte pdfcontentLine = stamper.GetOverContent(firstPageNumber);
            pdfcontentLine.MoveTo(pozX, lineY);
            pdfcontentLine.LineTo(lineEndX, lineY);
            pdfcontentLine.Stroke();

            PdfContentByte pdfcontentCity = stamper.GetOverContent(firstPageNumber);
            // ToLongDateString follows the current culture, so the date's wording depends on the
            // machine's settings.
            string cityText = string.Format("{0}, dnia {1} r.", isettings.PublisherCity, isettings.PublishDate.ToLongDateString());

            float widthCityText = ITextFontHelper.GetFontWidth(cityText, cityFontSize, ITextFontHelper.FontFamilyTimeNewRoman);

            // Centred between 0 and the page width, i.e. on the whole page.
            float justifiedPos = GetJustifiedPositionToPoints(dpi, 0, pageInfo.PageSize.Width, widthCityText);
            pdfcontentCity.BeginText();
            float citYPos = lineY - UnitConverter.ConvertCentimetersToPoint(dpi, 1.3F);
            pdfcontentCity.SetFontAndSize(normalFont, cityFontSize);
            pdfcontentCity.SetTextMatrix(justifiedPos, citYPos);
            pdfcontentCity.ShowText(cityText);
            pdfcontentCity.EndText();

            PdfContentByte pdfcontentPosition = stamper.GetOverContent(firstPageNumber);
            string positionText = $"Poz. {isettings.Position}";
            float positionWidth = ITextFontHelper.GetFontWidth(positionText, positionFontSize, ITextFontHelper.FontFamilyTimeNewRoman);
            float positionJystifiedX = GetJustifiedPositionToPoints(dpi, 0, pageInfo.PageSize.Width, positionWidth);
            float positionY = lineY - UnitConverter.ConvertCentimetersToPoint(dpi, 2.3F);
            pdfcontentPosition.BeginText();
            pdfcontentPosition.SetFontAndSize(normalFont, positionFontSize);
            pdfcontentPosition.SetTextMatrix(positionJystifiedX, positionY);
            pdfcontentPosition.ShowText(positionText);
            pdfcontentPosition.EndText();
        }

        /// <summary>
        /// Each half of the split name is centred on its own in the pozX to lineEndX span. Unlike
        /// the one-line form, the halves are drawn as the split returns them, without upper-casing.
        /// </summary>
        private void DrawPublisherOfficeInTwoLines(PageInformation pageInfo, PdfStamper stamper, IRedactionSettings isettings, float dpi, int firstPageNumber, float lineStartX, float lineEndX, BaseFont normalFont)
        {
            string firstLine = string.Empty;
            string secondLine = string.Empty;
            isettings.HeaderPieceSettings.GetPublisherOfficeNameSplited(out firstLine, out secondLine);
            float officeFontSize = isettings.HeaderPieceSettings.GetOfficeFontSize();
            float widthOfofficePublisherFirstLine = ITextFontHelper.GetFontWidth(firstLine, officeFontSize, ITextFontHelper.FontFamilyTimeNewRoman);
            float justifiedPosition1 = GetJustifiedPositionToPoints(dpi, lineStartX, lineEndX, widthOfofficePublisherFirstLine);
            float positionYfirstLine = pageInfo.PageSize.Height - UnitConverter.ConvertCentimetersToPoint(dpi, 3.6f);
            PdfContentByte pdfcontentLine1 = stamper.GetOverContent(firstPageNumber);
            pdfcontentLine1.BeginText();
            pdfcontentLine1.SetFontAndSize(normalFont, isettings.HeaderPieceSettings.GetOfficeFontSize());
            pdfcontentLine1.SetTextMatrix(justifiedPosition1, positionYfirstLine);
            pdfcontentLine1.ShowText(firstLine);
            pdfcontentLine1.EndText();

            float widthOfPublisherOfficeSecendLine = ITextFontHelper.GetFontWidth(secondLine, officeFontSize, ITextFontHelper.FontFamilyTimeNewRoman);
            float justifiedPosition2 = GetJustifiedPositionToPoints(dpi, lineStartX, lineEndX, widthOfPublisherOfficeSecendLine);
            float positionYscendLine = pageInfo.PageSize.Height - UnitConverter.ConvertCentimetersToPoint(dpi, 4.4f);
            PdfContentByte pdfcontentLine2 = stamper.GetOverContent(firstPageNumber);
            pdfcontentLine2.BeginText();
            pdfcontentLine2.SetFontAndSize(normalFont, isettings.HeaderPieceSettings.GetOfficeFontSize());
            pdfcontentLine2.SetTextMatrix(justifiedPosition2, positionYscendLine);
            pdfcontentLine2.ShowText(secondLine);
            pdfcontentLine2.EndText();

        }

        private void DrawPublisherOfficeInOneLine(PageInformation pageInfo, PdfStamper stamper, IRedactionSettings isettings, float dpi, int firstPageNumber, float lineStartX, float lineEndX, BaseFont normalFont)
        {
            // The width is measured on the same upper-cased text that is drawn, so the centring
            // matches it.
            float widthOfPublisherOffice = ITextFontHelper.GetFontWidth(isettings.PublisherOfficeName.ToUpper(), isettings.HeaderPieceSettings.GetOfficeFontSize(), ITextFontHelper.FontFamilyTimeNewRoman);
            float x1 = GetJustifiedPositionToPoints(dpi, lineStartX, lineEndX, widthOfPublisherOffice);

            // The default baseline is 3.9 cm from the top; the DzPowChar journal uses 4.2 cm. DzPowChar and MsigRP are
            // not among 114's OfficialJournal members, so they are matched by name (README).
            float officePostionY = 3.9f;
            if (isettings.PrimaryIdentifier.ToString() == "DzPowChar")
            {
                officePostionY = 4.2f;
            }
            float y2 = pageInfo.PageSize.Height - UnitConverter.ConvertCentimetersToPoint(dpi, officePostionY);
            // After centring, MsigRP's office name moves 6 points left.
            if (isettings.PrimaryIdentifier.ToString() == "MsigRP")
            {
                x1 -= 6;
            }

            PdfContentByte pdfcontentLine = stamper.GetOverContent(firstPageNumber);
            pdfcontentLine.BeginText();
            pdfcontentLine.SetFontAndSize(normalFont, isettings.HeaderPieceSettings.GetOfficeFontSize());
            pdfcontentLine.SetTextMatrix(x1, y2);
            pdfcontentLine.ShowText(isettings.PublisherOfficeName.ToUpper());
            pdfcontentLine.EndText();
        }

        /// <summary>
        /// Centres text in a span. The width is treated as pixels and turned into points with dpi
        /// before the leftover space is halved: a span from 150 to 550 and a text of 100 points
        /// give 150 + (400 - 100) / 2 = 300.
        /// </summary>
        private float GetJustifiedPositionToPoints(float dpi, float lineStartX, float lineEndX, float textLenght)
        {
            float lineLenght = lineEndX - lineStartX;
            float textLenghtInPoints = UnitConverter.ConvertPixelsToPoint(dpi, textLenght);
            float positionXforText = lineStartX + ((lineLenght - textLenghtInPoints) / 2);
            return positionXforText;
        }
    }
}
