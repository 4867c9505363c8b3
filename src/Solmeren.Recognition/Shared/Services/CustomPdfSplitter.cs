/*
 * Splits a PDF with the iText PdfSplitter and names each output file by putting its page range
 * into the destination format string. For example, "out_{0}.pdf" with pages 3 to 5 gives
 * "out_3-5.pdf". The page count is read once in the constructor and reused to resolve every range.
 */
using iText.Kernel.Pdf;
using iText.Kernel.Utils;
using System.Collections.Generic;

namespace Solmeren.Recognition.Shared.Services
{
    public class CustomPdfSplitter : PdfSplitter
    {
        private string destination;
        private int pageCount;

        public CustomPdfSplitter(PdfDocument pdfDocument, string destination)
            : base(pdfDocument)
        {
            this.destination = destination;
            this.pageCount = pdfDocument.GetNumberOfPages();
        }

        protected override PdfWriter GetNextPdfWriter(PageRange pageRange)
        {
            string rangeString = GetRangeString(pageRange, pageCount);

            // destination is a composite format string, so any literal braces in the path must be
            // doubled or string.Format throws FormatException.
            return new PdfWriter(string.Format(destination, rangeString));
        }

        public string GetRangeString(PageRange pageRange, int count)
        {
            // The first and last entries of this list name the file, so pages 1, 4 and 7 still
            // give "1-7". An empty range leaves the string empty, and the {0} placeholder then
            // becomes empty.
            IList<int> pageNums = pageRange.GetQualifyingPageNums(count);

            string rangeString = string.Empty;

            if (pageNums.Count > 0)
            {
                int firstPageNumber = pageNums[0];
                int lastPageNumber = pageNums[pageNums.Count - 1];

                rangeString = string.Format("{0}-{1}", firstPageNumber, lastPageNumber);
            }

            return rangeString;
        }
    }
}
