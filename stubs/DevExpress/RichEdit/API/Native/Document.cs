// Stand-in for DevExpress XtraRichEdit's document API (DevExpress.XtraRichEdit.API.Native): a sub-document (one story:
// the main text or a comment's text) and the document with its caret, selection, sections and files.
// Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Office;
using DevExpress.Office.Model;
using DevExpress.XtraRichEdit.API.Internal.IDOM;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>One story of a document: its text, formatting and ranges.</summary>
    public interface SubDocument
    {
        DocumentRange Range { get; }
        ParagraphCollection Paragraphs { get; }
        HyperlinkCollection Hyperlinks { get; }
        BookmarkCollection Bookmarks { get; }
        CommentCollection Comments { get; }

        DocumentPosition CreatePosition(int position);
        DocumentRange CreateRange(int start, int length);
        DocumentRange CreateRange(DocumentPosition start, int length);
        DocumentRange CreateRange(DocumentPosition start, DocumentPosition end);

        string GetText(DocumentRange range);
        string GetRtfText(DocumentRange range);
        string GetHtmlText(DocumentRange range);

        DocumentRange InsertText(DocumentPosition position, string text);
        DocumentRange InsertRtfText(DocumentPosition position, string rtfText);
        DocumentRange InsertHtmlText(DocumentPosition position, string htmlText);
        DocumentRange AppendText(string text);
        DocumentRange AppendRtfText(string rtfText);
        DocumentRange AppendHtmlText(string htmlText);
        void Delete(DocumentRange range);
        void Replace(DocumentRange range, string text);
        int ReplaceAll(string find, string replaceWith, SearchOptions options);
        int ReplaceAll(Regex regex, string replaceWith);
        DocumentRange[] FindAll(string find, SearchOptions options);
        DocumentRange[] FindAll(Regex regex);

        CharacterProperties BeginUpdateCharacters(DocumentRange range);
        void EndUpdateCharacters(CharacterProperties properties);
        ParagraphProperties BeginUpdateParagraphs(DocumentRange range);
        void EndUpdateParagraphs(ParagraphProperties properties);
        void BeginUpdate();
        void EndUpdate();
    }

    /// <summary>The main story with the caret, the selection, the page settings and loading and saving.</summary>
    public interface Document : SubDocument
    {
        DocumentPosition CaretPosition { get; set; }
        DocumentRange Selection { get; set; }
        SectionCollection Sections { get; }
        CharacterProperties DefaultCharacterProperties { get; }
        DocumentUnit Unit { get; set; }
        string Text { get; set; }
        string RtfText { get; set; }
        string HtmlText { get; set; }

        void ChangeActiveDocument(SubDocument document);
        void Copy();
        void Cut();
        void Paste();
        void LoadDocument(string fileName, DocumentFormat format);
        void LoadDocument(Stream stream, DocumentFormat format);
        void SaveDocument(string fileName, DocumentFormat format);
        void SaveDocument(Stream stream, DocumentFormat format);
    }
}

namespace DevExpress.XtraRichEdit.API.Native.Implementation
{
    public class NativeSubDocument : SubDocument
    {
        internal NativeSubDocument(PieceTable pieceTable, NativeDocument root)
        {
            PieceTable = pieceTable;
            Root = root ?? (NativeDocument)this;
        }

        internal PieceTable PieceTable { get; }
        internal NativeDocument Root { get; }
        /// <summary>Reached by the editor through reflection (BeforeMarkAs/AfterMarkAs).</summary>
        internal DocumentModel DocumentModel => PieceTable.DocumentModel;

        public DocumentRange Range => new DocumentRange(this, 0, PieceTable.Length);
        public ParagraphCollection Paragraphs => new ParagraphCollection(this);
        public HyperlinkCollection Hyperlinks => new HyperlinkCollection(this);
        public BookmarkCollection Bookmarks => new BookmarkCollection(this);
        public CommentCollection Comments => new CommentCollection(this);

        public DocumentPosition CreatePosition(int position) => new DocumentPosition(this, Check(position));

        public DocumentRange CreateRange(int start, int length)
        {
            Check(start);
            if (length < 0 || start + length > PieceTable.Length) throw new ArgumentOutOfRangeException(nameof(length));
            return new DocumentRange(this, start, length);
        }

        public DocumentRange CreateRange(DocumentPosition start, int length) => CreateRange(start.Position, length);
        public DocumentRange CreateRange(DocumentPosition start, DocumentPosition end) => CreateRange(start.Position, end.Position - start.Position);

