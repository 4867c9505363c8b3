// Stand-in for DevExpress XtraRichEdit's document API (DevExpress.XtraRichEdit.API.Native): paragraphs, hyperlinks,
// comments and sections of a document. Written from the callers in this tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>One paragraph, its closing mark included in its range.</summary>
    public class Paragraph
    {
        private readonly NativeSubDocument document;

        internal Paragraph(NativeSubDocument document, int index)
        {
            this.document = document;
            Index = index;
        }

        public int Index { get; }

        public DocumentRange Range
        {
            get
            {
                document.PieceTable.GetParagraphBounds(Index, out int start, out int length);
                return new DocumentRange(document, start, length);
            }
        }

        public override bool Equals(object obj) => obj is Paragraph p && p.Index == Index && p.document.PieceTable == document.PieceTable;
        public override int GetHashCode() => Index;
    }

    public class ParagraphCollection : IEnumerable<Paragraph>
    {
        private readonly NativeSubDocument document;

        internal ParagraphCollection(NativeSubDocument document) { this.document = document; }

        public int Count => document.PieceTable.ParagraphCount;
        public Paragraph this[int index] => index >= 0 && index < Count ? new Paragraph(document, index) : throw new ArgumentOutOfRangeException(nameof(index));

        /// <summary>The paragraph that holds the position.</summary>
        public Paragraph Get(DocumentPosition position) => new Paragraph(document, document.PieceTable.GetParagraphIndex(position.Position));

        public IEnumerator<Paragraph> GetEnumerator() => Enumerable.Range(0, Count).Select(i => new Paragraph(document, i)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A hyperlink over a range of text.</summary>
    public class Hyperlink
    {
        internal Hyperlink(NativeSubDocument document, HyperlinkAnchor anchor)
        {
            Document = document;
            Link = anchor;
        }

        internal NativeSubDocument Document { get; }
        internal HyperlinkAnchor Link { get; }

        public DocumentRange Range => new DocumentRange(Document, Link.StartPosition, Link.Length);
        public string NavigateUri => Link.NavigateUri;

        public override bool Equals(object obj) => obj is Hyperlink h && ReferenceEquals(h.Link, Link);
        public override int GetHashCode() => Link.GetHashCode();
    }

    public class ReadOnlyHyperlinkCollection : ReadOnlyCollection<Hyperlink>
    {
        internal ReadOnlyHyperlinkCollection(IList<Hyperlink> list) : base(list) { }
    }

    public class HyperlinkCollection : IEnumerable<Hyperlink>
    {
        private readonly NativeSubDocument document;

        internal HyperlinkCollection(NativeSubDocument document) { this.document = document; }

        private List<Hyperlink> All => document.PieceTable.Hyperlinks.Select(a => new Hyperlink(document, a)).ToList();

        /// <summary>The hyperlinks that overlap the range (for an empty range: that hold its position).</summary>
        public ReadOnlyHyperlinkCollection Get(DocumentRange range)
        {
            int s = range.Start.Position, e = range.End.Position;
            return new ReadOnlyHyperlinkCollection(All.Where(h => range.Length == 0
                ? h.Link.StartPosition <= s && s <= h.Link.EndPosition
                : h.Link.StartPosition < e && s < h.Link.EndPosition).ToList());
        }

        /// <summary>Removes the link; its text stays.</summary>
        public void Remove(Hyperlink hyperlink) => document.PieceTable.RemoveAnchor(hyperlink.Link);

        public IEnumerator<Hyperlink> GetEnumerator() => All.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A comment on a range; its own text is edited through BeginUpdate/EndUpdate.</summary>
    public class Comment
    {
        internal Comment(NativeSubDocument document, Model.Comment model)
        {
            Document = document;
            Model = model;
        }

        internal NativeSubDocument Document { get; }
        internal Model.Comment Model { get; }

        /// <summary>The comment's own text as a sub-document.</summary>
        public SubDocument BeginUpdate() => new NativeSubDocument(Model.Content.PieceTable, Document.Root);

        /// <summary>
        /// This does nothing in this stub, because the sub-document from BeginUpdate writes
        /// straight into the comment's text. In DevExpress, BeginUpdate and EndUpdate must be
        /// paired, and EndUpdate completes the edit of the comment.
        /// </summary>
        public void EndUpdate(SubDocument document) { }

        public override bool Equals(object obj) => obj is Comment c && ReferenceEquals(c.Model, Model);
        public override int GetHashCode() => Model.GetHashCode();
    }

    public class CommentCollection : IEnumerable<Comment>
    {
        private readonly NativeSubDocument document;

        internal CommentCollection(NativeSubDocument document) { this.document = document; }

        private List<Comment> All => document.PieceTable.Comments.Select(c => new Comment(document, c)).ToList();

        public int Count => All.Count;
        public Comment this[int index] => All[index];

        public void Remove(Comment comment) => document.PieceTable.RemoveAnchor(comment.Model);

        public IEnumerator<Comment> GetEnumerator() => All.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>Page size and orientation of a section, in the document's units.</summary>
    public class SectionPage
    {
        private readonly SectionSettings settings;
        private readonly NativeDocument document;

        internal SectionPage(NativeDocument document, SectionSettings settings)
        {
            this.document = document;
            this.settings = settings;
        }

        public PaperKind PaperKind
        {
            get => settings.PaperKind;
            set
            {
                settings.PaperKind = value;
                var size = PaperSizes.GetSize(value);
                if (!size.IsEmpty) { settings.PageWidth = size.Width; settings.PageHeight = size.Height; }
            }
        }

        public bool Landscape { get => settings.Landscape; set => settings.Landscape = value; }
    }

    /// <summary>Page margins of a section, in the document's units.</summary>
    public class SectionMargins
    {
        private readonly SectionSettings settings;
        private readonly NativeDocument document;

        internal SectionMargins(NativeDocument document, SectionSettings settings)
        {
            this.document = document;
            this.settings = settings;
        }

        /// <summary>
        /// This stub exposes only Top and Bottom, kept in points and converted through the
        /// document's units. The DevExpress class also has Left and Right margins, which cannot be
        /// read or set here.
        /// </summary>
        public float Top { get => document.FromPoints(settings.MarginTop); set => settings.MarginTop = document.ToPoints(value); }
        public float Bottom { get => document.FromPoints(settings.MarginBottom); set => settings.MarginBottom = document.ToPoints(value); }
    }

    public class Section
    {
        internal Section(NativeDocument document, SectionSettings settings)
        {
            Page = new SectionPage(document, settings);
            Margins = new SectionMargins(document, settings);
        }

        public SectionPage Page { get; }
        public SectionMargins Margins { get; }
    }

    public class SectionCollection : IEnumerable<Section>
    {
        private readonly NativeDocument document;

        internal SectionCollection(NativeDocument document) { this.document = document; }

        private IEnumerable<Section> All => document.PieceTable.DocumentModel.Sections.Select(s => new Section(document, s));

        public Section this[int index] => new Section(document, document.PieceTable.DocumentModel.Sections[index]);

        public IEnumerator<Section> GetEnumerator() => All.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
