// Stand-in for Aspose.Pdf (stubs/Aspose): a PDF document held by PDFsharp. Existing files are opened for
// change, text stamps are drawn onto their pages, pictures are placed on new pages at saving, and an
// HTML page is laid out plainly into pages (HtmlLayout.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aspose.StandIn;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Aspose.Pdf
{
    public enum HorizontalAlignment { Left }

    public enum VerticalAlignment { Top }

    /// <summary>The licence call of the stand-in: it checks nothing and reads nothing.</summary>
    public class License
    {
        public void SetLicense(Stream stream)
        {
        }
    }

    public class Document : IDisposable
    {
        private readonly List<Page> pages = new List<Page>();

        /// <summary>A new document without pages.</summary>
        public Document()
        {
            Pdf = new PdfDocument();
            Pages = new PageCollection(this, pages);
        }

        public Document(string filename) : this(File.ReadAllBytes(filename))
        {
        }

        /// <summary>Reads the whole PDF from the stream, from its start when the stream can seek.</summary>
        public Document(Stream input) : this(ReadAll(input))
        {
        }

        /// <summary>Lays the HTML out into pages of the options' size.</summary>
        public Document(Stream input, HtmlLoadOptions options) : this()
        {
            HtmlLayout.Lay(new StreamReader(input).ReadToEnd(), options.PageInfo, Pdf);
            foreach (PdfPage page in Pdf.Pages)
                pages.Add(new Page(this, page));
        }

        private Document(byte[] pdf)
        {
            Pdf = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Modify);
            Pages = new PageCollection(this, pages);
            foreach (PdfPage page in Pdf.Pages)
                pages.Add(new Page(this, page));
        }

        internal PdfDocument Pdf { get; }

        public PageCollection Pages { get; }

        public void Save(string outputFileName)
        {
            using (var stream = File.Create(outputFileName))
                Save(stream);
        }

        public void Save(Stream output)
        {
            foreach (var page in pages)
                page.DrawParagraphs();
            Pdf.Save(output, false);
        }

        public void Dispose() => Pdf.Dispose();

        private static byte[] ReadAll(Stream input)
        {
            if (input.CanSeek)
                input.Position = 0;
            var buffer = new MemoryStream();
            input.CopyTo(buffer);
            return buffer.ToArray();
        }
    }

    /// <summary>The pages of a document, numbered from 1.</summary>
    public class PageCollection
    {
        private readonly Document document;
        private readonly List<Page> pages;

        internal PageCollection(Document document, List<Page> pages)
        {
            this.document = document;
            this.pages = pages;
        }

        public int Count => pages.Count;

        public Page this[int index] => pages[index - 1];

        /// <summary>Adds an A4 page.</summary>
        public Page Add()
        {
            var pdfPage = document.Pdf.AddPage();
            pdfPage.Width = XUnit.FromPoint(PageSize.A4.Width);
            pdfPage.Height = XUnit.FromPoint(PageSize.A4.Height);
            var page = new Page(document, pdfPage);
            pages.Add(page);
            return page;
        }
    }

    public class Page
    {
        private readonly Document document;

        internal Page(Document document, PdfPage pdfPage)
        {
            this.document = document;
            PdfPage = pdfPage;
        }

        internal PdfPage PdfPage { get; }

        public PageInfo PageInfo { get; } = new PageInfo();

        /// <summary>What is put on the page at saving, top down inside the margins.</summary>
        public Paragraphs Paragraphs { get; } = new Paragraphs();

        public Rectangle MediaBox
        {
            set
            {
                PdfPage.MediaBox = value.ToPdf();
                PdfPage.Width = XUnit.FromPoint(value.URX - value.LLX);
                PdfPage.Height = XUnit.FromPoint(value.URY - value.LLY);
            }
        }

        public Rectangle CropBox { set => PdfPage.CropBox = value.ToPdf(); }

        internal double Height => PdfPage.Height.Point;

        /// <summary>Draws the stamp's text on the page at once: LeftMargin from the left edge, TopMargin from the top.</summary>
        public void AddStamp(TextStamp stamp)
        {
            var state = stamp.TextState;
            var font = StandInFonts.Font(state.Font?.FontName, state.FontSize);
            using (var gfx = XGraphics.FromPdfPage(PdfPage, XGraphicsPdfPageOptions.Append))
                gfx.DrawString(stamp.Value, font, XBrushes.Black, stamp.LeftMargin, stamp.TopMargin, XStringFormats.TopLeft);
        }

        internal void DrawParagraphs()
        {
            if (Paragraphs.Items.Count == 0)
                return;
            var margin = PageInfo.Margin;
            double width = PdfPage.Width.Point - margin.Left - margin.Right, y = margin.Top;
            using (var gfx = XGraphics.FromPdfPage(PdfPage, XGraphicsPdfPageOptions.Append))
            {
                foreach (var image in Paragraphs.Items.OfType<Image>())
                {
                    using (var picture = XImage.FromFile(image.File))
                    {
                        double height = PdfPage.Height.Point - y - margin.Bottom;
                        double scale = Math.Min(1, Math.Min(width / picture.PointWidth, height / picture.PointHeight));
                        gfx.DrawImage(picture, margin.Left, y, picture.PointWidth * scale, picture.PointHeight * scale);
                        y += picture.PointHeight * scale;
                    }
                }
            }
            Paragraphs.Items.Clear();
        }
    }

    public class Paragraphs
    {
        internal readonly List<object> Items = new List<object>();

        public void Add(Image paragraph) => Items.Add(paragraph);
    }

    public class Image
    {
        /// <summary>The picture file (JPEG, PNG, BMP).</summary>
        public string File { get; set; }
    }

    public class PageInfo
    {
        public double Width { get; set; } = PageSize.A4.Width;

        public double Height { get; set; } = PageSize.A4.Height;

        public MarginInfo Margin { get; set; } = new MarginInfo();
    }

    public class MarginInfo
    {
        public double Top { get; set; } = 36;

        public double Bottom { get; set; } = 36;

        public double Left { get; set; } = 36;

        public double Right { get; set; } = 36;
    }

    public class PageSize
    {
        internal PageSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public static PageSize A4 => new PageSize(595, 842);

        public float Width { get; }

        public float Height { get; }

        public bool IsLandscape => Width > Height;
    }

    /// <summary>A box in PDF user space: lower left and upper right corners.</summary>
    public class Rectangle
    {
        public Rectangle(double llx, double lly, double urx, double ury)
        {
            LLX = llx;
            LLY = lly;
            URX = urx;
            URY = ury;
        }

        internal double LLX { get; }

        internal double LLY { get; }

        internal double URX { get; }

        internal double URY { get; }

        internal PdfRectangle ToPdf() => new PdfRectangle(new XPoint(LLX, LLY), new XPoint(URX, URY));
    }

    /// <summary>The document's title, subject and author.</summary>
    public class DocumentInfo
    {
        private readonly PdfDocumentInformation info;

        public DocumentInfo(Document document)
        {
            info = document.Pdf.Info;
        }

        public string Title { get => info.Title; set => info.Title = value ?? ""; }

        public string Subject { get => info.Subject; set => info.Subject = value ?? ""; }

        public string Author { get => info.Author; set => info.Author = value ?? ""; }
    }

    public class HtmlLoadOptions
    {
        /// <summary>The size and margins of the pages the HTML is laid out into.</summary>
        public PageInfo PageInfo { get; } = new PageInfo();
    }

    /// <summary>One line of text put on a page (see Page.AddStamp).</summary>
    public class TextStamp
    {
        public TextStamp(string value)
        {
            Value = value;
        }

        internal string Value { get; }

        public double LeftMargin { get; set; }

        public double TopMargin { get; set; }

        public HorizontalAlignment TextAlignment { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        /// <summary>Kept; a stamp is always drawn as one line.</summary>
        public bool WordWrap { get; set; }

        public Text.TextState TextState { get; } = new Text.TextState();
    }
}