        private int Check(int position)
        {
            if (position < 0 || position > PieceTable.Length) throw new ArgumentOutOfRangeException(nameof(position));
            return position;
        }

        /// <summary>The text with paragraph marks given as line breaks.</summary>
        public string GetText(DocumentRange range) => PieceTable.GetText(range.Start.Position, range.Length).Replace("\r", "\r\n");
        public string GetRtfText(DocumentRange range) => RtfFormat.Write(PieceTable.CopyToModel(range.Start.Position, range.Length));
        public string GetHtmlText(DocumentRange range) => HtmlFormat.Write(PieceTable.CopyToModel(range.Start.Position, range.Length));

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int length = PieceTable.InsertText(position.Position, text);
            return new DocumentRange(this, position.Position, length);
        }

        public DocumentRange InsertRtfText(DocumentPosition position, string rtfText) => InsertModel(position.Position, RtfFormat.Read(rtfText));
        public DocumentRange InsertHtmlText(DocumentPosition position, string htmlText) => InsertModel(position.Position, HtmlFormat.Read(htmlText));
        public DocumentRange AppendText(string text) => InsertText(CreatePosition(PieceTable.Length), text);
        public DocumentRange AppendRtfText(string rtfText) => InsertModel(PieceTable.Length, RtfFormat.Read(rtfText));
        public DocumentRange AppendHtmlText(string htmlText) => InsertModel(PieceTable.Length, HtmlFormat.Read(htmlText));

        internal DocumentRange InsertModel(int position, DocumentModel model)
        {
            int length = PieceTable.InsertContent(position, model.MainPieceTable);
            return new DocumentRange(this, position, length);
        }

        public void Delete(DocumentRange range) => PieceTable.Delete(range.Start.Position, range.Length);

        public void Replace(DocumentRange range, string text)
        {
            var format = PieceTable.GetCharacterFormatting(range.Start.Position);
            PieceTable.DocumentModel.History.BeginTransaction();
            try
            {
                PieceTable.Delete(range.Start.Position, range.Length);
                PieceTable.InsertText(range.Start.Position, text, format);
            }
            finally { PieceTable.DocumentModel.History.EndTransaction(); }
        }

        public int ReplaceAll(string find, string replaceWith, SearchOptions options) => ReplaceAll(MakeRegex(find, options), replaceWith);

        /// <summary>Replaces every match, last first so that earlier offsets stay valid; gives the number of matches.</summary>
        public int ReplaceAll(Regex regex, string replaceWith)
        {
            var matches = regex.Matches(PieceTable.Text).Cast<Match>().Where(m => m.Length > 0).ToList();
            if (matches.Count == 0) return 0;
            PieceTable.DocumentModel.History.BeginTransaction();
            try
            {
                for (int i = matches.Count - 1; i >= 0; i--)
                    Replace(new DocumentRange(this, matches[i].Index, matches[i].Length), matches[i].Result(replaceWith));
            }
            finally { PieceTable.DocumentModel.History.EndTransaction(); }
            return matches.Count;
        }

        public DocumentRange[] FindAll(string find, SearchOptions options) => FindAll(MakeRegex(find, options));

        public DocumentRange[] FindAll(Regex regex) =>
            regex.Matches(PieceTable.Text).Cast<Match>().Where(m => m.Length > 0).Select(m => new DocumentRange(this, m.Index, m.Length)).ToArray();

        internal static Regex MakeRegex(string find, SearchOptions options)
        {
            string pattern = Regex.Escape(find.Replace("\r\n", "\r"));
            if ((options & SearchOptions.WholeWord) != 0) pattern = @"\b" + pattern + @"\b";
            return new Regex(pattern, (options & SearchOptions.CaseSensitive) != 0 ? RegexOptions.None : RegexOptions.IgnoreCase);
        }

        /// <summary>The properties are applied as they are set; the pair groups them into one undo step.</summary>
        public CharacterProperties BeginUpdateCharacters(DocumentRange range)
        {
            PieceTable.DocumentModel.History.BeginTransaction();
            return new NativeCharacterProperties(this, new DocumentLogPosition(range.Start.Position), range.Length);
        }

        public void EndUpdateCharacters(CharacterProperties properties) => (properties as NativeCharacterProperties)?.DocumentModel.History.EndTransaction();

        public ParagraphProperties BeginUpdateParagraphs(DocumentRange range)
        {
            PieceTable.DocumentModel.History.BeginTransaction();
            return new NativeParagraphProperties(PieceTable, range.Start.Position, range.Length);
        }

        public void EndUpdateParagraphs(ParagraphProperties properties) => (properties as NativeParagraphProperties)?.DocumentModel.History.EndTransaction();

