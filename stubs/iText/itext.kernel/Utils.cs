// Stand-in for iText 7's kernel (stubs/iText): page ranges and a splitter that writes each range of a
// document to the writer that GetNextPdfWriter gives for it, on PDFsharp.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using iText.Kernel.Pdf;

namespace iText.Kernel.Utils
{
    /// <summary>Pages such as "1-3, 5, 7-": single numbers and ranges, a range without an end running to the last page.</summary>
    public class PageRange
    {
        private readonly string range;

        public PageRange(string range)
        {
            this.range = range ?? "";
        }

        /// <summary>The pages of the range that exist in a document of numOfPages pages, in the order given.</summary>
        public IList<int> GetQualifyingPageNums(int numOfPages)
        {
            var pages = new List<int>();
            foreach (var part in range.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()))
            {
                var ends = part.Split('-');
                int first = int.Parse(ends[0], CultureInfo.InvariantCulture);
                int last = ends.Length == 1 ? first : ends[1].Trim().Length == 0 ? numOfPages : int.Parse(ends[1], CultureInfo.InvariantCulture);
                for (int page = first; page <= last; page++)
                    if (page >= 1 && page <= numOfPages)
                        pages.Add(page);
            }
            return pages;
        }
    }

    /// <summary>Splits a document into parts; a subclass names the file of each part.</summary>
    public abstract class PdfSplitter
    {
        private readonly PdfDocument pdfDocument;

        protected PdfSplitter(PdfDocument pdfDocument)
        {
            this.pdfDocument = pdfDocument;
        }

        /// <summary>Writes the pages of each range as a document of its own.</summary>
        public void ExtractPageRanges(IList<PageRange> pageRanges)
        {
            foreach (var pageRange in pageRanges)
            {
                var writer = GetNextPdfWriter(pageRange);
                using (var part = new PdfSharp.Pdf.PdfDocument())
                {
                    foreach (int page in pageRange.GetQualifyingPageNums(pdfDocument.GetNumberOfPages()))
                        part.AddPage(pdfDocument.Source.Pages[page - 1]);
                    part.Save(writer.Filename);
                }
            }
        }

        protected abstract PdfWriter GetNextPdfWriter(PageRange documentPageRange);
    }
}
