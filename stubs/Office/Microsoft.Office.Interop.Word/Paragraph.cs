// Stand-in for Microsoft.Office.Interop.Word Selection, Paragraph(s), ParagraphFormat, Font and the small
// range collections (Characters, Words, Sentences). A Paragraph follows its own paragraph mark through edits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Selection : Range
    {
        internal Selection(Application app, Story story) : base(story, 0, 0) { }

        public Range Range => new Range(Story, Start, End);
        public WdSelectionType Type => Start == End ? WdSelectionType.wdSelectionIP : WdSelectionType.wdSelectionNormal;
        public bool Active => true;

        /// <summary>
        /// A typed page break (chr 12) is followed by a paragraph mark, as Word's Ctrl+Enter and InsertBreak(wdPageBreak)
        /// give since Word 2013: the text typed after it starts a paragraph of its own.
        /// </summary>
        public void TypeText(string Text)
        {
            Story.Doc.CheckEditable();
            this.Text = Text.Replace("\f", "\f\r");
            Collapse(WdCollapseDirection.wdCollapseEnd);
        }
        public void TypeParagraph() => TypeText("\r");
        public void TypeBackspace()
        {
            if (Start == End && Start > 0) Start = Start - 1;
            Text = "";
        }

        /// <summary>Takes the selected text back to its paragraph style: direct character formatting goes.</summary>
        public void ClearFormatting() { ClearCharacterDirectFormatting(); ClearParagraphDirectFormatting(); }
        /// <summary>
        /// Only bold, italic, underline, all caps, size, font name, colour and highlight are reset;
        /// other character properties such as hidden or small caps stay, where Word clears all
        /// direct character formatting.
        /// </summary>
        public void ClearCharacterDirectFormatting() => Story.SetChars(Start, End, c => { var n = new CharFmt(); c.Bold = n.Bold; c.Italic = n.Italic; c.Underline = n.Underline; c.AllCaps = n.AllCaps; c.Size = n.Size; c.Name = n.Name; c.Color = n.Color; c.HighlightColorIndex = n.HighlightColorIndex; });
        /// <summary>
        /// Only alignment, indents and spacing are reset; the keep options, page break before and
        /// outline level stay as they are, where Word clears those too.
        /// </summary>
        public void ClearParagraphDirectFormatting()
        {
            foreach (var p in Story.ParagraphsIn(Start, End))
            {
                var s = p.Style?.ParaFormat ?? new ParaFmt();
                p.Alignment = s.Alignment; p.LeftIndent = s.LeftIndent; p.RightIndent = s.RightIndent; p.FirstLineIndent = s.FirstLineIndent;
                p.SpaceBefore = s.SpaceBefore; p.SpaceAfter = s.SpaceAfter; p.LineSpacing = s.LineSpacing; p.LineSpacingRule = s.LineSpacingRule;
            }
        }
        /// <summary>Also sets the paragraphs back to the Normal style.</summary>
        public void ClearParagraphAllFormatting()
        {
            foreach (var p in Story.ParagraphsIn(Start, End)) p.Style = Story.Doc.Styles.Normal;
            ClearParagraphDirectFormatting();
        }
    }

    /// <summary>The members of Paragraph that are reached both as a property and through its accessor method.</summary>
    public abstract class _Paragraph
    {
        internal abstract Range Whole { get; }
        public dynamic Style { get => Whole.get_Style(); set => Whole.set_Style((object)value); }
    }

    public class Paragraph : _Paragraph
    {
        internal readonly Story Story;
        internal readonly ParaFmt Mark;

        internal Paragraph(Story story, ParaFmt mark) { Story = story; Mark = mark; }

        internal int MarkIndex
        {
            get
            {
                int i = Story.IndexOfMark(Mark);
                if (i < 0) throw new System.Runtime.InteropServices.COMException("Obiekt został usunięty.");
                return i;
            }
        }

        internal override Range Whole => Range;

        public Range Range
        {
            get { int m = MarkIndex; return new Range(Story, Story.ParagraphStart(m), m + 1); }
        }
        public object get_Style() => Range.get_Style();
        public void set_Style(ref object value) => Range.set_Style(value);
        public string ID => "p" + Mark.Id;
        public Document Parent => Story.Doc;
        public Application Application => Story.Doc.Application;

        /// <summary>
        /// Count is ignored here and in Previous: each always gives the very next or previous
        /// paragraph, where Word moves Count paragraphs.
        /// </summary>
        public Paragraph Next(object Count = null)
        {
            int m = MarkIndex + 1;
            if (m >= Story.Length) return null;
            return new Paragraph(Story, Story.Paras[Story.MarkAtOrAfter(m)]);
        }
        public Paragraph Next(ref object Count) => Next(Count);
        public Paragraph Previous(ref object Count) => Previous(Count);
        public Paragraph Previous(object Count = null)
        {
            int s = Story.ParagraphStart(MarkIndex);
            if (s == 0) return null;
            return new Paragraph(Story, Story.Paras[s - 1]);
        }

        /// <summary>
        /// Assigning a format copies only alignment, indents, spacing and the keep and page-break
        /// options (see CopyTo); widow control, outline level, hyphenation and mirror indents are
        /// not carried over, where Word copies the whole format.
        /// </summary>
        public ParagraphFormat Format { get => new ParagraphFormat(Range); set => value?.CopyTo(new ParagraphFormat(Range)); }
        public WdParagraphAlignment Alignment { get => Mark.Alignment; set { Mark.Alignment = value; Story.Doc?.Changed(); } }
        public float LeftIndent { get => Mark.LeftIndent; set => Mark.LeftIndent = value; }
        public float RightIndent { get => Mark.RightIndent; set => Mark.RightIndent = value; }
        public float FirstLineIndent { get => Mark.FirstLineIndent; set => Mark.FirstLineIndent = value; }
        public float SpaceBefore { get => Mark.SpaceBefore; set => Mark.SpaceBefore = value; }
        public float SpaceAfter { get => Mark.SpaceAfter; set => Mark.SpaceAfter = value; }
        public float LineSpacing { get => Mark.LineSpacing; set => Mark.LineSpacing = value; }
        public WdLineSpacing LineSpacingRule { get => Mark.LineSpacingRule; set => Mark.LineSpacingRule = value; }
        public int KeepTogether { get => Mark.KeepTogether; set => Mark.KeepTogether = value; }
        public int KeepWithNext { get => Mark.KeepWithNext; set => Mark.KeepWithNext = value; }
        public int PageBreakBefore { get => Mark.PageBreakBefore; set => Mark.PageBreakBefore = value; }
        public int WidowControl { get => Mark.WidowControl; set => Mark.WidowControl = value; }
        public WdOutlineLevel OutlineLevel { get => Mark.OutlineLevel; set => Mark.OutlineLevel = value; }
        public int Indent() { Mark.LeftIndent += 36; return 0; }
        public void Select() => Range.Select();

        public override bool Equals(object obj) => obj is Paragraph p && ReferenceEquals(p.Mark, Mark);
        public override int GetHashCode() => Mark.GetHashCode();
    }

    public class Paragraphs : IEnumerable
    {
        readonly Story story;
        readonly List<ParaFmt> marks;
        readonly int start, end;

        internal Paragraphs(Story story, int start, int end)
        {
            this.story = story; this.start = start; this.end = end;
            marks = story.ParagraphsIn(start, end);
        }

        public int Count => marks.Count;
        public Paragraph this[int Index] => new Paragraph(story, marks[Index - 1]);
        public Paragraph First => this[1];
        public Paragraph Last => this[marks.Count];
        public IEnumerator GetEnumerator() => marks.Select(m => new Paragraph(story, m)).ToList().GetEnumerator();

        public WdParagraphAlignment Alignment { get => Format.Alignment; set => Format.Alignment = value; }
        public float LeftIndent { get => Format.LeftIndent; set => Format.LeftIndent = value; }
        public float FirstLineIndent { get => Format.FirstLineIndent; set => Format.FirstLineIndent = value; }
        public float SpaceBefore { get => Format.SpaceBefore; set => Format.SpaceBefore = value; }
        public float SpaceAfter { get => Format.SpaceAfter; set => Format.SpaceAfter = value; }
        public ParagraphFormat Format
        {
            get { int s = story.ParagraphStart(story.IndexOfMark(marks[0])); return new ParagraphFormat(new Range(story, s, story.IndexOfMark(marks[marks.Count - 1]) + 1)); }
            set => value?.CopyTo(Format);
        }

        /// <summary>Adds a paragraph before Range's paragraph, or at the end of the text.</summary>
        public Paragraph Add(object Range = null)
        {
            int at;
            if (Range is Range r) at = r.Story == story ? story.ParagraphStart(r.Start) : story.Length - 1;
            else at = story.Length - 1;
            if (Range is Range) { story.Splice(at, at, "\r"); return new Paragraph(story, story.Paras[at]); }
            story.Splice(at, at, "\r");
            return new Paragraph(story, story.Paras[story.Length - 1]);
        }
        public Paragraph Add(ref object Range) => Add(Range);
    }

    public class ParagraphFormat
    {
        readonly Range range;
        readonly ParaFmt own;
        internal ParagraphFormat(Range range) { this.range = range; }
        internal ParagraphFormat(ParaFmt own) { this.own = own; }

        IEnumerable<ParaFmt> Marks => own != null ? new[] { own } : (IEnumerable<ParaFmt>)range.Story.ParagraphsIn(range.Start, range.End);

        T Get<T>(Func<ParaFmt, T> get, T mixed)
        {
            var all = Marks.Select(get).Distinct().ToList();
            return all.Count == 1 ? all[0] : mixed;
        }
        void Set(Action<ParaFmt> set) { foreach (var m in Marks) set(m); range?.Document.Changed(); }

        public WdParagraphAlignment Alignment { get => Get(m => m.Alignment, (WdParagraphAlignment)9999999); set => Set(m => m.Alignment = value); }
        public float LeftIndent { get => Get(m => m.LeftIndent, 9999999f); set => Set(m => m.LeftIndent = value); }
        public float RightIndent { get => Get(m => m.RightIndent, 9999999f); set => Set(m => m.RightIndent = value); }
        public float FirstLineIndent { get => Get(m => m.FirstLineIndent, 9999999f); set => Set(m => m.FirstLineIndent = value); }
        public float SpaceBefore { get => Get(m => m.SpaceBefore, 9999999f); set => Set(m => m.SpaceBefore = value); }
        public float SpaceAfter { get => Get(m => m.SpaceAfter, 9999999f); set => Set(m => m.SpaceAfter = value); }
        public float LineSpacing { get => Get(m => m.LineSpacing, 9999999f); set => Set(m => m.LineSpacing = value); }
        public WdLineSpacing LineSpacingRule { get => Get(m => m.LineSpacingRule, (WdLineSpacing)9999999); set => Set(m => m.LineSpacingRule = value); }
        public int KeepTogether { get => Get(m => m.KeepTogether, 9999999); set => Set(m => m.KeepTogether = value); }
        public int KeepWithNext { get => Get(m => m.KeepWithNext, 9999999); set => Set(m => m.KeepWithNext = value); }
        public int PageBreakBefore { get => Get(m => m.PageBreakBefore, 9999999); set => Set(m => m.PageBreakBefore = value); }
        public int WidowControl { get => Get(m => m.WidowControl, 9999999); set => Set(m => m.WidowControl = value); }
        public WdOutlineLevel OutlineLevel { get => Get(m => m.OutlineLevel, (WdOutlineLevel)9999999); set => Set(m => m.OutlineLevel = value); }
        public int Hyphenation { get => Get(m => m.Hyphenation, 9999999); set => Set(m => m.Hyphenation = value); }
        public int MirrorIndents { get => Get(m => m.MirrorIndents, 9999999); set => Set(m => m.MirrorIndents = value); }
        /// <summary>
        /// These two live on this wrapper alone and touch no paragraph, so a fresh ParagraphFormat
        /// reads 0 again, where Word stores them in the paragraphs.
        /// </summary>
        public int SpaceBeforeAuto { get; set; }
        public int SpaceAfterAuto { get; set; }
        /// <summary>
        /// A new empty list for each ParagraphFormat that is not tied to the paragraphs, and its
        /// Add keeps only the position, where Word stores tab stops with their alignment and leader
        /// in the paragraph.
        /// </summary>
        public TabStops TabStops { get; } = new TabStops();

        internal void CopyTo(ParagraphFormat to)
        {
            var src = Marks.First();
            to.Set(m =>
            {
                m.Alignment = src.Alignment; m.LeftIndent = src.LeftIndent; m.RightIndent = src.RightIndent; m.FirstLineIndent = src.FirstLineIndent;
                m.SpaceBefore = src.SpaceBefore; m.SpaceAfter = src.SpaceAfter; m.LineSpacing = src.LineSpacing; m.LineSpacingRule = src.LineSpacingRule;
                m.KeepTogether = src.KeepTogether; m.KeepWithNext = src.KeepWithNext; m.PageBreakBefore = src.PageBreakBefore;
            });
        }
    }

    public class TabStops : IEnumerable
    {
        readonly List<float> list = new List<float>();
        public int Count => list.Count;
        public void Add(float Position, object Alignment = null, object Leader = null) { list.Add(Position); list.Sort(); }
        public void ClearAll() => list.Clear();
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>Character formatting of a range (or of a style when it has no range). Mixed values read as 9999999, as in Word.</summary>
    public class Font
    {
        readonly Range range;
        readonly CharFmt own;
        internal Font(Range range) { this.range = range; }
        internal Font(CharFmt own) { this.own = own; }

        T Get<T>(Func<CharFmt, T> get, T mixed) => own != null ? get(own) : range.Story.GetChars(range.Start, range.End, get, mixed);
        void Set(Action<CharFmt> set) { if (own != null) set(own); else range.Story.SetChars(range.Start, range.End, set); }

        public int Bold { get => Get(c => c.Bold, 9999999); set => Set(c => c.Bold = value); }
        public int Italic { get => Get(c => c.Italic, 9999999); set => Set(c => c.Italic = value); }
        public int Underline { get => (int)Get(c => c.Underline, (WdUnderline)9999999); set => Set(c => c.Underline = (WdUnderline)value); }
        public int AllCaps { get => Get(c => c.AllCaps, 9999999); set => Set(c => c.AllCaps = value); }
        public int SmallCaps { get => Get(c => c.SmallCaps, 9999999); set => Set(c => c.SmallCaps = value); }
        public int Hidden { get => Get(c => c.Hidden, 9999999); set => Set(c => c.Hidden = value); }
        public int Superscript { get => Get(c => c.Superscript, 9999999); set => Set(c => c.Superscript = value); }
        public int Subscript { get => Get(c => c.Subscript, 9999999); set => Set(c => c.Subscript = value); }
        public int StrikeThrough { get => Get(c => c.StrikeThrough, 9999999); set => Set(c => c.StrikeThrough = value); }
        public float Size { get => Get(c => c.Size, 9999999f); set => Set(c => c.Size = value); }
        public string Name { get => Get(c => c.Name, ""); set => Set(c => c.Name = value); }
        public WdColor Color { get => Get(c => c.Color, (WdColor)9999999); set => Set(c => c.Color = value); }
        public float Spacing { get => Get(c => c.Spacing, 9999999f); set => Set(c => c.Spacing = value); }
        /// <summary>
        /// A fresh Shading on each read that is not tied to the text, so changes made through it
        /// are lost.
        /// </summary>
        public Shading Shading => new Shading();
        public float Kerning { get => Get(c => c.Kerning, 9999999f); set => Set(c => c.Kerning = value); }
        public int Position { get => Get(c => c.Position, 9999999); set => Set(c => c.Position = value); }
        /// <summary>
        /// Reads only wdAuto or wdBlack, taken from Color, and setting does nothing, where Word
        /// reads and writes the actual colour index.
        /// </summary>
        public WdColorIndex ColorIndex { get => Color == WdColor.wdColorAutomatic ? WdColorIndex.wdAuto : WdColorIndex.wdBlack; set { } }

        internal void CopyTo(Font to)
        {
            var src = own ?? range.Story.Chars[Math.Min(range.Start, range.Story.Chars.Count - 1)];
            to.Set(c => { c.Bold = src.Bold; c.Italic = src.Italic; c.Underline = src.Underline; c.AllCaps = src.AllCaps; c.Size = src.Size; c.Name = src.Name; c.Color = src.Color; });
        }
    }

    /// <summary>A list of ranges read by a 1-based index (Characters, Words, Sentences).</summary>
    public abstract class RangeList : IEnumerable
    {
        readonly List<Range> list;
        internal RangeList(IEnumerable<Range> items) { list = items.ToList(); }
        public int Count => list.Count;
        public Range this[int Index] => list[Index - 1];
        public Range First => list.FirstOrDefault();
        public Range Last => list.LastOrDefault();
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Characters : RangeList { internal Characters(IEnumerable<Range> items) : base(items) { } }
    public class Words : RangeList { internal Words(IEnumerable<Range> items) : base(items) { } }
    public class Sentences : RangeList { internal Sentences(IEnumerable<Range> items) : base(items) { } }

    public class ListParagraphs : IEnumerable
    {
        readonly List<Paragraph> list;
        internal ListParagraphs(IEnumerable<Paragraph> items) { list = items.ToList(); }
        public int Count => list.Count;
        public Paragraph this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }
}
