// Stand-in for the Microsoft.Office.Interop.Word objects anchored in the text: content controls, bookmarks,
// fields, footnotes and endnotes, tables, inline pictures and equations, with their collections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>A collection read by a 1-based index, as Word's are.</summary>
    public abstract class Items<T> : IEnumerable
    {
        internal readonly List<T> list;
        internal Items(IEnumerable<T> items) { list = items.ToList(); }
        public int Count => list.Count;
        /// <summary>
        /// An index outside 1..Count throws ArgumentOutOfRangeException from the list, whereas Word
        /// raises a COM error.
        /// </summary>
        public T this[int Index] => list[Index - 1];
        public T First => list.FirstOrDefault();
        public T Last => list.LastOrDefault();
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class ContentControl : Anchor
    {
        string tag, title;
        internal string placeholder;
        /// <summary>
        /// IDs count up from 1001 on one static counter shared by all documents, unlike Word's IDs,
        /// which are not sequential.
        /// </summary>
        internal ContentControl() { ID = (++lastId).ToString(); }
        static int lastId = 1000;

        public string ID { get; }
        public WdContentControlType Type { get; set; } = WdContentControlType.wdContentControlRichText;
        public string Tag { get => tag; set => tag = value; }
        public string Title { get => title; set => title = value; }
        public bool LockContents { get; set; }
        public bool LockContentControl { get; set; }
        public bool Temporary { get; set; }
        public string DateDisplayFormat { get; set; } = "yyyy-MM-dd";
        public WdColor Color { get; set; } = WdColor.wdColorAutomatic;
        public WdContentControlAppearance Appearance { get; set; }
        public ContentControlListEntries DropdownListEntries { get; } = new ContentControlListEntries();
        public Range Range => GetRange();
        public BuildingBlock PlaceholderText => new BuildingBlock(placeholder ?? "Kliknij tutaj, aby wprowadzić tekst.");
        public bool ShowingPlaceholderText => Start == End || Story.Substring(Start, End) == placeholder;
        public bool Checked { get; set; }

        public void SetPlaceholderText(BuildingBlock BuildingBlock = null, Range Range = null, string Text = null)
        {
            bool showing = ShowingPlaceholderText;
            placeholder = Text ?? BuildingBlock?.Value ?? Range?.Text;
            if (showing && placeholder != null && !LockContents) GetRange().Text = placeholder;
        }

        public void Delete(bool DeleteContents = false)
        {
            if (LockContentControl) throw new InvalidOperationException("Ta kontrolka zawartości jest zablokowana i nie można jej usunąć.");
            if (DeleteContents) GetRange().Text = "";
            Story.Remove(this);
        }

    }

    public class BuildingBlock
    {
        internal BuildingBlock(string value) { Value = value; }
        public string Value { get; set; }
        public string Name => Value;
    }

    public class ContentControls : Items<ContentControl>
    {
        readonly Document doc;
        readonly Story story;
        internal ContentControls(Document doc, Story story, int s, int e) : base(story.AnchorsIn<ContentControl>(s, e)) { this.doc = doc; this.story = story; }
        public ContentControl this[object Index] => Index is int i ? list[i - 1] : list.First(c => c.ID == Convert.ToString(Index));

        public ContentControl Add(WdContentControlType Type = WdContentControlType.wdContentControlRichText, object Range = null)
        {
            var r = Range as Range ?? doc.Application.Selection.Range;
            var cc = new ContentControl { Type = Type, Start = r.Start, End = r.End };
            r.Story.Add(cc);
            doc.Changed();
            return cc;
        }
        public ContentControl Add(WdContentControlType Type, ref object Range) => Add(Type, Range);
    }

    public class ContentControlListEntry
    {
        internal ContentControlListEntries Owner;
        public string Text { get; set; }
        public string Value { get; set; }
        public int Index => Owner.list.IndexOf(this) + 1;
        public void Delete() => Owner.list.Remove(this);
        /// <summary>
        /// This does nothing in this stub, whereas in Word it makes the entry the one the drop-down
        /// list shows.
        /// </summary>
        public void Select() { }
    }

    public class ContentControlListEntries : IEnumerable
    {
        internal readonly List<ContentControlListEntry> list = new List<ContentControlListEntry>();
        public int Count => list.Count;
        public ContentControlListEntry this[int Index] => list[Index - 1];
        public ContentControlListEntry Add(string Text, string Value = "", int Index = 0)
        {
            var e = new ContentControlListEntry { Owner = this, Text = Text, Value = string.IsNullOrEmpty(Value) ? Text : Value };
            if (Index > 0 && Index <= list.Count) list.Insert(Index - 1, e); else list.Add(e);
            return e;
        }
        public void Clear() => list.Clear();
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
    }

    public class Bookmark : Anchor
    {
        public string Name { get; internal set; }
        public Range Range => GetRange();
        public new int Start { get => base.Start; internal set => base.Start = value; }
        public new int End { get => base.End; internal set => base.End = value; }
        public bool Empty => Start == End;
        public void Delete() => Story.Remove(this);
        public void Select() => Range.Select();
    }

    public class Bookmarks : Items<Bookmark>
    {
        readonly Document doc;
        internal Bookmarks(Document doc, Story story, int s, int e) : base(story.AnchorsIn<Bookmark>(s, e).OrderBy(b => b.Name)) { this.doc = doc; }
        public Bookmark this[object Index] => Index is int i ? list[i - 1]
            : list.FirstOrDefault(b => string.Equals(b.Name, Convert.ToString(Index), StringComparison.OrdinalIgnoreCase))
              ?? throw new System.Runtime.InteropServices.COMException("Żądany element nie istnieje w kolekcji.");
        public bool Exists(string Name) => list.Any(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Any name is accepted here, whereas Word rejects names that do not start with a letter,
        /// that contain spaces or that are longer than 40 characters.
        /// </summary>
        public Bookmark Add(string Name, object Range = null)
        {
            var r = Range as Range ?? doc.Application.Selection.Range;
            foreach (var old in r.Story.Anchors.OfType<Bookmark>().Where(b => string.Equals(b.Name, Name, StringComparison.OrdinalIgnoreCase)).ToList())
                r.Story.Remove(old);
            var b = new Bookmark { Name = Name, Start = r.Start, End = r.End };
            r.Story.Add(b);
            return b;
        }
        public Bookmark Add(string Name, ref object Range) => Add(Name, Range);
    }

    /// <summary>A field keeps its code and shows its result in the text.</summary>
    public class Field : Anchor
    {
        internal string code;
        public WdFieldType Type { get; internal set; }
        public Range Result => GetRange();
        /// <summary>
        /// The code sits in a detached story, so setting Code.Text does not change the field here,
        /// whereas in Word it rewrites the field code.
        /// </summary>
        public Range Code => new Range(new Story(null, WdStoryType.wdMainTextStory) { }, 0, 0) { Text = code };
        public bool Locked { get; set; }
        public int Index => Story.Anchors.OfType<Field>().OrderBy(f => f.Start).ToList().IndexOf(this) + 1;
        public void Delete() { GetRange().Text = ""; Story.Remove(this); }
        public void Unlink() => Story.Remove(this);
        public void Select() => GetRange().Select();

        /// <summary>
        /// Only REF, NOTEREF, FOOTNOTEREF, PAGE and NUMPAGES get a result. PAGE is always 1 and
        /// NUMPAGES is the number of form feeds plus one, whereas Word takes both from the laid-out
        /// pages. A missing bookmark leaves the old text in place, whereas Word shows an error
        /// message.
        /// </summary>
        public bool Update()
        {
            if (Locked) return false;
            var parts = (code ?? "").Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string result = null;
            if (Type == WdFieldType.wdFieldNoteRef || Type == WdFieldType.wdFieldRef || Type == WdFieldType.wdFieldFootnoteRef)
            {
                var name = parts.Length > 1 ? parts[1] : null;
                var bm = Story.Anchors.OfType<Bookmark>().FirstOrDefault(b => b.Name == name);
                var note = bm == null ? null : Story.Anchors.OfType<NoteAnchor>().FirstOrDefault(n => n.Start >= bm.Start && n.Start < Math.Max(bm.End, bm.Start + 1));
                if (note != null) result = note.Note.Index.ToString();
                else if (bm != null) result = bm.Range.Text;
            }
            else if (Type == WdFieldType.wdFieldPage) result = "1";
            else if (Type == WdFieldType.wdFieldNumPages) result = (1 + Story.Substring(0, Story.Length).Count(c => c == '\f')).ToString();
            if (result == null) return true;
            int s = Start;
            Story.Splice(Start, End, result);
            Start = s; End = s + result.Length;
            return true;
        }
    }

    public class Fields : Items<Field>
    {
        readonly Story story;
        internal Fields(Story story, int s, int e) : base(story.AnchorsIn<Field>(s, e)) { this.story = story; }

        public Field Add(Range Range, object Type = null, object Text = null, object PreserveFormatting = null)
        {
            var t = Type is WdFieldType w ? w : WdFieldType.wdFieldEmpty;
            var f = new Field { Type = t, code = FieldCode(t) + (Text == null ? "" : " " + Text), Start = Range.Start, End = Range.Start };
            Range.Story.Splice(Range.Start, Range.End, "");
            Range.Story.Add(f);
            f.Update();
            Range.SetRange(f.Start, f.End);
            return f;
        }
        public Field Add(Range Range, ref object Type, ref object Text, ref object PreserveFormatting) => Add(Range, Type, Text, PreserveFormatting);

        /// <summary>
        /// Both methods always return 0, whereas Word's Fields.Update returns the index of the
        /// first field that failed.
        /// </summary>
        public int Update() { foreach (var f in list) f.Update(); return 0; }
        public int Unlink() { foreach (var f in list) f.Unlink(); return 0; }

        internal static string FieldCode(WdFieldType t)
        {
            switch (t)
            {
                case WdFieldType.wdFieldNoteRef: return "NOTEREF";
                case WdFieldType.wdFieldRef: return "REF";
                case WdFieldType.wdFieldPage: return "PAGE";
                case WdFieldType.wdFieldNumPages: return "NUMPAGES";
                case WdFieldType.wdFieldFootnoteRef: return "FOOTNOTEREF";
                default: return "";
            }
        }
        internal static WdFieldType FieldType(string code)
        {
            var w = (code ?? "").Trim().Split(' ')[0].ToUpperInvariant();
            switch (w)
            {
                case "NOTEREF": return WdFieldType.wdFieldNoteRef;
                case "REF": return WdFieldType.wdFieldRef;
                case "PAGE": return WdFieldType.wdFieldPage;
                case "NUMPAGES": return WdFieldType.wdFieldNumPages;
                case "HYPERLINK": return WdFieldType.wdFieldHyperlink;
                default: return WdFieldType.wdFieldEmpty;
            }
        }
    }

    /// <summary>The reference mark of a note in the text.</summary>
    internal sealed class NoteAnchor : Anchor
    {
        internal Note Note;
    }

    /// <summary>The text of one note in the document's footnotes or endnotes story (its paragraph mark left out).</summary>
    internal sealed class NoteBody : Anchor
    {
        internal Note Note;
    }

    public abstract class Note
    {
        internal NoteAnchor Mark;
        internal NoteBody Body;
        internal bool IsEndnote;
        public Range Reference => Mark.GetRange();
        public Range Range => Body.GetRange();
        public int Index => Mark.Story.Anchors.OfType<NoteAnchor>().Where(n => n.Note.IsEndnote == IsEndnote).OrderBy(n => n.Start).ToList().IndexOf(Mark) + 1;
        public void Delete()
        {
            var body = Body.Story;
            body.Splice(Body.Start, Math.Min(Body.End + 1, body.Length - 1), "");
            body.Remove(Body);
            Mark.GetRange().Text = "";
            Mark.Story.Remove(Mark);
        }
    }

    public class Footnote : Note { }
    public class Endnote : Note { }

    public abstract class Notes<T> : Items<T> where T : Note, new()
    {
        readonly Document doc;
        readonly bool endnotes;
        internal Notes(Document doc, Story story, int s, int e, bool endnotes)
            : base(story.AnchorsIn<NoteAnchor>(s, e).Where(n => n.Note.IsEndnote == endnotes).Select(n => (T)n.Note))
        { this.doc = doc; this.endnotes = endnotes; }

        public WdNoteNumberStyle NumberStyle { get; set; } = WdNoteNumberStyle.wdNoteNumberStyleArabic;

        public T Add(Range Range, object Reference = null, object Text = null)
        {
            var mark = Reference as string ?? "\u0002";
            int at = Range.End;
            Range.Story.Splice(at, at, mark);
            Range.Story.SetChars(at, at + mark.Length, c => c.Superscript = 1);
            return Attach<T>(doc, Range.Story, at, at + mark.Length, endnotes, Text as string);
        }
        public T Add(Range Range, ref object Reference, ref object Text) => Add(Range, Reference, Text);

        /// <summary>
        /// Puts a note's mark over s..e of the story and its text, in order, into the notes story: as in Word, the note's
        /// paragraph there starts with the note's own mark and a space, and the note's Range is the text after them.
        /// </summary>
        internal static TN Attach<TN>(Document doc, Story story, int s, int e, bool endnote, string text) where TN : Note, new()
        {
            var notes = endnote ? doc.Endnotes_ : doc.Footnotes_;
            var note = new TN { IsEndnote = endnote };
            note.Mark = new NoteAnchor { Note = note, Start = s, End = e };
            story.Add(note.Mark);
            var next = story.Anchors.OfType<NoteAnchor>().Where(n => n.Note.IsEndnote == endnote && n != note.Mark && n.Start >= s).OrderBy(n => n.Start).FirstOrDefault();
            int at = next != null ? next.Note.Body.Start - 2 : notes.Length - 1;
            notes.Splice(at, at, "\u0002 \r");
            notes.SetChars(at, at + 1, c => c.Superscript = 1);
            foreach (var b in notes.Anchors) if (b.Start == at) { b.Start += 3; b.End = Math.Max(b.End, b.Start); }
            note.Body = new NoteBody { Note = note, Start = at + 2, End = at + 2 };
            notes.Add(note.Body);
            if (!string.IsNullOrEmpty(text)) note.Range.Text = text;
            return note;
        }
    }

    public class Footnotes : Notes<Footnote> { internal Footnotes(Document d, Story s, int a, int b, bool e) : base(d, s, a, b, e) { } }
    public class Endnotes : Notes<Endnote> { internal Endnotes(Document d, Story s, int a, int b, bool e) : base(d, s, a, b, e) { } }

    /// <summary>A table: cells, each ending with a cell mark ('\a'), row after row.</summary>
    public class Table : Anchor
    {
        internal int rows, columns;
        public Range Range => GetRange();
        public Rows Rows => new Rows(this);
        public Columns Columns { get; } = new Columns();
        public Borders Borders { get; } = new Borders();
        public dynamic Style { get; set; }
        public float PreferredWidth { get; set; }
        public WdPreferredWidthType PreferredWidthType { get; set; } = WdPreferredWidthType.wdPreferredWidthAuto;
        public Tables Tables => new Tables(Story, Start, End);
        /// <summary>
        /// Only the stored width type changes; no column is resized as it would be in Word.
        /// </summary>
        public void AutoFitBehavior(WdAutoFitBehavior Behavior) => Columns.PreferredWidthType = Behavior == WdAutoFitBehavior.wdAutoFitFixed ? WdPreferredWidthType.wdPreferredWidthPoints : WdPreferredWidthType.wdPreferredWidthAuto;
        public void Delete() { GetRange().Text = ""; Story.Remove(this); }
        public void Select() => Range.Select();

        internal List<Range> CellRanges()
        {
            var list = new List<Range>();
            int s = Start;
            for (int i = Start; i < End; i++)
                if (Story.Text[i] == '\a') { list.Add(new Range(Story, s, i)); s = i + 1; }
            return list;
        }

        public Cell Cell(int Row, int Column)
        {
            var cells = CellRanges();
            int i = (Row - 1) * columns + (Column - 1);
            if (Row < 1 || Column < 1 || Column > columns || i >= cells.Count) throw new System.Runtime.InteropServices.COMException("Żądany element nie istnieje w kolekcji.");
            return new Cell(this, Row, Column, cells[i]);
        }
    }

    public class Cell
    {
        readonly Range range;
        internal Cell(Table t, int row, int column, Range range) { RowIndex = row; ColumnIndex = column; this.range = range; }
        public int RowIndex { get; }
        public int ColumnIndex { get; }
        public Range Range => range.Duplicate;
        public float Width { get; set; }
        public WdCellVerticalAlignment VerticalAlignment { get; set; }
        /// <summary>
        /// Each Table.Cell call builds a new Cell with new Shading and Borders, so settings made
        /// through one Cell are lost on the next call, whereas Word keeps them on the cell. Rows
        /// and Row values behave the same way.
        /// </summary>
        public Shading Shading { get; } = new Shading();
        public Borders Borders { get; } = new Borders();
    }

    public class Cells : Items<Cell> { internal Cells(IEnumerable<Cell> c) : base(c) { } }

    public class Row
    {
        readonly Table t; readonly int index;
        internal Row(Table t, int index) { this.t = t; this.index = index; }
        public int Index => index;
        public Cells Cells => new Cells(Enumerable.Range(1, t.columns).Select(c => t.Cell(index, c)));
        public Range Range
        {
            get { var c = Cells; return new Range(t.Story, c[1].Range.Start, c[c.Count].Range.End + 1); }
        }
        public float Height { get; set; }
        public int HeadingFormat { get; set; }
        public bool AllowBreakAcrossPages { get; set; } = true;
    }

    public class Rows : Items<Row>
    {
        internal Rows(Table t) : base(Enumerable.Range(1, t.rows).Select(i => new Row(t, i))) { }
        public int HeadingFormat { get; set; }
        public int AllowBreakAcrossPages { get; set; }
    }

    public class Columns : IEnumerable
    {
        public WdPreferredWidthType PreferredWidthType { get; set; } = WdPreferredWidthType.wdPreferredWidthAuto;
        public float PreferredWidth { get; set; }
        public float Width { get; set; }
        /// <summary>
        /// Enumeration yields no columns and nothing is counted, whereas Word gives one Column per
        /// column of the table.
        /// </summary>
        public IEnumerator GetEnumerator() { yield break; }
    }

    public class Tables : Items<Table>
    {
        readonly Story story;
        internal Tables(Story story, int s, int e) : base(story.Anchors.OfType<Table>().Where(t => t.End > s && t.Start < Math.Max(e, s + 1)).OrderBy(t => t.Start)) { this.story = story; }

        public Table Add(Range Range, int NumRows, int NumColumns, object DefaultTableBehavior = null, object AutoFitBehavior = null)
        {
            // Each cell ends with a lone '\a' and rows have no end-of-row mark, whereas in Word a
            // cell's text ends with "\r\a" and each row ends with a mark of its own.
            // DefaultTableBehavior and AutoFitBehavior are ignored.
            var text = string.Concat(Enumerable.Repeat("\a", NumRows * NumColumns));
            int at = Range.Start;
            Range.Story.Splice(Range.Start, Range.End, text + "\r");
            var t = new Table { rows = NumRows, columns = NumColumns, Start = at, End = at + text.Length };
            Range.Story.Add(t);
            return t;
        }
        public Table Add(Range Range, int NumRows, int NumColumns, ref object DefaultTableBehavior, ref object AutoFitBehavior) => Add(Range, NumRows, NumColumns, DefaultTableBehavior, AutoFitBehavior);
    }

    public class Border
    {
        public WdLineStyle LineStyle { get; set; } = WdLineStyle.wdLineStyleSingle;
        public WdLineWidth LineWidth { get; set; } = WdLineWidth.wdLineWidth050pt;
        public WdColor Color { get; set; } = WdColor.wdColorAutomatic;
        public bool Visible { get => LineStyle != WdLineStyle.wdLineStyleNone; set => LineStyle = value ? WdLineStyle.wdLineStyleSingle : WdLineStyle.wdLineStyleNone; }
    }

    public class Borders : IEnumerable
    {
        readonly Dictionary<WdBorderType, Border> map = new Dictionary<WdBorderType, Border>();
        public Border this[WdBorderType Index] => map.TryGetValue(Index, out var b) ? b : map[Index] = new Border();
        public int Count => map.Count;
        public IEnumerator GetEnumerator() => map.Values.ToList().GetEnumerator();
    }

    public class Shading
    {
        public WdColor BackgroundPatternColor { get; set; } = WdColor.wdColorAutomatic;
    }

    /// <summary>A picture or chart standing in the text as one character.</summary>
    public class InlineShape : Anchor
    {
        internal byte[] Data;
        internal string ContentType = "image/png";
        public WdInlineShapeType Type { get; internal set; } = WdInlineShapeType.wdInlineShapePicture;
        public Range Range => GetRange();
        public float Width { get; set; } = 100;
        public float Height { get; set; } = 100;
        public float ScaleWidth { get; set; } = 100;
        public float ScaleHeight { get; set; } = 100;
        public string Title { get; set; }
        public Chart Chart => Type == WdInlineShapeType.wdInlineShapeChart ? new Chart(this) : null;
        public void Delete() { GetRange().Text = ""; Story.Remove(this); }
        public void Select() => Range.Select();
    }

    public class Chart
    {
        readonly InlineShape shape;
        internal Chart(InlineShape shape) { this.shape = shape; }
        public bool Export(string FileName, object FilterName = null, object Interactive = null)
        {
            // The stored bytes are written as they are, whatever FilterName asks for, whereas Word
            // renders the chart in the format the filter names.
            System.IO.File.WriteAllBytes(FileName, shape.Data ?? new byte[0]);
            return true;
        }
    }

    public class InlineShapes : Items<InlineShape>
    {
        /// <summary>The selection whose InlineShapes these are (Selection.InlineShapes), else null.</summary>
        readonly Selection selection;
        internal InlineShapes(Story story, int s, int e, Selection selection = null) : base(story.AnchorsIn<InlineShape>(s, e)) { this.selection = selection; }

        /// <summary>The picture replaces the range given; without one, Selection.InlineShapes puts it at the selection, which then stands after it.</summary>
        public InlineShape AddPicture(string FileName, object LinkToFile = null, object SaveWithDocument = null, object Range = null)
        {
            var r = Range as Range ?? selection ?? throw new ArgumentException("Brak zakresu.");
            // LinkToFile and SaveWithDocument are ignored, so the picture's bytes are always kept
            // in the shape.
            var data = System.IO.File.ReadAllBytes(FileName);
            int start = r.Start;
            r.Story.Splice(start, r.End, "/");
            var shape = new InlineShape { Data = data, Start = start, End = start + 1 };
            try { using (var img = System.Drawing.Image.FromStream(new System.IO.MemoryStream(data))) { shape.Width = img.Width * 0.75f; shape.Height = img.Height * 0.75f; } } catch { }
            r.Story.Add(shape);
            if (r == selection) selection.SetRange(shape.End, shape.End);
            return shape;
        }
        public InlineShape AddPicture(string FileName, ref object LinkToFile, ref object SaveWithDocument, ref object Range) => AddPicture(FileName, LinkToFile, SaveWithDocument, Range);
    }

    /// <summary>An equation; its text is the linear form Word keeps in the run.</summary>
    public class OMath : Anchor
    {
        public Range Range => GetRange();
        public WdOMathType Type { get; set; }
    }

    public class OMaths : Items<OMath>
    {
        internal OMaths(Story story, int s, int e) : base(story.AnchorsIn<OMath>(s, e)) { }
        public Range Add(Range Range)
        {
            var m = new OMath { Start = Range.Start, End = Range.End };
            Range.Story.Add(m);
            return m.Range;
        }
    }

    public class ShapeRange : IEnumerable
    {
        public int Count => 0;
        public IEnumerator GetEnumerator() { yield break; }
    }

    public class Shapes : ShapeRange { }

    /// <summary>A floating shape; the model keeps none, so ShapeRange is always empty.</summary>
    public class Shape { public Range Anchor => null; }
}
