/*
 * Builds one size entry per page of a PDF by measuring each page twice, once through Aspose's
 * PdfPageEditor on a stream opened from inputPath and once through the supplied iTextSharp reader,
 * then keeping the wider of the two. Progress text goes out through the onDocumentProcessing
 * event, and cancellation is checked before each page. Failures are reported through hasErro
 * instead of being thrown, and the caller receives whatever entries were gathered. The wrapper's
 * file stream is closed in the finally block.
 */
using Solmeren.Domain.Services.Loggers;

using Aspose.Pdf.Facades;

using VELVENEX.Export.Redaction.Abstract;
using VELVENEX.Export.Redaction.Models;
using VELVENEX.Export.Redaction.PdfDrawerConcrete.ITextDrawer;

using iTextSharp.text.pdf;

using System;
using System.Collections.Generic;
using System.Drawing;

namespace VELVENEX.Export.Redaction.PdfDrawerConcrete
{

    /// <summary>
    /// Class PageSizeExtractorService
    /// </summary>
    public class PageSizeExtractorService
    {
        /// <summary>
        /// Occurs when [on document processing].
        /// </summary>
        public event NotifyDocumentProcessing onDocumentProcessing;

        /// <summary>
        /// The log
        /// </summary>
        private ILoggerService log = new NLogService();

        /// <summary>
        /// Notifies the progres.
        /// </summary>
        /// <param name="message">The message.</param>
        public void NotifyProgres(string message)
        {
            // With no subscribers the event is null, so progress messages are simply dropped.
            if (onDocumentProcessing != null)
            {
                onDocumentProcessing(message);
            }
        }

        /// <summary>
        /// Gets the size of the pdf all pages.
        /// </summary>
        /// <param name="inputPath">The input path.</param>
        /// <param name="reader">The reader.</param>
        /// <param name="redactionSettings">The redaction settings.</param>
        /// <param name="hasErro">if set to <c>true</c> [has erro].</param>
        /// <returns>List&lt;PageInformation&gt;.</returns>
        public List<PageInformation> GetPdfAllPagesSize(string inputPath, PdfReader reader, IRedactionSettings redactionSettings, out bool hasErro)
        {
            hasErro = false;
            // This is created before the try, so a failure to open inputPath propagates to the
            // caller instead of setting hasErro, and the finally block never runs.
            AsposePageInfoWrapper pdfDocumentWraper = new AsposePageInfoWrapper(inputPath);
            List<PageInformation> pagesInfo = new List<PageInformation>();

            try
            {
                NotifyProgres(string.Format("Pobieranie informacji o ilości stron w dokumencie "));

                // The page count comes from the iText reader, and the loop also asks Aspose for
                // each of these page numbers.
                int pagesCount = reader.NumberOfPages;

                PdfPageEditor editor = pdfDocumentWraper.GetEditor();


                AttachmentITextPageInfoHelper itextHelper = new AttachmentITextPageInfoHelper();

                if (redactionSettings.ManualPeageHeader)
                {
                    log.Debug("Włączone jest ręczne rysowanie nagłówków strony. pobieranie informacji o rozmairach stron wyłączone dla wszystkich stron poza pierwszą");
                }

                // The loop runs over 1-based pages 1 to pagesCount inclusive, matching both
                // libraries' numbering.
                for (int i = 1; i < pagesCount + 1; i++)
                {
                    if (redactionSettings.CancellationToken.IsCancellationRequested)
                    {
                        // This exception is caught by the outer catch, which stops the loop and
                        // leaves hasErro unchanged.
                        throw new Exception("Anulowano operację podczas pobierania rozmiarów stron");
                    }
                    try
                    {
                        //optymalizacja. w przypadku włączenia ręcznego rysowania nagłówków pobieranie informacji o stronie odbyboby się tylko raz 
                        //w przypadku gdyby dokument nie był konwertowany do PDf a bezpośrednio generowany
                        if (redactionSettings.ManualPeageHeader && i > 1)
                        {
                            // 595×842 points is A4 portrait. Pages after the first get this size
                            // without being measured.
                            PageInformation oneInformation = new PageInformation(new SizeF(595, 842), i);
                            pagesInfo.Add(oneInformation);
                            continue;
                        }


                        NotifyProgres(string.Format("Pobieranie informacji o rozmiarze strony dokumenu PDF nr {0} z {1} ", i, pagesCount));

                        log.Trace("");
                        var origninalPageSize = editor.GetPageSize(i);


                        // The Aspose measurement, including its landscape flag.
                        PageInformation pageInfoOryginal = new PageInformation(origninalPageSize.Width, origninalPageSize.Height, origninalPageSize.IsLandscape, i);

                        PageInformation pageInfoItext = itextHelper.GetPageSizeInformation(reader, i);

                        // The wider reading wins. For example, Aspose reports 595 wide while
                        // rotation-aware iText reports 842, so the iText entry is kept. On equal
                        // widths the Aspose entry is kept.
                        if (pageInfoOryginal.PageSize.Width < pageInfoItext.PageSize.Width)
                        {
                            pagesInfo.Add(pageInfoItext);
                        }
                        else
                        {
                            pagesInfo.Add(pageInfoOryginal);
                        }


                        // The iText values are logged even when the Aspose entry was the one kept.
                        log.Trace("Pdf.Kit stronę {0} rozmiar {1} x {2} czy pozioma {3}", i, pageInfoItext.PageSize.Height, pageInfoItext.PageSize.Width, pageInfoItext.isLandscape);
                    }
                    catch
                    {
                        try
                        {
                            log.Info("Wyjątek przy pobieraniu strony przez Pdf kit strona " + i.ToString());
                            // A page that fails to measure still gets an A4 entry and marks
                            // hasErro. The loop then goes on, so the list keeps one entry per
                            // page.
                            PageInformation oneInformation = new PageInformation(new SizeF(595, 842), i);
                            pagesInfo.Add(oneInformation);
                            hasErro = true;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other failure is written to the console; the method still returns the
                // partial list and sets hasErro, unless the export was cancelled.
                Console.WriteLine(ex.Message);
                // A cancelled run is not reported through hasErro, although a page failure earlier
                // in the run may already have set it.
                if (!redactionSettings.CancellationToken.IsCancellationRequested)
                {
                    hasErro = true;
                }
            }
            finally
            {
                // Releases the file handle opened by the wrapper on both the success and the error
                // path.
                pdfDocumentWraper.CloseSetream();
            }
            return pagesInfo;
        }
    }
}
