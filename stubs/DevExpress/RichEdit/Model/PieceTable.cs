// Stand-in for DevExpress XtraRichEdit's internal document model (DevExpress.XtraRichEdit.Model): the text of one
// story (main text or a comment) with per-character formatting, per-paragraph formatting and the ranges anchored on
// it (hyperlinks, bookmarks, comments). Written from the callers in this tree; paragraphs end with '\r'.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>Formatting of one character; never changed once shared, a change makes a copy.</summary>
    internal sealed class CharacterFormatting
    {
        internal string FontName = "Times New Roman";
        internal float FontSize = 12f;
        internal bool Bold, Italic, AllCaps, Hidden, Superscript, Subscript;
        internal UnderlineType Underline = UnderlineType.None;
        internal StrikeoutType Strikeout = StrikeoutType.None;
        internal Color ForeColor = Color.Empty, BackColor = Color.Empty, UnderlineColor = Color.Empty;

        internal static readonly CharacterFormatting Default = new CharacterFormatting();

        internal CharacterFormatting Change(Action<CharacterFormatting> change)
        {
            var copy = (CharacterFormatting)MemberwiseClone();
            change(copy);
            return copy;
        }

        public override bool Equals(object obj)
        {
            var o = obj as CharacterFormatting;
            return o != null && o.FontName == FontName && o.FontSize == FontSize && o.Bold == Bold && o.Italic == Italic
                && o.AllCaps == AllCaps && o.Hidden == Hidden && o.Superscript == Superscript && o.Subscript == Subscript
                && o.Underline == Underline && o.Strikeout == Strikeout && o.ForeColor.ToArgb() == ForeColor.ToArgb()
                && o.BackColor.ToArgb() == BackColor.ToArgb() && o.UnderlineColor.ToArgb() == UnderlineColor.ToArgb();
        }

        public override int GetHashCode() => (FontName ?? "").GetHashCode() ^ ForeColor.ToArgb() ^ (int)Underline ^ ((int)Strikeout << 4);
    }

    /// <summary>Formatting of one paragraph; shared the same way as <see cref="CharacterFormatting"/>.</summary>
    internal sealed class ParagraphFormatting
    {
        internal ParagraphAlignment Alignment = ParagraphAlignment.Left;
        internal float LeftIndent, RightIndent, FirstLineIndent, SpacingBefore, SpacingAfter;
        internal string Style;

        internal static readonly ParagraphFormatting Default = new ParagraphFormatting();

        internal ParagraphFormatting Change(Action<ParagraphFormatting> change)
        {
            var copy = (ParagraphFormatting)MemberwiseClone();
            change(copy);
            return copy;
        }
    }

    /// <summary>A range anchored on the text; it moves and grows with the edits around it.</summary>
    public abstract class RangeAnchor
    {
        internal int StartPosition { get; set; }
        internal int Length { get; set; }
        internal int EndPosition => StartPosition + Length;
        public DocumentLogPosition Start => new DocumentLogPosition(StartPosition);
        internal DocumentLogPosition End => new DocumentLogPosition(EndPosition);
        /// <summary>Whether the anchor is dropped when its text is deleted entirely.</summary>
        internal virtual bool RemoveWhenEmpty => false;
        /// <summary>A copy; a comment's copy gets its own story in the given model (or in the same one).</summary>
        internal RangeAnchor Clone(DocumentModel target = null) => CloneCore(target);
        internal virtual RangeAnchor CloneCore(DocumentModel target) => (RangeAnchor)MemberwiseClone();
    }

    internal class HyperlinkAnchor : RangeAnchor
    {
        internal string NavigateUri, Anchor, ToolTip, Target;
        internal override bool RemoveWhenEmpty => true;
    }

    internal class BookmarkAnchor : RangeAnchor
    {
        internal string Name;
    }

    /// <summary>Text of one story with its formatting and anchors.</summary>
    public class PieceTable
    {
        internal readonly StringBuilder text = new StringBuilder();
        internal readonly List<CharacterFormatting> chars = new List<CharacterFormatting>();
        internal readonly List<ParagraphFormatting> paragraphs = new List<ParagraphFormatting> { ParagraphFormatting.Default };
        internal readonly List<RangeAnchor> anchors = new List<RangeAnchor>();

        internal PieceTable(DocumentModel documentModel, bool isComment = false)
        {
            DocumentModel = documentModel;
            IsComment = isComment;
        }

        internal DocumentModel DocumentModel { get; }
        public bool IsComment { get; }
        /// <summary>Formatting set at an empty range, given to the next text typed at that position.</summary>
        internal CharacterFormatting InputFormatting;
        internal int InputPosition = -1;
        internal string Text => text.ToString();
        internal int Length => text.Length;
        internal int ParagraphCount => paragraphs.Count;

        internal IEnumerable<HyperlinkAnchor> Hyperlinks => anchors.OfType<HyperlinkAnchor>().OrderBy(a => a.StartPosition);
        /// <summary>The comments anchored on this story, in order of their start.</summary>
        public List<Comment> Comments => anchors.OfType<Comment>().OrderBy(c => c.StartPosition).ThenBy(c => c.Sequence).ToList();

        internal CharacterFormatting GetCharacterFormatting(int position)
        {
            if (chars.Count == 0) return DocumentModel.DefaultCharacterFormatting;
            return chars[Math.Max(0, Math.Min(position, chars.Count - 1))];
        }

        /// <summary>Index of the paragraph that holds the position (the end of the text belongs to the last one).</summary>
        internal int GetParagraphIndex(int position)
        {
            int index = 0;
            for (int i = 0; i < Math.Min(position, text.Length); i++)
                if (text[i] == '\r') index++;
            return Math.Min(index, paragraphs.Count - 1);
        }

        /// <summary>Start and length of a paragraph, its closing mark included.</summary>
        internal void GetParagraphBounds(int index, out int start, out int length)
        {
            start = 0;
            int current = 0;
            for (int i = 0; i < text.Length && current < index; i++)
                if (text[i] == '\r') { current++; start = i + 1; }
            int end = start;
            while (end < text.Length && text[end] != '\r') end++;
            if (end < text.Length) end++;
            length = end - start;
        }

        internal ParagraphFormatting GetParagraphFormatting(int index) => paragraphs[index];

        internal string GetText(int start, int length)
        {
            Clamp(ref start, ref length);
            return text.ToString(start, length);
        }

        internal void Clamp(ref int start, ref int length)
        {
            start = Math.Max(0, Math.Min(start, text.Length));
            length = Math.Max(0, Math.Min(length, text.Length - start));
        }

        /// <summary>Inserts text; line breaks become paragraph marks. The format defaults to that of the text before.</summary>
        internal int InsertText(int position, string value, CharacterFormatting format = null)
        {
            if (string.IsNullOrEmpty(value)) return 0;
            value = value.Replace("\r\n", "\r").Replace('\n', '\r');
            position = Math.Max(0, Math.Min(position, text.Length));
            DocumentModel.History.BeforeChange();
            if (format == null && InputFormatting != null && InputPosition == position) format = InputFormatting;
            InputFormatting = null;
            format = format ?? (position > 0 ? chars[position - 1] : chars.Count > 0 ? chars[0] : DocumentModel.DefaultCharacterFormatting);
            int paragraph = GetParagraphIndex(position);
            text.Insert(position, value);
            chars.InsertRange(position, Enumerable.Repeat(format, value.Length));
            int marks = value.Count(c => c == '\r');
            for (int i = 0; i < marks; i++) paragraphs.Insert(paragraph, paragraphs[paragraph]);
            foreach (var anchor in anchors)
            {
                if (position <= anchor.StartPosition) anchor.StartPosition += value.Length;
                else if (position < anchor.EndPosition) anchor.Length += value.Length;
            }
            DocumentModel.OnTextInserted(this, position, value.Length);
            return value.Length;
        }

        /// <summary>Inserts formatted content of another story (its anchors come along).</summary>
        internal int InsertContent(int position, PieceTable source)
        {
            if (source.Length == 0) return 0;
            position = Math.Max(0, Math.Min(position, text.Length));
            int paragraph = GetParagraphIndex(position);
            InsertText(position, source.Text);
            for (int i = 0; i < source.Length; i++) chars[position + i] = source.chars[i];
            int marks = source.Text.Count(c => c == '\r');
            for (int i = 0; i < marks; i++) paragraphs[paragraph + i] = source.paragraphs[Math.Min(i, source.paragraphs.Count - 1)];
            foreach (var anchor in source.anchors)
            {
                var copy = anchor.Clone(DocumentModel);
                copy.StartPosition += position;
                if (copy is Comment comment) { comment.Owner = this; comment.Sequence = DocumentModel.NextCommentSequence(); }
                anchors.Add(copy);
            }
            return source.Length;
        }

        internal void Delete(int start, int length)
        {
            Clamp(ref start, ref length);
            if (length == 0) return;
            DocumentModel.History.BeforeChange();
            int paragraph = GetParagraphIndex(start);
            int marks = 0;
            for (int i = start; i < start + length; i++) if (text[i] == '\r') marks++;
            text.Remove(start, length);
            chars.RemoveRange(start, length);
            paragraphs.RemoveRange(paragraph + 1, Math.Min(marks, paragraphs.Count - paragraph - 1));
            int end = start + length;
            foreach (var anchor in anchors.ToList())
            {
                int s = anchor.StartPosition, e = anchor.EndPosition;
                int newStart = s <= start ? s : (s >= end ? s - length : start);
                int newEnd = e <= start ? e : (e >= end ? e - length : start);
                anchor.StartPosition = newStart;
                anchor.Length = newEnd - newStart;
                if (anchor.Length == 0 && anchor.RemoveWhenEmpty && e > s) anchors.Remove(anchor);
            }
            DocumentModel.OnTextDeleted(this, start, length);
        }

        internal void SetCharacterFormatting(int start, int length, Action<CharacterFormatting> change)
        {
            Clamp(ref start, ref length);
            if (length == 0) return;
            DocumentModel.History.BeforeChange();
            CharacterFormatting lastSource = null, lastResult = null;
            for (int i = start; i < start + length; i++)
            {
                if (!ReferenceEquals(chars[i], lastSource))
                {
                    lastSource = chars[i];
                    lastResult = lastSource.Change(change);
                }
                chars[i] = lastResult;
            }
            DocumentModel.RaiseContentChanged();
        }

        internal void SetParagraphFormatting(int start, int length, Action<ParagraphFormatting> change)
        {
            Clamp(ref start, ref length);
            DocumentModel.History.BeforeChange();
            int first = GetParagraphIndex(start), last = GetParagraphIndex(start + Math.Max(0, length - 1));
            for (int i = first; i <= last; i++) paragraphs[i] = paragraphs[i].Change(change);
            DocumentModel.RaiseContentChanged();
        }

        internal void AddAnchor(RangeAnchor anchor)
        {
            DocumentModel.History.BeforeChange();
            anchors.Add(anchor);
            DocumentModel.RaiseContentChanged();
        }

        internal void RemoveAnchor(RangeAnchor anchor)
        {
            DocumentModel.History.BeforeChange();
            anchors.Remove(anchor);
            DocumentModel.RaiseContentChanged();
        }

        /// <summary>Runs of equal formatting inside a range, split at paragraph marks.</summary>
        internal IEnumerable<(int Start, int Length, CharacterFormatting Format)> GetRuns(int start, int length)
        {
            Clamp(ref start, ref length);
            int runStart = start;
            for (int i = start; i <= start + length; i++)
            {
                bool split = i == start + length || !ReferenceEquals(chars[i], chars[runStart]) && !chars[i].Equals(chars[runStart])
                    || text[i] == '\r' || (i > runStart && text[i - 1] == '\r');
                if (split && i > runStart)
                {
                    yield return (runStart, i - runStart, chars[runStart]);
                    runStart = i;
                }
            }
        }

        public Comment CreateComment(DocumentLogPosition position, int length, string author, DateTime date, CommentContentType content)
        {
            var comment = new Comment(this, content) { StartPosition = position.ToInt(), Length = length, Author = author, Date = date, Sequence = DocumentModel.NextCommentSequence() };
            AddAnchor(comment);
            return comment;
        }

        /// <summary>A new document holding a copy of a range of this story, with the anchors inside it.</summary>
        internal DocumentModel CopyToModel(int start, int length)
        {
            Clamp(ref start, ref length);
            var model = new DocumentModel { DefaultCharacterFormatting = DocumentModel.DefaultCharacterFormatting };
            model.Sections.Clear();
            model.Sections.AddRange(DocumentModel.Sections.Select(x => x.Clone()));
            var target = model.MainPieceTable;
            target.text.Append(text.ToString(start, length));
            target.chars.AddRange(chars.GetRange(start, length));
            int first = GetParagraphIndex(start), marks = target.text.ToString().Count(c => c == '\r');
            target.paragraphs.Clear();
            target.paragraphs.AddRange(paragraphs.GetRange(first, Math.Min(marks + 1, paragraphs.Count - first)));
            foreach (var anchor in anchors)
            {
                int s = Math.Max(anchor.StartPosition, start), e = Math.Min(anchor.EndPosition, start + length);
                if (e < s || (e == s && anchor.Length > 0)) continue;
                var copy = anchor.Clone(model);
                copy.StartPosition = s - start;
                copy.Length = e - s;
                if (copy is Comment comment) comment.Owner = target;
                target.anchors.Add(copy);
            }
            return model;
        }

        internal PieceTableState CaptureState()
        {
            return new PieceTableState
            {
                Text = text.ToString(),
                Chars = chars.ToArray(),
                Paragraphs = paragraphs.ToArray(),
                Anchors = anchors.Select(a => a.Clone()).ToList(),
            };
        }

        internal void RestoreState(PieceTableState state)
        {
            text.Clear().Append(state.Text);
            chars.Clear(); chars.AddRange(state.Chars);
            paragraphs.Clear(); paragraphs.AddRange(state.Paragraphs);
            anchors.Clear();
            anchors.AddRange(state.Anchors.Select(a => a.Clone(DocumentModel)));
            foreach (var comment in anchors.OfType<Comment>()) comment.Owner = this;
        }
    }

    internal class PieceTableState
    {
        internal string Text;
        internal CharacterFormatting[] Chars;
        internal ParagraphFormatting[] Paragraphs;
        internal List<RangeAnchor> Anchors;
    }

    /// <summary>Content story of a comment.</summary>
    public class CommentContentType
    {
        public CommentContentType(DocumentModel documentModel)
        {
            PieceTable = new PieceTable(documentModel, true);
        }

        public PieceTable PieceTable { get; internal set; }
    }

    /// <summary>A comment anchored on a range of its owner story, with a story of its own.</summary>
    public class Comment : RangeAnchor
    {
        internal Comment(PieceTable owner, CommentContentType content)
        {
            Owner = owner;
            Content = content;
        }

        internal PieceTable Owner { get; set; }
        public CommentContentType Content { get; private set; }
        /// <summary>Place of the comment in its story's comment list.</summary>
        public int Index => Owner.Comments.IndexOf(this);
        internal int Sequence;
        internal string Author { get; set; }
        public string Name { get; set; }
        internal DateTime Date { get; set; }

        internal override RangeAnchor CloneCore(DocumentModel target)
        {
            var copy = (Comment)MemberwiseClone();
            var content = new CommentContentType(target ?? Content.PieceTable.DocumentModel);
            content.PieceTable.RestoreState(Content.PieceTable.CaptureState());
            copy.Content = content;
            return copy;
        }
    }
}
