// Stand-in for iText 7's kernel (stubs/iText): a PDF document read from a file and the writer a split
// part goes to, held by PDFsharp.
using System.IO;
using PdfSharp.Pdf.IO;

namespace iText.Kernel.Pdf
{
    public class PdfReader
    {
        public PdfReader(string filename)
        {
            Bytes = File.ReadAllBytes(filename);
        }

        internal byte[] Bytes { get; }
    }

    /// <summary>The target file of a document being written.</summary>
    public class PdfWriter
    {
        public PdfWriter(string filename)
        {
            Filename = filename;
        }

        internal string Filename { get; }
    }

    public class PdfDocument
    {
        public PdfDocument(PdfReader reader)
        {
            Source = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(reader.Bytes), PdfDocumentOpenMode.Import);
        }

        internal PdfSharp.Pdf.PdfDocument Source { get; }

        public int GetNumberOfPages() => Source.PageCount;
    }
}
