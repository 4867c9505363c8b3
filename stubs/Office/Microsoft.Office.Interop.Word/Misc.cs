// Stand-in for the smaller Microsoft.Office.Interop.Word objects: story ranges, sections and page setup, Find,
// list formatting, windows and views, add-ins, templates, key bindings, protected view and the copy buffer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    public class StoryRanges : IEnumerable
    {
        readonly Document doc;
        internal StoryRanges(Document doc) { this.doc = doc; }
        /// <summary>
        /// Only the main text, footnotes and endnotes stories are known here, so any other story
        /// type, such as a header story, throws, where Word returns that story once the document
        /// has it.
        /// </summary>
        Story Get(WdStoryType t) => t == WdStoryType.wdFootnotesStory ? doc.Footnotes_ : t == WdStoryType.wdEndnotesStory ? doc.Endnotes_ : t == WdStoryType.wdMainTextStory ? doc.Main : null;
        public Range this[WdStoryType Index]
        {
            get
            {
                var s = Get(Index);
                if (s == null || (s != doc.Main && !s.Anchors.Any())) throw new System.Runtime.InteropServices.COMException("Żądany element nie istnieje w kolekcji.");
                return new Range(s, 0, s.Length);
            }
        }
        public int Count => this.Cast<Range>().Count();
        public IEnumerator GetEnumerator()
        {
            yield return new Range(doc.Main, 0, doc.Main.Length);
            if (doc.Footnotes_.Anchors.Any()) yield return new Range(doc.Footnotes_, 0, doc.Footnotes_.Length);
            if (doc.Endnotes_.Anchors.Any()) yield return new Range(doc.Endnotes_, 0, doc.Endnotes_.Length);
        }
    }

    public class PageSetup
    {
        public WdOrientation Orientation
        {
            get => PageWidth > PageHeight ? WdOrientation.wdOrientLandscape : WdOrientation.wdOrientPortrait;
            set { if (value != Orientation) { var w = PageWidth; PageWidth = PageHeight; PageHeight = w; } }
        }
        public float PageWidth { get; set; } = 595.3f;
        public float PageHeight { get; set; } = 841.9f;
        public float LeftMargin { get; set; } = 70.85f;
        public float RightMargin { get; set; } = 70.85f;
        public float TopMargin { get; set; } = 70.85f;
        public float BottomMargin { get; set; } = 70.85f;
        public float HeaderDistance { get; set; } = 35.4f;
        public float FooterDistance { get; set; } = 35.4f;
        public float Gutter { get; set; }
        /// <summary>
        /// Only A3 and A4 are told apart: any other page size reads as A4, and setting any other
        /// paper size gives A4 dimensions, where Word has a value for each size and reads odd sizes
        /// as wdPaperCustom.
        /// </summary>
        public WdPaperSize PaperSize
        {
            get => Math.Abs(Math.Min(PageWidth, PageHeight) - 841.9f) < 2 ? WdPaperSize.wdPaperA3 : WdPaperSize.wdPaperA4;
            set
            {
                bool land = Orientation == WdOrientation.wdOrientLandscape;
                float w = value == WdPaperSize.wdPaperA3 ? 841.9f : 595.3f, h = value == WdPaperSize.wdPaperA3 ? 1190.55f : 841.9f;
                PageWidth = land ? h : w; PageHeight = land ? w : h;
            }
        }
    }

    public class Section
    {
        readonly Document doc;
        internal Section(Document doc, PageSetup setup) { this.doc = doc; PageSetup = setup; }
        public PageSetup PageSetup { get; set; }
        /// <summary>The section break ('\f') before the section; none before the first.</summary>
        internal Anchor Break;
        /// <summary>From after the section's break to the next section's break, or to the end.</summary>
        public Range Range
        {
            get
            {
                int i = doc.Sections.list.IndexOf(this);
                var next = i >= 0 && i + 1 < doc.Sections.list.Count ? doc.Sections.list[i + 1].Break : null;
                return new Range(doc.Main, Break?.End ?? 0, next != null ? next.End - 1 : doc.Main.Length);
            }
        }
        public int Index => doc.Sections.list.IndexOf(this) + 1;
        public HeadersFooters Headers { get; } = new HeadersFooters();
    }

    internal sealed class SectionBreak : Anchor { }

    /// <summary>A document's sections: one over the whole text, more each time a section is added (with its own page setup).</summary>
    public class Sections : IEnumerable
    {
        readonly Document doc;
        internal readonly List<Section> list = new List<Section>();
        internal Sections(Document doc) { this.doc = doc; }
        List<Section> All { get { if (list.Count == 0) list.Add(new Section(doc, doc.PageSetup)); return list; } }
        public int Count => All.Count;
        public Section this[int Index] => All[Index - 1];
        public Section First => All[0];
        public Section Last => All[All.Count - 1];
        public IEnumerator GetEnumerator() => All.ToList().GetEnumerator();
        public Section Add(object Range = null, object Start = null)
        {
            var r = Range as Range ?? doc.Content;
            int at = r.End;
            r.Story.Splice(at, at, "\f\r");
            var last = All[All.Count - 1].PageSetup;
            // The new section takes only the page size and the four margins from the last section,
            // so header and footer distance and gutter go back to the defaults; Word carries all
            // of the section's page setup over.
            var s = new Section(doc, new PageSetup { PageWidth = last.PageWidth, PageHeight = last.PageHeight, LeftMargin = last.LeftMargin, RightMargin = last.RightMargin, TopMargin = last.TopMargin, BottomMargin = last.BottomMargin });
            s.Break = new SectionBreak { Start = at, End = at + 1 };
            r.Story.Add(s.Break);
            list.Add(s);
            return s;
        }
        public Section Add(ref object Range, ref object Start) => Add(Range, Start);
    }

    public class HeaderFooter
    {
        public Range Range { get; } = new Range(new Story(null, WdStoryType.wdPrimaryHeaderStory), 0, 1);
        public bool Exists { get; set; } = true;
    }

    public class HeadersFooters : IEnumerable
    {
        readonly Dictionary<WdHeaderFooterIndex, HeaderFooter> map = new Dictionary<WdHeaderFooterIndex, HeaderFooter>();
        public HeaderFooter this[WdHeaderFooterIndex Index] => map.TryGetValue(Index, out var h) ? h : map[Index] = new HeaderFooter();
        /// <summary>
        /// Count is fixed at 3, as in Word, but enumerating yields only the headers or footers
        /// already read through the indexer, where Word always gives all three.
        /// </summary>
        public int Count => 3;
        public IEnumerator GetEnumerator() => map.Values.ToList().GetEnumerator();
    }

    /// <summary>Find over a range: plain text (or Word's wildcard patterns when MatchWildcards is set), with replace.</summary>
    public class Find
    {
        readonly Range range;
        internal Find(Range range) { this.range = range; }
        public string Text { get; set; } = "";
        public Replacement Replacement { get; } = new Replacement();
        /// <summary>
        /// Forward, Wrap and Format are stored, but Execute ignores them: it always searches
        /// forward from the range start and stops at the range end, where Word can search backward
        /// and wrap.
        /// </summary>
        public bool Forward { get; set; } = true;
        public WdFindWrap Wrap { get; set; } = WdFindWrap.wdFindStop;
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool MatchWildcards { get; set; }
        public bool Format { get; set; }
        public bool Found { get; private set; }
        public void ClearFormatting() { }

        public bool Execute(object FindText = null, object MatchCase = null, object MatchWholeWord = null, object MatchWildcards = null,
            object MatchSoundsLike = null, object MatchAllWordForms = null, object Forward = null, object Wrap = null, object Format = null,
            object ReplaceWith = null, object Replace = null, object MatchKashida = null, object MatchDiacritics = null,
            object MatchAlefHamza = null, object MatchControl = null)
        {
            string what = FindText as string ?? Text;
            bool mc = MatchCase is bool b1 ? b1 : this.MatchCase;
            bool ww = MatchWholeWord is bool b2 ? b2 : MatchWholeWord_;
            bool wc = MatchWildcards is bool b3 ? b3 : this.MatchWildcards;
            string with = ReplaceWith as string ?? (Replace != null ? Replacement.Text : null);
            var how = Replace is WdReplace r ? r : Replace is int ri ? (WdReplace)ri : WdReplace.wdReplaceNone;
            if (string.IsNullOrEmpty(what)) return Found = false;
            // Only ^p, ^t and ^l count as special codes in the find text, and only ^p and ^& in
            // the replacement, where Word knows many more; a wildcard replacement such as \1 goes
            // in literally, where Word puts in the matched group.
            string pattern = wc ? Wildcards(what) : Regex.Escape(what.Replace("^p", "\r").Replace("^t", "\t").Replace("^l", "\v"));
            if (ww) pattern = @"\b" + pattern + @"\b";
            var rx = new Regex(pattern, mc ? RegexOptions.None : RegexOptions.IgnoreCase);
            var story = range.Story;
            int s = range.Start, e = range.End;
            if (s == e && !(range is Selection)) e = story.Length;
            if (s == e) e = story.Length;
            Found = false;
            int pos = s;
            while (true)
            {
                var m = rx.Match(story.Substring(0, e), pos);
                if (!m.Success || m.Length == 0 && m.Index >= e) break;
                Found = true;
                if (how == WdReplace.wdReplaceNone || with == null)
                {
                    range.SetRange(m.Index, m.Index + m.Length);
                    return true;
                }
                string rep = with.Replace("^p", "\r").Replace("^&", m.Value);
                story.Splice(m.Index, m.Index + m.Length, rep);
                e += rep.Length - m.Length;
                pos = m.Index + rep.Length;
                if (how == WdReplace.wdReplaceOne) { range.SetRange(m.Index, pos); return true; }
            }
            return Found;
        }
        bool MatchWholeWord_ => MatchWholeWord;

        public bool Execute(ref object FindText, ref object MatchCase, ref object MatchWholeWord, ref object MatchWildcards,
            ref object MatchSoundsLike, ref object MatchAllWordForms, ref object Forward, ref object Wrap, ref object Format,
            ref object ReplaceWith, ref object Replace, ref object MatchKashida, ref object MatchDiacritics, ref object MatchAlefHamza, ref object MatchControl)
            => Execute(FindText, MatchCase, MatchWholeWord, MatchWildcards, MatchSoundsLike, MatchAllWordForms, Forward, Wrap, Format, ReplaceWith, Replace,
                MatchKashida, MatchDiacritics, MatchAlefHamza, MatchControl);

        static string Wildcards(string w)
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < w.Length; i++)
            {
                char c = w[i];
                if (c == '?') sb.Append('.');
                else if (c == '*') sb.Append(".*?");
                else if (c == '@') sb.Append('+');
                else if (c == '[' || c == ']' || c == '(' || c == ')' || c == '-' && sb.Length > 0 && w.LastIndexOf('[', i) > w.LastIndexOf(']', i)) sb.Append(c);
                else if (c == '{') { int j = w.IndexOf('}', i); sb.Append(w.Substring(i, j - i + 1).Replace(";", ",")); i = j; }
                else if (c == '<') sb.Append(@"\b");
                else if (c == '>') sb.Append(@"\b");
                else if (c == '\\' && i + 1 < w.Length) { sb.Append(Regex.Escape(w[++i].ToString())); }
                else sb.Append(Regex.Escape(c.ToString()));
            }
            return sb.ToString();
        }
    }

    public class Replacement
    {
        public string Text { get; set; } = "";
        public void ClearFormatting() { }
    }

    /// <summary>List numbering of a range: the number Word shows before a list paragraph.</summary>
    public class ListFormat
    {
        readonly Range range;
        internal ListFormat(Range range) { this.range = range; }
        public string ListString => range.Story.ParagraphFormatAt(range.Start).ListString ?? "";
        /// <summary>
        /// Any non-empty list string reads as simple numbering, where Word tells bullets, outline
        /// numbering and other list types apart.
        /// </summary>
        public WdListType ListType => string.IsNullOrEmpty(ListString) ? WdListType.wdListNoNumbering : WdListType.wdListSimpleNumbering;
        public void RemoveNumbers(object NumberType = null)
        {
            foreach (var p in range.Story.ParagraphsIn(range.Start, range.End)) p.ListString = "";
        }
    }

    /// <summary>
    /// Indexing gives a Paragraph, where Word's Lists holds List objects.
    /// </summary>
    public class Lists : ListParagraphs { internal Lists(ListParagraphs p) : base(p.Cast<Paragraph>()) { } }

    public class Window
    {
        readonly Document doc;
        internal Window(Document doc) { this.doc = doc; }
        public Document Document => doc;
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        public View View { get; } = new View();
        public Selection Selection => doc.Application.ActiveDocument == doc ? doc.Application.Selection : null;
        public int Height { get; set; } = 800;
        public int Width { get; set; } = 1000;
        public WdWindowState WindowState { get; set; }
        public Panes Panes { get; } = new Panes();
        public void Activate() => doc.Activate();
        public void Close(object SaveChanges = null, object RouteDocument = null) => doc.Close(SaveChanges);
        public void ToggleRibbon() { }
        public void SetFocus() { }
    }

    public class Windows : IEnumerable
    {
        readonly List<Window> list = new List<Window>();
        internal void Add(Window w) => list.Add(w);
        public int Count => list.Count;
        public Window this[object Index] => Index is int i ? list[i - 1] : list.First(w => w.Document.Name == Convert.ToString(Index));
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class View
    {
        public WdViewType Type { get; set; } = WdViewType.wdPrintView;
        public bool ReadingLayout { get; set; }
        public Zoom Zoom { get; } = new Zoom();
    }

    public class Zoom { public int Percentage { get; set; } = 100; }
    public class Pane { public View View { get; } = new View(); }
    public class Panes : IEnumerable
    {
        readonly List<Pane> list = new List<Pane> { new Pane() };
        public int Count => list.Count;
        public Pane this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class AddIn
    {
        internal AddIns Owner;
        public string Name => System.IO.Path.GetFileName(FullName);
        public string FullName { get; internal set; }
        public string Path => System.IO.Path.GetDirectoryName(FullName);
        public bool Installed { get; set; }
        public void Delete() => Owner.list.Remove(this);
    }

    public class AddIns : IEnumerable
    {
        internal readonly List<AddIn> list = new List<AddIn>();
        public int Count => list.Count;
        public AddIn this[object Index] => Index is int i ? list[i - 1] : list.First(a => a.Name == Convert.ToString(Index) || a.FullName == Convert.ToString(Index));
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
        public AddIn Add(string FileName, object Install = null)
        {
            var a = new AddIn { Owner = this, FullName = System.IO.Path.GetFullPath(FileName), Installed = !(Install is bool b) || b };
            list.Add(a);
            return a;
        }
        public AddIn Add(string FileName, ref object Install) => Add(FileName, Install);
        public void Unload(bool RemoveFromList) { foreach (var a in list) a.Installed = false; if (RemoveFromList) list.Clear(); }
    }

    public class Templates : IEnumerable
    {
        /// <summary>
        /// Always empty, where Word lists at least the Normal template.
        /// </summary>
        readonly List<Template> list = new List<Template>();
        public int Count => list.Count;
        public IEnumerator GetEnumerator() => list.GetEnumerator();
    }

    public class Options
    {
        public bool ReplaceSelection { get; set; } = true;
    }

    public class KeyBinding
    {
        internal KeyBindings Owner;
        public int KeyCode { get; internal set; }
        public string Command { get; internal set; }
        public WdKeyCategory KeyCategory { get; internal set; }
        public void Clear() => Owner.list.Remove(this);
    }

    public class KeyBindings : IEnumerable
    {
        internal readonly List<KeyBinding> list = new List<KeyBinding>();
        public int Count => list.Count;
        public KeyBinding this[int Index] => list[Index - 1];
        public IEnumerator GetEnumerator() => list.ToList().GetEnumerator();
        /// <summary>
        /// KeyCode2 and CommandParameter are ignored, where Word uses them for a two-key shortcut
        /// and the command's argument.
        /// </summary>
        public KeyBinding Add(WdKeyCategory KeyCategory, string Command, int KeyCode, object KeyCode2 = null, object CommandParameter = null)
        {
            list.RemoveAll(k => k.KeyCode == KeyCode);
            var k = new KeyBinding { Owner = this, KeyCategory = KeyCategory, Command = Command, KeyCode = KeyCode };
            list.Add(k);
            return k;
        }
        public void ClearAll() => list.Clear();
    }

    public class Dialog
    {
        /// <summary>
        /// No dialog appears: Show and Display always return 0, the value Word gives for Cancel,
        /// and Execute does nothing.
        /// </summary>
        public int Show(object TimeOut = null) => 0;
        public int Display(object TimeOut = null) => 0;
        public void Execute() { }
    }

    public class Dialogs
    {
        public Dialog this[WdWordDialog Index] => new Dialog();
    }

    public class ProtectedViewWindow
    {
        public Document Document { get; internal set; }
        public string Caption { get; set; }
        public Document Edit(object PasswordTemplate = null, object WritePasswordDocument = null, object WritePasswordTemplate = null) => Document;
        public void Close() { }
    }

    public class ProtectedViewWindows : IEnumerable
    {
        /// <summary>
        /// Always empty, whatever is open, where Word lists each open protected view window.
        /// </summary>
        public int Count => 0;
        public IEnumerator GetEnumerator() { yield break; }
    }

    public class Revisions : IEnumerable
    {
        /// <summary>
        /// Count is always 0 and enumerating yields nothing, whatever tracked changes the document
        /// has (or comments, through the Comments subclass), where Word counts them.
        /// </summary>
        public int Count => 0;
        public IEnumerator GetEnumerator() { yield break; }
    }

    public class Comments : Revisions { }
    /// <summary>A link over a stretch of text (read from an inserted HTML or RTF file).</summary>
    public class Hyperlink : Anchor
    {
        public string Address { get; set; }
        public string SubAddress { get; set; }
        public Range Range => GetRange();
        public string TextToDisplay { get => Range.Text; set => Range.Text = value; }
        /// <summary>Removes the link; its text stays, as in Word.</summary>
        public void Delete() => Story.Remove(this);
    }

    public class Hyperlinks : Items<Hyperlink> { internal Hyperlinks(Story s, int a, int b) : base(s.AnchorsIn<Hyperlink>(a, b)) { } }

    /// <summary>A copied piece of a story: its text, character and paragraph formatting, and the anchors inside it.</summary>
    internal sealed class Fragment
    {
        internal string Text;
        List<CharFmt> chars;
        List<ParaFmt> paras;
        List<(Anchor a, int s, int e)> anchors;

        internal static Fragment Of(Range r)
        {
            var st = r.Story;
            int s = r.Start, e = Math.Max(r.Start, r.End);
            return new Fragment
            {
                Text = st.Substring(s, e),
                chars = st.Chars.GetRange(s, e - s),
                paras = st.Paras.GetRange(s, e - s),
                anchors = st.Anchors.Where(a => a.Start >= s && a.End <= e && !(a is NoteAnchor)).Select(a => (a, a.Start - s, a.End - s)).ToList(),
            };
        }

        internal static Fragment Of(Document d) => Of(new Range(d.Main, 0, d.Main.Length));

        /// <summary>Puts the fragment in place of the range, styles brought over by name.</summary>
        internal void InsertInto(Range r)
        {
            var st = r.Story;
            int at = r.Start;
            st.Splice(r.Start, r.End, Text);
            var styles = st.Doc?.Styles;
            for (int i = 0; i < Text.Length; i++)
            {
                var c = chars[i];
                if (c.CharStyle != null && styles != null && c.CharStyle.Owner != styles) { c = c.Clone(); c.CharStyle = styles.Find(c.CharStyle); }
                st.Chars[at + i] = c;
                if (paras[i] != null)
                {
                    var p = paras[i].Clone();
                    if (p.Style != null && styles != null) p.Style = styles.Find(p.Style);
                    st.Paras[at + i] = p;
                }
            }
            foreach (var (a, s, e) in anchors)
            {
                var copy = CopyAnchor(a);
                if (copy == null) continue;
                copy.Start = at + s; copy.End = at + e;
                st.Add(copy);
            }
            r.SetRange(at, at + Text.Length);
        }

        static Anchor CopyAnchor(Anchor a)
        {
            switch (a)
            {
                case ContentControl c:
                    var n = new ContentControl { Type = c.Type, Tag = c.Tag, Title = c.Title, LockContents = c.LockContents, LockContentControl = c.LockContentControl, DateDisplayFormat = c.DateDisplayFormat };
                    n.placeholder = c.placeholder;
                    foreach (ContentControlListEntry x in c.DropdownListEntries) n.DropdownListEntries.Add(x.Text, x.Value);
                    return n;
                case Bookmark b: return new Bookmark { Name = b.Name };
                case Field f: return new Field { Type = f.Type, code = f.code };
                case Table t: return new Table { rows = t.rows, columns = t.columns };
                case InlineShape i: return new InlineShape { Data = i.Data, Type = i.Type, Width = i.Width, Height = i.Height };
                case OMath m: return new OMath();
                case Hyperlink h: return new Hyperlink { Address = h.Address, SubAddress = h.SubAddress };
                default: return null;
            }
        }
    }
}
