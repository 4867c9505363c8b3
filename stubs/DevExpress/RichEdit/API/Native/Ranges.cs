// Stand-in for DevExpress XtraRichEdit's document API (DevExpress.XtraRichEdit.API.Native): positions, ranges,
// character and paragraph properties over the stand-in's document model. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum UnderlineType { None, Single, Double, Dotted, Dashed, Wave }
    public enum StrikeoutType { None, Single, Double }
    public enum ParagraphAlignment { Left, Center, Right, Justify }
    public enum SearchDirection { Forward, Backward }

    /// <summary>A character offset in one story of a document (fixed: it does not follow later edits).</summary>
    public class DocumentPosition
    {
        internal DocumentPosition(NativeSubDocument document, int position)
        {
            Document = document;
            Position = position;
        }

        internal NativeSubDocument Document { get; }
        internal int Position { get; }

        public int ToInt() => Position;

        /// <summary>The sub-document (story) the position lies in.</summary>
        public SubDocument BeginUpdateDocument() => Document;

        /// <summary>
        /// This does nothing, and BeginUpdateDocument begins no update, so the pair only hands back
        /// the story. In DevExpress the pair starts and ends an update of that sub-document.
        /// </summary>
        public void EndUpdateDocument(SubDocument document) { }

        public override string ToString() => Position.ToString();
        public override bool Equals(object obj) => obj is DocumentPosition p && p.Position == Position && p.Document.PieceTable == Document.PieceTable;
        public override int GetHashCode() => Position;
    }

    /// <summary>A stretch of one story (fixed: it does not follow later edits).</summary>
    public class DocumentRange
    {
        internal DocumentRange(NativeSubDocument document, int start, int length)
        {
            Document = document;
            Start = new DocumentPosition(document, start);
            End = new DocumentPosition(document, start + length);
        }

        internal NativeSubDocument Document { get; }
        public DocumentPosition Start { get; }
        public DocumentPosition End { get; }
        public int Length => End.Position - Start.Position;

        public override string ToString() => $"{Start.Position}..{End.Position}";
    }

    /// <summary>Character formatting of a range; a property reads null when the range mixes values. Setting one applies at once.</summary>
    public interface CharacterProperties
    {
        string FontName { get; set; }
        float? FontSize { get; set; }
        bool? Bold { get; set; }
        bool? Italic { get; set; }
        bool? AllCaps { get; set; }
        bool? Hidden { get; set; }
        UnderlineType? Underline { get; set; }
        StrikeoutType? Strikeout { get; set; }
        Color? ForeColor { get; set; }
        Color? BackColor { get; set; }
        Color? UnderlineColor { get; set; }
    }

    /// <summary>Paragraph formatting of the paragraphs a range touches.</summary>
    public interface ParagraphProperties
    {
        ParagraphAlignment? Alignment { get; set; }
    }

    /// <summary>Formatting of a text run as the document iterator reports it.</summary>
    public class ReadOnlyTextProperties
    {
        internal ReadOnlyTextProperties(CharacterFormatting format) { Format = format; }

        internal CharacterFormatting Format { get; }
        public string FontName => Format.FontName;
        public float FontSize => Format.FontSize;
        public bool Bold => Format.Bold;
        public bool Italic => Format.Italic;
        public bool AllCaps => Format.AllCaps;
        public bool Hidden => Format.Hidden;
        public UnderlineType Underline => Format.Underline;
        public StrikeoutType Strikeout => Format.Strikeout;
        public Color ForeColor => Format.ForeColor;
        public Color BackColor => Format.BackColor;
        public Color UnderlineColor => Format.UnderlineColor;
    }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    /// <summary>Character properties bound to a range of a story, or to the document's default formatting.</summary>
    public class NativeCharacterProperties : CharacterProperties
    {
        private readonly PieceTable pieceTable;
        private readonly DocumentModel defaultsOf;
        private readonly int start, length;

        internal NativeCharacterProperties(NativeSubDocument document, DocumentLogPosition start, int length)
        {
            pieceTable = document.PieceTable;
            this.start = start.ToInt();
            this.length = length;
            pieceTable.Clamp(ref this.start, ref this.length);
        }

        internal NativeCharacterProperties(DocumentModel defaultsOf) { this.defaultsOf = defaultsOf; }

        internal DocumentModel DocumentModel => defaultsOf ?? pieceTable.DocumentModel;

        private IEnumerable<CharacterFormatting> Formats()
        {
            if (defaultsOf != null) return new[] { defaultsOf.DefaultCharacterFormatting };
            if (length == 0) return new[] { InputFormatting() };
            return pieceTable.chars.Skip(start).Take(length).Distinct();
        }

        private T? Get<T>(Func<CharacterFormatting, T> read) where T : struct
        {
            var values = Formats().Select(read).Distinct().Take(2).ToList();
            return values.Count == 1 ? values[0] : (T?)null;
        }

        private Color? GetColor(Func<CharacterFormatting, Color> read)
        {
            var values = Formats().Select(read).GroupBy(c => c.ToArgb()).Take(2).ToList();
            return values.Count == 1 ? values[0].First() : (Color?)null;
        }

        private CharacterFormatting InputFormatting()
        {
            if (pieceTable.InputFormatting != null && pieceTable.InputPosition == start) return pieceTable.InputFormatting;
            return start > 0 || pieceTable.Length > 0 ? pieceTable.GetCharacterFormatting(start - 1) : pieceTable.DocumentModel.DefaultCharacterFormatting;
        }

        private void Set(Action<CharacterFormatting> change)
        {
            if (defaultsOf != null) defaultsOf.DefaultCharacterFormatting = defaultsOf.DefaultCharacterFormatting.Change(change);
            else if (length == 0) { pieceTable.InputFormatting = InputFormatting().Change(change); pieceTable.InputPosition = start; }
            else pieceTable.SetCharacterFormatting(start, length, change);
        }

        public string FontName
        {
            get { var v = Formats().Select(f => f.FontName).Distinct().Take(2).ToList(); return v.Count == 1 ? v[0] : null; }
            set { if (value != null) Set(f => f.FontName = value); }
        }

        public float? FontSize { get => Get(f => f.FontSize); set { if (value.HasValue) Set(f => f.FontSize = value.Value); } }
        public bool? Bold { get => Get(f => f.Bold); set { if (value.HasValue) Set(f => f.Bold = value.Value); } }
        public bool? Italic { get => Get(f => f.Italic); set { if (value.HasValue) Set(f => f.Italic = value.Value); } }
        public bool? AllCaps { get => Get(f => f.AllCaps); set { if (value.HasValue) Set(f => f.AllCaps = value.Value); } }
        public bool? Hidden { get => Get(f => f.Hidden); set { if (value.HasValue) Set(f => f.Hidden = value.Value); } }
        public UnderlineType? Underline { get => Get(f => f.Underline); set { if (value.HasValue) Set(f => f.Underline = value.Value); } }
        public StrikeoutType? Strikeout { get => Get(f => f.Strikeout); set { if (value.HasValue) Set(f => f.Strikeout = value.Value); } }
        public Color? ForeColor { get => GetColor(f => f.ForeColor); set { if (value.HasValue) Set(f => f.ForeColor = value.Value); } }
        public Color? BackColor { get => GetColor(f => f.BackColor); set { if (value.HasValue) Set(f => f.BackColor = value.Value); } }
        public Color? UnderlineColor { get => GetColor(f => f.UnderlineColor); set { if (value.HasValue) Set(f => f.UnderlineColor = value.Value); } }

        /// <summary>Back to the document's default formatting.</summary>
        internal void Reset()
        {
            var defaults = DocumentModel.DefaultCharacterFormatting;
            Set(f =>
            {
                f.FontName = defaults.FontName; f.FontSize = defaults.FontSize; f.Bold = defaults.Bold; f.Italic = defaults.Italic;
                f.AllCaps = defaults.AllCaps; f.Hidden = defaults.Hidden; f.Superscript = defaults.Superscript; f.Subscript = defaults.Subscript;
                f.Underline = defaults.Underline; f.Strikeout = defaults.Strikeout; f.ForeColor = defaults.ForeColor;
                f.BackColor = defaults.BackColor; f.UnderlineColor = defaults.UnderlineColor;
            });
        }
    }

    /// <summary>Paragraph properties bound to the paragraphs a range touches.</summary>
    public class NativeParagraphProperties : ParagraphProperties
    {
        private readonly PieceTable pieceTable;
        private readonly int start, length;

        internal NativeParagraphProperties(PieceTable pieceTable, int start, int length)
        {
            this.pieceTable = pieceTable;
            this.start = start;
            this.length = length;
            pieceTable.Clamp(ref this.start, ref this.length);
        }

        internal DocumentModel DocumentModel => pieceTable.DocumentModel;

        private IEnumerable<ParagraphFormatting> Formats()
        {
            int first = pieceTable.GetParagraphIndex(start), last = pieceTable.GetParagraphIndex(start + Math.Max(0, length - 1));
            return pieceTable.paragraphs.Skip(first).Take(last - first + 1);
        }

        private T? Get<T>(Func<ParagraphFormatting, T> read) where T : struct
        {
            var values = Formats().Select(read).Distinct().Take(2).ToList();
            return values.Count == 1 ? values[0] : (T?)null;
        }

        private void Set(Action<ParagraphFormatting> change) => pieceTable.SetParagraphFormatting(start, length, change);

        public ParagraphAlignment? Alignment { get => Get(p => p.Alignment); set { if (value.HasValue) Set(p => p.Alignment = value.Value); } }
    }
}
