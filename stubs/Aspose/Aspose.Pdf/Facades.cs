// Stand-in for Aspose.Pdf.Facades (stubs/Aspose): page sizes, joining files and measuring or adding text,
// all on PDFsharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.StandIn;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf.Facades
{
    public enum EncodingType { Unicode }

    public class PdfPageEditor
    {
        private Document document;

        public void BindPdf(Stream srcStream) => document = new Document(srcStream);

        /// <summary>The size of page number pageNumber (from 1), as shown: a page turned by 90° or 270° gives width and height swapped.</summary>
        public PageSize GetPageSize(int pageNumber)
        {
            var page = document.Pages[pageNumber].PdfPage;
            var box = page.MediaBox;
            bool turned = page.Rotate % 180 != 0;
            return new PageSize((float)(turned ? box.Height : box.Width), (float)(turned ? box.Width : box.Height));
        }
    }

    public class PdfFileEditor
    {
        /// <summary>Joins the files in order into outputFile; false when one cannot be read or the result cannot be written.</summary>
        public bool Concatenate(string[] inputFiles, string outputFile)
        {
            try
            {
                var joined = Join(inputFiles.Select(f => (Stream)new MemoryStream(File.ReadAllBytes(f))));
                File.WriteAllBytes(outputFile, joined);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool Concatenate(Stream[] inputStream, Stream outputStream)
        {
            try
            {
                var joined = Join(inputStream.Select(s =>
                {
                    if (s.CanSeek)
                        s.Position = 0;
                    return s;
                }));
                outputStream.Write(joined, 0, joined.Length);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static byte[] Join(IEnumerable<Stream> inputs)
        {
            using (var output = new PdfDocument())
            {
                foreach (var input in inputs)
                {
                    var buffer = new MemoryStream();
                    input.CopyTo(buffer);
                    buffer.Position = 0;
                    using (var source = PdfReader.Open(buffer, PdfDocumentOpenMode.Import))
                        foreach (PdfPage page in source.Pages)
                            output.AddPage(page);
                }
                var result = new MemoryStream();
                output.Save(result, false);
                return result.ToArray();
            }
        }
    }

    /// <summary>A line of text in a font and size, measured as PDFsharp lays it out.</summary>
    public class FormattedText
    {
        public FormattedText(string text, System.Drawing.Color color, string fontName, EncodingType encoding, bool embed, float fontSize)
        {
            Text = text;
            Color = color;
            Font = StandInFonts.Font(fontName, fontSize);
        }

        internal string Text { get; }

        internal System.Drawing.Color Color { get; }

        internal XFont Font { get; }

        public float TextWidth
        {
            get
            {
                using (var measure = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards))
                    return (float)measure.MeasureString(Text, Font).Width;
            }
        }
    }

    /// <summary>Adds text to the pages of a document.</summary>
    public class PdfFileMend
    {
        private readonly Document document;

        public PdfFileMend(Document document)
        {
            this.document = document;
        }

        /// <summary>Writes the text with its baseline at (x, y), measured in points from the page's lower left corner.</summary>
        public void AddText(FormattedText text, int pageNum, float x, float y)
        {
            var page = document.Pages[pageNum];
            using (var gfx = XGraphics.FromPdfPage(page.PdfPage, XGraphicsPdfPageOptions.Append))
                gfx.DrawString(text.Text, text.Font, new XSolidBrush(XColor.FromArgb(text.Color.ToArgb())), x, page.Height - y, XStringFormats.BaseLineLeft);
        }
    }
}
