// Stand-in for Aspose.Words (stubs/Aspose): the document, loaded from DOCX (OpenXml) or RTF, saved as
// DOCX (OpenXml), PDF (laid out plainly with PDFsharp), HTML or RTF.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Words.Loading;
using Aspose.Words.Saving;

namespace Aspose.Words
{
    public class Document : CompositeNode
    {
        /// <summary>A document of one section whose body holds one empty paragraph.</summary>
        public Document() : base(null)
        {
            Document = this;
            AddSection();
        }

        /// <summary>Loads a DOCX or RTF file; the format is told by the content.</summary>
        public Document(string fileName) : base(null)
        {
            Document = this;
            using (var stream = File.OpenRead(fileName))
                Load(stream, null);
        }

        public Document(Stream stream, LoadOptions loadOptions) : base(null)
        {
            Document = this;
            Load(stream, loadOptions?.LoadFormat);
        }

        public override NodeType NodeType => NodeType.Document;

        public StyleCollection Styles { get; } = new StyleCollection();

        public SectionCollection Sections => new SectionCollection(this);

        public Section FirstSection => Children.OfType<Section>().FirstOrDefault();

        /// <summary>Saves in the format told by the file's extension (.pdf, .html/.htm, .rtf; DOCX otherwise).</summary>
        public void Save(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLowerInvariant();
            // Any extension other than .pdf, .rtf, .html or .htm, including .doc and .txt, is
            // written as DOCX, whereas Aspose.Words saves those extensions in their own formats.
            Save(fileName, extension == ".pdf" ? SaveFormat.Pdf : extension == ".rtf" ? SaveFormat.Rtf
                : extension == ".html" || extension == ".htm" ? SaveFormat.Html : SaveFormat.Docx);
        }

        public void Save(string fileName, SaveFormat saveFormat)
        {
            using (var stream = File.Create(fileName))
                Save(stream, saveFormat);
        }

        public void Save(Stream stream, SaveFormat saveFormat) => Save(stream, saveFormat, Encoding.UTF8);

        /// <summary>
        /// Only the format and, for HTML, the encoding are read from the options; every other
        /// setting is ignored, while Aspose.Words applies them all.
        /// </summary>
        public void Save(Stream stream, SaveOptions saveOptions) =>
            Save(stream, saveOptions.SaveFormat, (saveOptions as HtmlSaveOptions)?.Encoding ?? Encoding.UTF8);

        private void Save(Stream stream, SaveFormat format, Encoding encoding)
        {
            switch (format)
            {
                case SaveFormat.Pdf:
                    WordsPdf.Save(this, stream);
                    break;
                case SaveFormat.Html:
                    var html = encoding.GetBytes(WordsText.Html(this, encoding));
                    stream.Write(html, 0, html.Length);
                    break;
                case SaveFormat.Rtf:
                    var rtf = Encoding.ASCII.GetBytes(WordsText.Rtf(this));
                    stream.Write(rtf, 0, rtf.Length);
                    break;
                default:
                    WordsDocx.Save(this, stream);
                    break;
            }
        }

        internal override Node CloneSelf()
        {
            var copy = new Document();
            copy.Children.Clear();
            return copy;
        }

        internal Section AddSection()
        {
            var section = (Section)Add(new Section(this));
            section.Add(new Body(this));
            ((Body)section.Children[0]).Add(new Paragraph(this));
            return section;
        }

        private void Load(Stream stream, LoadFormat? format)
        {
            var buffer = new MemoryStream();
            stream.CopyTo(buffer);
            var bytes = buffer.ToArray();
            string head = Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 5));
            if (format == LoadFormat.Rtf || head.StartsWith("{\\rtf"))
                WordsText.ReadRtf(this, Encoding.ASCII.GetString(bytes));
            else if (head.StartsWith("PK"))
                WordsDocx.Load(this, new MemoryStream(bytes));
            else
                throw new NotSupportedException("The Aspose.Words stand-in reads DOCX and RTF documents only.");
            if (!Children.OfType<Section>().Any())
                AddSection();
        }
    }

    public class SectionCollection
    {
        private readonly Document document;

        internal SectionCollection(Document document)
        {
            this.document = document;
        }

        public int Count => document.Children.OfType<Section>().Count();

        public Section this[int index] => document.Children.OfType<Section>().ElementAt(index);
    }
}
