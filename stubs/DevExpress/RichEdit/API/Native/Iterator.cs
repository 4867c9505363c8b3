// Stand-in for DevExpress XtraRichEdit's document iterator and visitor (DevExpress.XtraRichEdit.API.Native): walks a
// range as text runs, paragraph ends and hyperlink starts and ends. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native.Implementation;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// This stub reports only text runs, paragraph ends and hyperlink bounds. DevExpress's visitor
    /// also receives other elements, such as paragraph starts and inline pictures.
    /// </summary>
    public interface IDocumentVisitor
    {
        void Visit(DocumentText text);
        void Visit(DocumentParagraphEnd paragraphEnd);
        void Visit(DocumentHyperlinkStart hyperlinkStart);
        void Visit(DocumentHyperlinkEnd hyperlinkEnd);
    }

    /// <summary>A visitor that does nothing; subclasses take the elements they need.</summary>
    public class DocumentVisitorBase : IDocumentVisitor
    {
        public virtual void Visit(DocumentText text) { }
        public virtual void Visit(DocumentParagraphEnd paragraphEnd) { }
        public virtual void Visit(DocumentHyperlinkStart hyperlinkStart) { }
        public virtual void Visit(DocumentHyperlinkEnd hyperlinkEnd) { }
    }

    public abstract class DocumentElementBase
    {
        protected DocumentElementBase(int position, int length)
        {
            Position = position;
            Length = length;
        }

        public int Position { get; }
        public int Length { get; }
        public abstract void Accept(IDocumentVisitor visitor);
    }

    /// <summary>A run of text with one formatting, inside one paragraph and one hyperlink.</summary>
    public class DocumentText : DocumentElementBase
    {
        internal DocumentText(int position, string text, ReadOnlyTextProperties properties) : base(position, text.Length)
        {
            Text = text;
            TextProperties = properties;
        }

        public string Text { get; }
        public ReadOnlyTextProperties TextProperties { get; }
        public override void Accept(IDocumentVisitor visitor) => visitor.Visit(this);
    }

    public class DocumentParagraphEnd : DocumentElementBase
    {
        internal DocumentParagraphEnd(int position) : base(position, 1) { }
        public override void Accept(IDocumentVisitor visitor) => visitor.Visit(this);
    }

    public class DocumentHyperlinkStart : DocumentElementBase
    {
        internal DocumentHyperlinkStart(int position, Hyperlink hyperlink) : base(position, 0) { Hyperlink = hyperlink; }
        public Hyperlink Hyperlink { get; }
        public string NavigateUri => Hyperlink.NavigateUri;
        public override void Accept(IDocumentVisitor visitor) => visitor.Visit(this);
    }

    public class DocumentHyperlinkEnd : DocumentElementBase
    {
        internal DocumentHyperlinkEnd(int position, Hyperlink hyperlink) : base(position, 0) { Hyperlink = hyperlink; }
        public Hyperlink Hyperlink { get; }
        public override void Accept(IDocumentVisitor visitor) => visitor.Visit(this);
    }

    /// <summary>Walks the elements of a range in document order.</summary>
    public class DocumentIterator : IDisposable
    {
        private readonly List<DocumentElementBase> elements;
        private int index = -1;

        public DocumentIterator(DocumentRange range, bool flat)
        {
            elements = Collect(range.Document, range.Start.Position, range.Length).ToList();
        }

        public DocumentElementBase Current => index >= 0 && index < elements.Count ? elements[index] : null;

        public bool MoveNext() => ++index < elements.Count;

        public void Dispose() { }

        private static IEnumerable<DocumentElementBase> Collect(NativeSubDocument document, int start, int length)
        {
            var pieceTable = document.PieceTable;
            var links = pieceTable.Hyperlinks.Select(a => new Hyperlink(document, a)).ToList();
            int end = start + length;
            var bounds = new SortedSet<int> { start, end };
            foreach (var link in links)
            {
                if (link.Link.StartPosition > start && link.Link.StartPosition < end) bounds.Add(link.Link.StartPosition);
                if (link.Link.EndPosition > start && link.Link.EndPosition < end) bounds.Add(link.Link.EndPosition);
            }
            var cuts = bounds.ToList();
            for (int c = 0; c < cuts.Count; c++)
            {
                int position = cuts[c];
                foreach (var link in links.Where(l => l.Link.EndPosition == position && position > start && l.Link.Length > 0))
                    yield return new DocumentHyperlinkEnd(position, link);
                if (c == cuts.Count - 1) break;
                foreach (var link in links.Where(l => l.Link.StartPosition == position && l.Link.Length > 0 && position < end))
                    yield return new DocumentHyperlinkStart(position, link);
                foreach (var run in pieceTable.GetRuns(position, cuts[c + 1] - position))
                {
                    if (pieceTable.text[run.Start] == '\r') yield return new DocumentParagraphEnd(run.Start);
                    else yield return new DocumentText(run.Start, pieceTable.GetText(run.Start, run.Length), new ReadOnlyTextProperties(run.Format));
                }
            }
        }
    }
}
