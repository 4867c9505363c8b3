// Stand-in for Microsoft.Office.Interop.Word: the text store under every Range. A story is one stream of
// characters (the main text, or the text of one footnote or endnote) with the character formatting of each
// character, the paragraph formatting of each paragraph mark, and the objects anchored in it (content controls,
// bookmarks, fields, tables, note references, pictures), whose positions follow every edit.
using System;
using System.Collections.Generic;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    internal sealed class CharFmt
    {
        public int Bold, Italic, AllCaps, SmallCaps, Hidden, Superscript, Subscript, StrikeThrough;
        public WdUnderline Underline;
        public float Size = 12, Spacing, Kerning;
        public int Position;
        public string Name = "Times New Roman";
        public WdColor Color = WdColor.wdColorAutomatic;
        public WdColorIndex HighlightColorIndex = WdColorIndex.wdNoHighlight;
        public Style CharStyle;
        public CharFmt Clone() => (CharFmt)MemberwiseClone();
    }

    internal sealed class ParaFmt
    {
        public Style Style;
        public WdParagraphAlignment Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
        public float LeftIndent, RightIndent, FirstLineIndent, SpaceBefore, SpaceAfter, LineSpacing = 12;
        public WdLineSpacing LineSpacingRule = WdLineSpacing.wdLineSpaceSingle;
        public int KeepTogether, KeepWithNext, PageBreakBefore, WidowControl = -1, Hyphenation = -1, MirrorIndents;
        public WdOutlineLevel OutlineLevel = WdOutlineLevel.wdOutlineLevelBodyText;
        public string ListString = "";
        public int Id = ++lastId;
        static int lastId;
        public ParaFmt Clone() { var c = (ParaFmt)MemberwiseClone(); c.Id = ++lastId; return c; }
    }

    /// <summary>Something placed over a stretch of a story; Start and End move with the edits.</summary>
    public abstract class Anchor
    {
        internal Anchor() { }
        internal Story Story;
        internal int Start, End;
        internal bool Removed;
        internal Range GetRange() => new Range(Story, Start, End);
    }

    internal sealed class Story
    {
        internal readonly Document Doc;
        internal readonly WdStoryType Type;
        internal readonly StringBuilder Text = new StringBuilder();
        internal readonly List<CharFmt> Chars = new List<CharFmt>();
        internal readonly List<ParaFmt> Paras = new List<ParaFmt>();
        internal readonly List<Anchor> Anchors = new List<Anchor>();
        /// <summary>The ranges on this story, which follow its edits as Word's ranges do.</summary>
        internal readonly List<WeakReference<Range>> Ranges = new List<WeakReference<Range>>();
        internal int Version;

        internal Story(Document doc, WdStoryType type, ParaFmt first = null)
        {
            Doc = doc;
            Type = type;
            Text.Append('\r');
            Chars.Add(new CharFmt());
            Paras.Add(first ?? new ParaFmt { Style = doc?.Styles.Normal });
        }

        internal int Length => Text.Length;

        internal static bool IsMark(char c) => c == '\r' || c == '\a';

        internal int Clamp(int p) => Math.Max(0, Math.Min(p, Text.Length));

        /// <summary>Replaces the characters from s to e with text; anchors and paragraphs follow. Text put in
        /// at the very end of an anchor joins it only when the anchor is empty or is one of <paramref name="grow"/>.</summary>
        internal void Splice(int s, int e, string text, CharFmt fmt = null, ICollection<Anchor> grow = null)
        {
            s = Clamp(s); e = Math.Max(s, Clamp(e));
            text = text ?? "";
            // the text never loses its last paragraph mark
            if (e == Text.Length && s < e && IsMark(Text[e - 1]) && !(text.EndsWith("\r") || text.EndsWith("\a")))
                e--;
            var baseChar = fmt ?? (s < Chars.Count ? Chars[s] : s > 0 ? Chars[s - 1] : new CharFmt());
            var basePara = ParagraphFormatAt(s);
            Text.Remove(s, e - s);
            Chars.RemoveRange(s, e - s);
            Paras.RemoveRange(s, e - s);
            Text.Insert(s, text);
            for (int i = 0; i < text.Length; i++)
            {
                Chars.Insert(s + i, baseChar);
                Paras.Insert(s + i, IsMark(text[i]) ? basePara.Clone() : null);
            }
            int delta = text.Length - (e - s);
            foreach (var a in Anchors)
            {
                a.Start = a.Start <= s ? a.Start : a.Start >= e ? a.Start + delta : s;
                if (a.End == s && (s < e || a.Start < a.End && (grow == null || !grow.Contains(a)))) continue;
                a.End = a.End < s ? a.End : a.End >= e ? a.End + delta : s + text.Length;
                if (a.End < a.Start) a.End = a.Start;
            }
            // a range before the edit stays, one after it moves, one in the edited stretch shrinks to it; text put in at
            // a range's start moves the range and text put in at its end stays outside it
            Ranges.RemoveAll(w => !w.TryGetTarget(out _));
            foreach (var w in Ranges)
                if (w.TryGetTarget(out var r) && r.Story == this)
                    r.Follow(s, e, text.Length);
            Version++;
            Doc?.Changed();
        }

        /// <summary>The formatting of the paragraph that holds position p (that of its mark).</summary>
        internal ParaFmt ParagraphFormatAt(int p)
        {
            int m = MarkAtOrAfter(p);
            return Paras[m] ?? new ParaFmt { Style = Doc?.Styles.Normal };
        }

        internal int MarkAtOrAfter(int p)
        {
            p = Math.Min(Clamp(p), Text.Length - 1);
            while (p < Text.Length - 1 && !IsMark(Text[p])) p++;
            return p;
        }

        internal int ParagraphStart(int p)
        {
            p = Math.Min(Clamp(p), Text.Length - 1);
            while (p > 0 && !IsMark(Text[p - 1])) p--;
            return p;
        }

        /// <summary>The paragraphs (start, end after the mark) that touch the stretch from s to e.</summary>
        internal List<ParaFmt> ParagraphsIn(int s, int e)
        {
            var list = new List<ParaFmt>();
            s = Clamp(s); e = Clamp(e);
            int m = MarkAtOrAfter(s);
            while (true)
            {
                list.Add(Paras[m]);
                if (m + 1 >= Text.Length || m + 1 >= e) break;
                m = MarkAtOrAfter(m + 1);
            }
            return list;
        }

        internal int IndexOfMark(ParaFmt p)
        {
            for (int i = 0; i < Paras.Count; i++)
                if (ReferenceEquals(Paras[i], p)) return i;
            return -1;
        }

        internal string Substring(int s, int e)
        {
            s = Clamp(s); e = Math.Max(s, Clamp(e));
            return Text.ToString(s, e - s);
        }

        internal void SetChars(int s, int e, Action<CharFmt> set)
        {
            var done = new Dictionary<CharFmt, CharFmt>();
            for (int i = Clamp(s); i < Clamp(e); i++)
            {
                if (!done.TryGetValue(Chars[i], out var n)) { n = Chars[i].Clone(); set(n); done[Chars[i]] = n; }
                Chars[i] = n;
            }
            Doc?.Changed();
        }

        internal T GetChars<T>(int s, int e, Func<CharFmt, T> get, T mixed)
        {
            s = Clamp(s); e = Clamp(e);
            if (e <= s) return get(Chars[Math.Min(s, Chars.Count - 1)]);
            T first = get(Chars[s]);
            for (int i = s + 1; i < e; i++)
                if (!Equals(get(Chars[i]), first)) return mixed;
            return first;
        }

        /// <summary>Adds text before the last paragraph mark, as a reader does, leaving every anchor where it is.</summary>
        internal void Append(string text, CharFmt fmt)
        {
            int at = Text.Length - 1;
            Text.Insert(at, text);
            for (int i = 0; i < text.Length; i++)
            {
                Chars.Insert(at + i, fmt ?? Chars[Math.Max(0, at + i - 1)]);
                Paras.Insert(at + i, IsMark(text[i]) ? new ParaFmt { Style = Doc?.Styles.Normal } : null);
            }
            Version++;
        }

        /// <summary>Drops the last character (a reader's spare paragraph mark) with no edit rules.</summary>
        internal void DropLast()
        {
            int n = Text.Length - 1;
            if (n < 1) return;
            Text.Remove(n, 1); Chars.RemoveAt(n); Paras.RemoveAt(n);
            foreach (var a in Anchors) { a.Start = Math.Min(a.Start, n); a.End = Math.Min(a.End, n); }
            Version++;
        }

        internal void Add(Anchor a) { a.Story = this; Anchors.Add(a); }

        internal void Remove(Anchor a) { a.Removed = true; Anchors.Remove(a); }

        internal IEnumerable<T> AnchorsIn<T>(int s, int e) where T : Anchor
        {
            var list = new List<T>();
            foreach (var a in Anchors)
                if (a is T t && t.Start >= s && t.End <= e && !(t.Start == e && e > s)) list.Add(t);
            list.Sort((x, y) => x.Start.CompareTo(y.Start));
            return list;
        }
    }
}
