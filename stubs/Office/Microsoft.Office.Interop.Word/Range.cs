// Stand-in for Microsoft.Office.Interop.Word.Range: a live stretch (Start..End) of one story of a document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        Story story;
        int start, end;

        /// <summary>The story of the range; a range on a story follows its edits.</summary>
        internal Story Story
        {
            get => story;
            set
            {
                if (story == value) return;
                story = value;
                // A range that comes back to a story (the Selection, when its window is activated again) follows its edits once.
                if (value != null && !value.Ranges.Exists(w => w.TryGetTarget(out var r) && r == this))
                    value.Ranges.Add(new WeakReference<Range>(this));
            }
        }

        internal Range(Story story, int start, int end)
        {
            Story = story;
            SetRange(start, end);
        }

        /// <summary>Follows an edit of its story: the characters from s to e were replaced by n others.</summary>
        internal void Follow(int s, int e, int n)
        {
            int delta = n - (e - s);
            start = start < s ? start : start >= e ? start + delta : s;
            end = end <= s ? end : end >= e ? end + delta : s + n;
            if (end < start) end = start;
        }

        public virtual int Start { get => start; set { start = Story.Clamp(value); if (end < start) end = start; } }
        public virtual int End { get => end; set { end = Story.Clamp(value); if (start > end) start = end; } }

        public void SetRange(int Start, int End)
        {
            start = Story.Clamp(Math.Min(Start, End));
            end = Story.Clamp(Math.Max(Start, End));
        }

        public Document Document => Story.Doc;
        public Application Application => Story.Doc.Application;
        public WdStoryType StoryType => Story.Type;
        public Range Duplicate => new Range(Story, start, end);

        public string Text
        {
            get => Story.Substring(start, end);
            set
            {
                int s = start, e = end;
                // Word takes a CR LF pair for one paragraph mark.
                value = value?.Replace("\r\n", "\r");
                Story.Splice(s, e, value);
                start = s; end = Story.Clamp(s + (value ?? "").Length);
            }
        }

        public Range FormattedText
        {
            get => Duplicate;
            set
            {
                var frag = Fragment.Of(value);
                frag.InsertInto(this);
            }
        }

        public void InsertAfter(string Text)
        {
            int s = start, e = end;
            Story.Splice(e, e, Text, null, Story.Anchors.Where(a => a.Start <= s && a.End == e).ToList());
            start = s; end = e + (Text ?? "").Length;
        }

        public void InsertBefore(string Text)
        {
            int s = start, e = end, n = (Text ?? "").Length;
            Story.Splice(s, s, Text);
            start = s; end = e + n;
        }

        public void InsertParagraphAfter() => InsertAfter("\r");
        public void InsertParagraphBefore() => InsertBefore("\r");
        public void InsertParagraph() => Text = "\r";

        public void InsertBreak(ref object Type) => InsertBreak(Type);
        public void InsertBreak(object Type = null)
        {
            var t = Type is WdBreakType b ? b : WdBreakType.wdPageBreak;
            Text = t == WdBreakType.wdLineBreak ? "\v" : t == WdBreakType.wdPageBreak ? "\f" : "\f\r";
            Collapse(WdCollapseDirection.wdCollapseEnd);
        }

        /// <summary>
        /// Unit and Count are ignored: the range, or one character after an empty range, is deleted
        /// and the count of characters returned, where Word deletes the given number of units.
        /// </summary>
        public int Delete(object Unit = null, object Count = null)
        {
            int n = end - start;
            if (n == 0 && end < Story.Length - 1) { end = start + 1; n = 1; }
            Text = "";
            return n;
        }

        public void Collapse(object Direction = null)
        {
            if (Direction is WdCollapseDirection d && d == WdCollapseDirection.wdCollapseEnd) start = end;
            else end = start;
        }
        public void Collapse(ref object Direction) => Collapse(Direction);

        /// <summary>
        /// Unit is ignored, so the range always moves by characters, and Count is returned even
        /// when the move stops at the story's edge, where Word returns the units actually moved.
        /// </summary>
        public int Move(object Unit = null, object Count = null)
        {
            int c = Count is int i ? i : 1;
            int p = Story.Clamp((c < 0 ? start : end) + c);
            SetRange(p, p);
            return c;
        }

        /// <summary>
        /// Only paragraph, story and character are handled; any other unit, such as a sentence or
        /// line, expands as a word does, and nothing is returned, where Word returns the characters
        /// added.
        /// </summary>
        public void Expand(object Unit = null)
        {
            var u = Unit is WdUnits w ? w : WdUnits.wdWord;
            if (u == WdUnits.wdParagraph) { int s = Story.ParagraphStart(start); int e = Story.MarkAtOrAfter(Math.Max(start, end - 1)) + 1; SetRange(s, e); }
            else if (u == WdUnits.wdStory) SetRange(0, Story.Length);
            else if (u == WdUnits.wdCharacter) { if (end == start) End = end + 1; }
            else
            {
                int s = start, e = end;
                while (s > 0 && char.IsLetterOrDigit(Story.Text[s - 1])) s--;
                while (e < Story.Length && char.IsLetterOrDigit(Story.Text[e])) e++;
                while (e < Story.Length && Story.Text[e] == ' ') e++;
                SetRange(s, e);
            }
        }

        public bool InRange(Range Range) => Range != null && Range.Story == Story && start >= Range.Start && end <= Range.End;

        public void Select()
        {
            var sel = Application.Selection;
            sel.Story = Story;
            sel.SetRange(start, end);
        }

        // character formatting
        public Font Font { get => new Font(this); set => value?.CopyTo(new Font(this)); }
        public int Bold { get => Font.Bold; set => Font.Bold = value; }
        public int Italic { get => Font.Italic; set => Font.Italic = value; }
        public WdUnderline Underline { get => (WdUnderline)Font.Underline; set => Font.Underline = (int)value; }
        public WdColorIndex HighlightColorIndex
        {
            get => Story.GetChars(start, end, c => c.HighlightColorIndex, WdColorIndex.wdNoHighlight);
            set => Story.SetChars(start, end, c => c.HighlightColorIndex = value);
        }
        /// <summary>
        /// Reading Case gives 0 always, and only 1 (upper) and 0 (lower) are applied; Word reports
        /// the range's case and also sets title and toggle case.
        /// </summary>
        public int Case { get => 0; set { if (value == 1) Text = Text.ToUpper(); else if (value == 0) Text = Text.ToLower(); } }

        // paragraph formatting and styles
        public ParagraphFormat ParagraphFormat { get => new ParagraphFormat(this); set => value?.CopyTo(new ParagraphFormat(this)); }

        public object get_Style()
        {
            var p = Story.ParagraphFormatAt(start).Style;
            var c = Story.GetChars(start, end, f => f.CharStyle, null);
            return c ?? (object)p;
        }
        public void set_Style(ref object value) => set_Style((object)value);
        internal void set_Style(object value)
        {
            var st = Document.Styles.Find(value);
            if (st == null) return;
            if (st.Type == WdStyleType.wdStyleTypeCharacter)
                Story.SetChars(start, end, c => c.CharStyle = st);
            else
            {
                foreach (var p in Story.ParagraphsIn(start, end)) p.Style = st;
                Story.SetChars(Story.ParagraphStart(start), Story.MarkAtOrAfter(Math.Max(start, end - 1)) + 1, c => c.CharStyle = null);
                Document.Changed();
            }
        }

        // parts of the range
        public Characters Characters => new Characters(Enumerable.Range(start, Math.Max(0, end - start)).Select(i => new Range(Story, i, i + 1)));
        public Words Words => new Words(SplitWords());
        public Sentences Sentences => new Sentences(Regex.Matches(Text, @"[^.!?\r]+[.!?\r]*\s*").Cast<Match>().Select(m => new Range(Story, start + m.Index, start + m.Index + m.Length)));
        public Paragraphs Paragraphs => new Paragraphs(Story, start, end);
        public ListParagraphs ListParagraphs => new ListParagraphs(new Paragraphs(Story, start, end).Cast<Paragraph>().Where(p => p.Range.ListFormat.ListType != WdListType.wdListNoNumbering));
        public ListFormat ListFormat => new ListFormat(this);
        public ContentControls ContentControls => new ContentControls(Document, Story, start, end);
        public Bookmarks Bookmarks => new Bookmarks(Document, Story, start, end);
        public Fields Fields => new Fields(Story, start, end);
        public Footnotes Footnotes => new Footnotes(Document, Story, start, end, false);
        public Endnotes Endnotes => new Endnotes(Document, Story, start, end, true);
        public Tables Tables => new Tables(Story, start, end);
        public InlineShapes InlineShapes => new InlineShapes(Story, start, end, this as Selection);
        public ShapeRange ShapeRange => new ShapeRange();
        public OMaths OMaths => new OMaths(Story, start, end);
        public Hyperlinks Hyperlinks => new Hyperlinks(Story, start, end);
        /// <summary>
        /// All sections of the document are returned, not only those in the range as in Word.
        /// </summary>
        public Sections Sections => Document.Sections;
        /// <summary>
        /// Setting is ignored here, while Word applies the new page setup.
        /// </summary>
        public PageSetup PageSetup { get => Document.PageSetup; set { } }
        public Find Find => new Find(this);
        public Information Information => new Information(this);
        public Cells Cells => Tables.Count > 0 ? Tables[1].Range.Cells : new Cells(new List<Cell>());
        public Revisions Revisions => new Revisions();

        List<Range> SplitWords()
        {
            var list = new List<Range>();
            foreach (Match m in Regex.Matches(Text, @"\w+\s*|[^\w\s]\s*|\s+"))
                list.Add(new Range(Story, start + m.Index, start + m.Index + m.Length));
            return list;
        }

        // clipboard and Open XML
        public void Copy() => Application.Clipboard = Fragment.Of(this);
        public void Cut() { Copy(); Text = ""; }
        public void Paste()
        {
            Application.Clipboard?.InsertInto(this);
        }
        public void PasteSpecial(object IconIndex = null, object Link = null, object Placement = null, object DisplayAsIcon = null, object DataType = null, object IconFileName = null, object IconLabel = null)
        {
            var clip = Application.Clipboard;
            if (clip == null) return;
            if (DataType is WdPasteDataType t && (t == WdPasteDataType.wdPasteText || t == WdPasteDataType.wdFormatPlainText)) Text = clip.Text;
            else clip.InsertInto(this);
        }
        public void PasteSpecial(ref object IconIndex, ref object Link, ref object Placement, ref object DisplayAsIcon, ref object DataType, ref object IconFileName, ref object IconLabel)
            => PasteSpecial(IconIndex, Link, Placement, DisplayAsIcon, DataType, IconFileName, IconLabel);

        public string WordOpenXML => Docx.ToFlatOpc(Docx.Save(Document, this));
        public string XML => WordOpenXML;
        /// <summary>Puts the file's content (a .docx, HTML or RTF file) in place of the range, which then holds it; a
        /// selection ends after it, as the cursor does in Word.</summary>
        public void InsertFile(string FileName, object Range = null, object ConfirmConversions = null, object Link = null, object Attachment = null)
        {
            // Range, ConfirmConversions, Link and Attachment are ignored, so the whole file goes
            // in, where Word's Range argument can pick out a bookmark.
            Fragment.Of(Application.Documents.Load(FileName)).InsertInto(this);
            if (this is Selection) Collapse(WdCollapseDirection.wdCollapseEnd);
        }

        public void ExportFragment(string FileName, WdSaveFormat Format) => Docx.SaveFile(Document, FileName, this);

        public float Calculate()
        {
            try { return Convert.ToSingle(new System.Data.DataTable().Compute(Text.Trim().Replace(',', '.'), null), System.Globalization.CultureInfo.InvariantCulture); }
            catch { return 0; }
        }

        public override bool Equals(object obj) => obj is Range r && r.Story == Story && r.start == start && r.end == end && (r is Selection) == (this is Selection);
        public override int GetHashCode() => start ^ (end << 16);
    }

    /// <summary>Range.Information[...]: a few facts about where the range lies.</summary>
    public sealed class Information
    {
        readonly Range r;
        internal Information(Range r) { this.r = r; }
        public dynamic this[WdInformation Type]
        {
            get
            {
                var s = r.Story;
                switch (Type)
                {
                    case WdInformation.wdActiveEndPageNumber:
                    case WdInformation.wdActiveEndAdjustedPageNumber:
                        // Pages are counted by manual page breaks alone, not by laid-out pages as
                        // in Word.
                        return 1 + s.Substring(0, r.End).Count(c => c == '\f');
                    case WdInformation.wdNumberOfPagesInDocument:
                        return 1 + s.Substring(0, s.Length).Count(c => c == '\f');
                    case WdInformation.wdWithInTable:
                        return r.Story.Anchors.OfType<Table>().Any(t => r.Start >= t.Start && r.Start < t.End);
                    case WdInformation.wdFirstCharacterLineNumber:
                        return 1 + s.Substring(s.ParagraphStart(r.Start), r.Start).Count(c => c == '\v');
                    case WdInformation.wdActiveEndSectionNumber:
                        // The section number is always 1 here, whatever section the range lies in.
                        return 1;
                    default:
                        return -1;
                }
            }
        }
    }
}