        public void BeginUpdate() => PieceTable.DocumentModel.BeginUpdate();
        public void EndUpdate() => PieceTable.DocumentModel.EndUpdate();

        public override bool Equals(object obj) => obj is NativeSubDocument d && d.PieceTable == PieceTable;
        public override int GetHashCode() => PieceTable.GetHashCode();
    }

    public class NativeDocument : NativeSubDocument, Document
    {
        private UnitScale unit = new UnitScale { Unit = DocumentUnit.Document };

        internal NativeDocument(DocumentModel model) : base(model.MainPieceTable, null) { }

        internal DocumentModel Model => PieceTable.DocumentModel;

        /// <summary>The story the caret is in (the main text, or a comment being edited).</summary>
        public SubDocument ActiveSubDocument => Model.ActivePieceTable == PieceTable ? this : new NativeSubDocument(Model.ActivePieceTable, this);

        private NativeSubDocument SelectionDocument => (NativeSubDocument)ActiveSubDocument;

        public DocumentPosition CaretPosition
        {
            get => new DocumentPosition(SelectionDocument, Model.Selection.End);
            set => SetSelection(value.Document, value.Position, value.Position);
        }

        public DocumentRange Selection
        {
            get => new DocumentRange(SelectionDocument, Model.Selection.NormalizedStart, Model.Selection.Length);
            set => SetSelection(value.Document, value.Start.Position, value.End.Position);
        }

        private void SetSelection(NativeSubDocument document, int start, int end)
        {
            if (document.PieceTable != Model.ActivePieceTable) Model.SetActivePieceTable(document.PieceTable, end);
            Model.Selection.SetSelection(start, end);
        }

        public SectionCollection Sections => new SectionCollection(this);
        public CharacterProperties DefaultCharacterProperties => new NativeCharacterProperties(Model);
        public DocumentUnit Unit { get => unit.Unit; set => unit.Unit = value; }
        internal float ToPoints(float value) => unit.ToPoints(value);
        internal float FromPoints(float value) => unit.FromPoints(value);

        public string Text { get => GetText(Range); set => Load(PlainTextFormat.Read(value ?? string.Empty)); }
        public string RtfText { get => RtfFormat.Write(Model); set => Load(RtfFormat.Read(value ?? string.Empty)); }
        public string HtmlText { get => HtmlFormat.Write(Model); set => Load(HtmlFormat.Read(value ?? string.Empty)); }

        public void ChangeActiveDocument(SubDocument document)
        {
            var pieceTable = ((NativeSubDocument)document).PieceTable;
            Model.SetActivePieceTable(pieceTable, pieceTable.Length);
        }

        /// <summary>Puts the selection on the clipboard as rich text and plain text.</summary>
        public void Copy()
        {
            var range = Selection;
            if (range.Length == 0) return;
            var data = new DataObject();
            data.SetData(DataFormats.Rtf, range.Document.GetRtfText(range));
            data.SetData(DataFormats.UnicodeText, range.Document.GetText(range));
            Clipboard.SetDataObject(data, true);
        }

        public void Cut()
        {
            var range = Selection;
            Copy();
            range.Document.Delete(range);
        }

        /// <summary>Puts the clipboard's rich text (or plain text) in place of the selection.</summary>
        public void Paste()
        {
            var range = Selection;
            var document = range.Document;
            Model.History.BeginTransaction();
            try
            {
                document.Delete(range);
                var position = range.Start.Position;
                if (Clipboard.ContainsData(DataFormats.Rtf)) document.InsertModel(position, RtfFormat.Read((string)Clipboard.GetData(DataFormats.Rtf)));
                else if (Clipboard.ContainsText()) document.PieceTable.InsertText(position, Clipboard.GetText(TextDataFormat.UnicodeText));
            }
            finally { Model.History.EndTransaction(); }
        }

        internal void Load(DocumentModel source) => Model.ReplaceContent(source);

        public void LoadDocument(string fileName, DocumentFormat format)
        {
            using (var stream = File.OpenRead(fileName)) LoadDocument(stream, format == DocumentFormat.Undefined ? DocumentFormats.FromFileName(fileName) : format);
        }

        public void LoadDocument(Stream stream, DocumentFormat format) => Load(DocumentFormats.Read(stream, format));

        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var stream = File.Create(fileName)) SaveDocument(stream, format == DocumentFormat.Undefined ? DocumentFormats.FromFileName(fileName) : format);
        }

        public void SaveDocument(Stream stream, DocumentFormat format) => DocumentFormats.Write(Model, stream, format);
    }
}
