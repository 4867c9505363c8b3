// Stand-in for DevExpress XtraRichEdit's import and export: picks the reader or writer of a format (plain text, RTF,
// HTML, OpenXml through DocumentFormat.OpenXml) and builds documents for them. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// The stub's DocumentFormat has only these five values. DevExpress's DocumentFormat also names
    /// other formats, such as Doc, Mht and OpenDocument, that it can load and save.
    /// </summary>
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml }
}

namespace DevExpress.XtraRichEdit.API.Internal.IDOM
{
    internal static class DocumentFormats
    {
        public static DocumentFormat FromFileName(string fileName)
        {
            switch (Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant())
            {
                case ".rtf": return DocumentFormat.Rtf;
                case ".txt": return DocumentFormat.PlainText;
                case ".htm": case ".html": return DocumentFormat.Html;
                case ".docx": return DocumentFormat.OpenXml;
                default: return DocumentFormat.Undefined;
            }
        }

        /// <summary>Tells the format from the first bytes.</summary>
        public static DocumentFormat FromContent(byte[] data)
        {
            if (data.Length >= 4 && data[0] == 'P' && data[1] == 'K' && data[2] == 3 && data[3] == 4) return DocumentFormat.OpenXml;
            string head = Decode(data.Take(512).ToArray()).TrimStart();
            if (head.StartsWith(@"{\rtf", StringComparison.Ordinal)) return DocumentFormat.Rtf;
            if (head.StartsWith("<", StringComparison.Ordinal)) return DocumentFormat.Html;
            return DocumentFormat.PlainText;
        }

        public static DocumentModel Read(Stream stream, DocumentFormat format)
        {
            var data = ReadAll(stream);
            if (format == DocumentFormat.Undefined) format = FromContent(data);
            switch (format)
            {
                case DocumentFormat.PlainText: return PlainTextFormat.Read(Decode(data));
                case DocumentFormat.Rtf: return RtfFormat.Read(Encoding.GetEncoding(1252).GetString(data));
                case DocumentFormat.Html: return HtmlFormat.Read(Decode(data));
                case DocumentFormat.OpenXml: return OpenXmlFormat.Read(new MemoryStream(data));
                default: throw new NotSupportedException("The stand-in reads plain text, RTF, HTML and OpenXml documents, not " + format + ".");
            }
        }

        public static void Write(DocumentModel model, Stream stream, DocumentFormat format)
        {
            byte[] data;
            switch (format)
            {
                case DocumentFormat.PlainText: data = new UTF8Encoding(true).GetPreamble().Concat(Encoding.UTF8.GetBytes(PlainTextFormat.Write(model))).ToArray(); break;
                case DocumentFormat.Rtf: data = Encoding.ASCII.GetBytes(RtfFormat.Write(model)); break;
                case DocumentFormat.Html: data = Encoding.UTF8.GetBytes(HtmlFormat.Write(model)); break;
                case DocumentFormat.OpenXml: OpenXmlFormat.Write(model, stream); return;
                default: throw new NotSupportedException("The stand-in writes plain text, RTF, HTML and OpenXml documents, not " + format + ".");
            }
            stream.Write(data, 0, data.Length);
        }

        private static byte[] ReadAll(Stream stream)
        {
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }

        /// <summary>Text by its byte-order mark, else UTF-8 (or Windows-1250 when the bytes are not UTF-8).</summary>
        public static string Decode(byte[] data)
        {
            using (var reader = new StreamReader(new MemoryStream(data), new UTF8Encoding(false, true), true))
            {
                try { return reader.ReadToEnd(); }
                catch (DecoderFallbackException) { return Encoding.GetEncoding(1250).GetString(data); }
            }
        }
    }

    /// <summary>Builds a document story run by run, as the readers meet the text.</summary>
    internal class ModelBuilder
    {
        public readonly DocumentModel Model;
        private readonly PieceTable pieceTable;
        private readonly List<ParagraphFormatting> paragraphs = new List<ParagraphFormatting>();

        public ModelBuilder(DocumentModel model = null, PieceTable pieceTable = null)
        {
            Model = model ?? new DocumentModel();
            this.pieceTable = pieceTable ?? Model.MainPieceTable;
        }

        public PieceTable PieceTable => pieceTable;
        public int Position => pieceTable.text.Length;
        public int ParagraphCount => paragraphs.Count;

        public void Append(string text, CharacterFormatting format)
        {
            if (string.IsNullOrEmpty(text)) return;
            text = text.Replace("\r\n", "\v").Replace('\r', '\v').Replace('\n', '\v');
            pieceTable.text.Append(text);
            pieceTable.chars.AddRange(Enumerable.Repeat(format, text.Length));
        }

        public void EndParagraph(ParagraphFormatting paragraph, CharacterFormatting markFormat)
        {
            pieceTable.text.Append('\r');
            pieceTable.chars.Add(markFormat);
            paragraphs.Add(paragraph);
        }

        public void AddAnchor(RangeAnchor anchor) => pieceTable.anchors.Add(anchor);

        /// <summary>Closes the last paragraph (which has no mark) and drops a trailing empty one.</summary>
        public DocumentModel Finish(ParagraphFormatting lastParagraph, bool dropTrailingMark = false)
        {
            if (dropTrailingMark && paragraphs.Count > 0 && pieceTable.text.Length > 0 && pieceTable.text[pieceTable.text.Length - 1] == '\r')
            {
                pieceTable.text.Length--;
                pieceTable.chars.RemoveAt(pieceTable.chars.Count - 1);
                lastParagraph = paragraphs[paragraphs.Count - 1];
                paragraphs.RemoveAt(paragraphs.Count - 1);
            }
            pieceTable.paragraphs.Clear();
            pieceTable.paragraphs.AddRange(paragraphs);
            pieceTable.paragraphs.Add(lastParagraph ?? ParagraphFormatting.Default);
            foreach (var anchor in pieceTable.anchors) anchor.Length = Math.Max(0, Math.Min(anchor.Length, pieceTable.Length - anchor.StartPosition));
            return Model;
        }
    }

    internal static class PlainTextFormat
    {
        public static DocumentModel Read(string text)
        {
            var model = new DocumentModel();
            model.History.RunUnrecorded(() => model.MainPieceTable.InsertText(0, text));
            model.History.Clear();
            return model;
        }

        public static string Write(DocumentModel model) => model.MainPieceTable.Text.Replace("\r", "\r\n");
    }

    /// <summary>Splits a story into the pieces a writer meets: paragraphs, and in them the stretches between anchor bounds.</summary>
    internal static class StoryWalker
    {
        public struct Segment
        {
            public int Start, Length;
            public CharacterFormatting Format;
        }

        /// <summary>Positions where an anchor starts or ends inside a paragraph.</summary>
        public static List<int> Cuts(PieceTable pieceTable, int start, int end)
        {
            var cuts = new SortedSet<int> { start, end };
            foreach (var anchor in pieceTable.anchors)
            {
                if (anchor.StartPosition > start && anchor.StartPosition < end) cuts.Add(anchor.StartPosition);
                if (anchor.EndPosition > start && anchor.EndPosition < end) cuts.Add(anchor.EndPosition);
            }
            return cuts.ToList();
        }

        /// <summary>Runs of the paragraph text between two cuts (paragraph mark left out).</summary>
        public static IEnumerable<Segment> Runs(PieceTable pieceTable, int start, int end)
        {
            foreach (var run in pieceTable.GetRuns(start, end - start))
                if (pieceTable.text[run.Start] != '\r') yield return new Segment { Start = run.Start, Length = run.Length, Format = run.Format };
        }
    }
}
