// Stand-in for DevExpress XtraRichEdit's document API (DevExpress.XtraRichEdit.API.Native): paragraphs, hyperlinks,
// bookmarks, comments and sections of a document. Written from the callers in this tree.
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

        private NativeParagraphProperties Properties => new NativeParagraphProperties(document.PieceTable, Range.Start.Position, Range.Length);
        public ParagraphAlignment Alignment { get => Properties.Alignment ?? ParagraphAlignment.Left; set => Properties.Alignment = value; }
        public float LeftIndent { get => Properties.LeftIndent ?? 0; set => Properties.LeftIndent = value; }
        public float FirstLineIndent { get => Properties.FirstLineIndent ?? 0; set => Properties.FirstLineIndent = value; }
        public string Style { get => Properties.Style; set => Properties.Style = value; }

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

        /// <summary>The paragraphs the range touches.</summary>
        public ReadOnlyCollection<Paragraph> Get(DocumentRange range)
        {
            int first = document.PieceTable.GetParagraphIndex(range.Start.Position);
            int last = document.PieceTable.GetParagraphIndex(Math.Max(range.Start.Position, range.End.Position - 1));
            return Enumerable.Range(first, last - first + 1).Select(i => new Paragraph(document, i)).ToList().AsReadOnly();
        }

        public IEnumerator<Paragraph> GetEnumerator() => Enumerable.Range(0, Count).Select(i => new Paragraph(document, i)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A hyperlink over a range of text.</summary>
    public class Hyperlink
    {
        internal Hyperlink(NativeSubDocument document, HyperlinkAnchor anchor)
        {
            Document = document;
            Anchor_ = anchor;
        }

        internal NativeSubDocument Document { get; }
        internal HyperlinkAnchor Anchor_ { get; }

        public DocumentRange Range => new DocumentRange(Document, Anchor_.StartPosition, Anchor_.Length);
        public string NavigateUri { get => Anchor_.NavigateUri; set { Document.PieceTable.DocumentModel.History.BeforeChange(); Anchor_.NavigateUri = value; } }
        public string Anchor { get => Anchor_.Anchor; set => Anchor_.Anchor = value; }
        public string ToolTip { get => Anchor_.ToolTip; set => Anchor_.ToolTip = value; }
        public string Target { get => Anchor_.Target; set => Anchor_.Target = value; }

        public override bool Equals(object obj) => obj is Hyperlink h && ReferenceEquals(h.Anchor_, Anchor_);
        public override int GetHashCode() => Anchor_.GetHashCode();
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

        public int Count => All.Count;
        public Hyperlink this[int index] => All[index];

        /// <summary>The hyperlinks that overlap the range (for an empty range: that hold its position).</summary>
        public ReadOnlyHyperlinkCollection Get(DocumentRange range)
        {
            int s = range.Start.Position, e = range.End.Position;
            return new ReadOnlyHyperlinkCollection(All.Where(h => range.Length == 0
                ? h.Anchor_.StartPosition <= s && s <= h.Anchor_.EndPosition
                : h.Anchor_.StartPosition < e && s < h.Anchor_.EndPosition).ToList());
        }

        public Hyperlink Create(DocumentRange range)
        {
            var anchor = new HyperlinkAnchor { StartPosition = range.Start.Position, Length = range.Length };
            document.PieceTable.AddAnchor(anchor);
            return new Hyperlink(document, anchor);
        }

        public Hyperlink Create(DocumentPosition start, int length) => Create(document.CreateRange(start, length));

        /// <summary>Removes the link; its text stays.</summary>
        public void Remove(Hyperlink hyperlink) => document.PieceTable.RemoveAnchor(hyperlink.Anchor_);

        public IEnumerator<Hyperlink> GetEnumerator() => All.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Bookmark
    {
        internal Bookmark(NativeSubDocument document, BookmarkAnchor anchor)
        {
            Document = document;
            Anchor = anchor;
        }

        internal NativeSubDocument Document { get; }
        internal BookmarkAnchor Anchor { get; }
        public string Name => Anchor.Name;
        public DocumentRange Range => new DocumentRange(Document, Anchor.StartPosition, Anchor.Length);

        public override bool Equals(object obj) => obj is Bookmark b && ReferenceEquals(b.Anchor, Anchor);
        public override int GetHashCode() => Anchor.GetHashCode();
    }

    public class BookmarkCollection : IEnumerable<Bookmark>
    {
        private readonly NativeSubDocument document;

        internal BookmarkCollection(NativeSubDocument document) { this.document = document; }

        private List<Bookmark> All => document.PieceTable.Bookmarks.Select(a => new Bookmark(document, a)).ToList();

        public int Count => All.Count;
        public Bookmark this[int index] => All[index];
        public Bookmark this[string name] => All.FirstOrDefault(b => b.Name == name);

        public Bookmark Create(DocumentRange range, string name)
        {
            var anchor = new BookmarkAnchor { StartPosition = range.Start.Position, Length = range.Length, Name = name };
            document.PieceTable.AddAnchor(anchor);
            return new Bookmark(document, anchor);
        }

        public void Remove(Bookmark bookmark) => document.PieceTable.RemoveAnchor(bookmark.Anchor);

        public IEnumerator<Bookmark> GetEnumerator() => All.GetEnumerator();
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

        public DocumentRange Range => new DocumentRange(Document, Model.StartPosition, Model.Length);
        public string Author { get => Model.Author; set => Model.Author = value; }
        public string Name { get => Model.Name; set => Model.Name = value; }
        public DateTime Date { get => Model.Date; set => Model.Date = value; }

        /// <summary>The comment's own text as a sub-document.</summary>
        public SubDocument BeginUpdate() => new NativeSubDocument(Model.Content.PieceTable, Document.Root);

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

        public Comment Create(DocumentRange range, string author) => Create(range, author, DateTime.Now);

        public Comment Create(DocumentRange range, string author, DateTime date)
        {
            var pieceTable = document.PieceTable;
            var model = pieceTable.CreateComment(new DocumentLogPosition(range.Start.Position), range.Length, author, date, new CommentContentType(pieceTable.DocumentModel));
            return new Comment(document, model);
        }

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
        public float Width { get => document.FromPoints(settings.PageWidth); set { settings.PageWidth = document.ToPoints(value); settings.PaperKind = PaperKind.Custom; } }
        public float Height { get => document.FromPoints(settings.PageHeight); set { settings.PageHeight = document.ToPoints(value); settings.PaperKind = PaperKind.Custom; } }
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

        public float Top { get => document.FromPoints(settings.MarginTop); set => settings.MarginTop = document.ToPoints(value); }
        public float Bottom { get => document.FromPoints(settings.MarginBottom); set => settings.MarginBottom = document.ToPoints(value); }
        public float Left { get => document.FromPoints(settings.MarginLeft); set => settings.MarginLeft = document.ToPoints(value); }
        public float Right { get => document.FromPoints(settings.MarginRight); set => settings.MarginRight = document.ToPoints(value); }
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

        public int Count => document.PieceTable.DocumentModel.Sections.Count;
        public Section this[int index] => new Section(document, document.PieceTable.DocumentModel.Sections[index]);

        public IEnumerator<Section> GetEnumerator() => All.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
