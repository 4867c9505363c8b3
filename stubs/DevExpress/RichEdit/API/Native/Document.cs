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
        CommentCollection Comments { get; }

        DocumentPosition CreatePosition(int position);
        DocumentRange CreateRange(int start, int length);
        DocumentRange CreateRange(DocumentPosition start, int length);
        DocumentRange CreateRange(DocumentPosition start, DocumentPosition end);

        string GetText(DocumentRange range);
        string GetRtfText(DocumentRange range);

        DocumentRange InsertText(DocumentPosition position, string text);
        DocumentRange AppendText(string text);
        DocumentRange AppendRtfText(string rtfText);
        DocumentRange AppendHtmlText(string htmlText);
        void Delete(DocumentRange range);
        int ReplaceAll(Regex regex, string replaceWith);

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

        void ChangeActiveDocument(SubDocument document);
        void Copy();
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
        public CommentCollection Comments => new CommentCollection(this);

        public DocumentPosition CreatePosition(int position) => new DocumentPosition(this, Check(position));

        /// <summary>A range from a position inside the story; a length past the story's end stops at the end.</summary>
        public DocumentRange CreateRange(int start, int length)
        {
            Check(start);
            if (length < 0) throw new ArgumentOutOfRangeException(nameof(length));
            return new DocumentRange(this, start, Math.Min(length, PieceTable.Length - start));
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

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int length = PieceTable.InsertText(position.Position, text);
            return new DocumentRange(this, position.Position, length);
        }

        public DocumentRange AppendText(string text) => InsertText(CreatePosition(PieceTable.Length), text);
        public DocumentRange AppendRtfText(string rtfText) => InsertModel(PieceTable.Length, RtfFormat.Read(rtfText));
        public DocumentRange AppendHtmlText(string htmlText) => InsertModel(PieceTable.Length, HtmlFormat.Read(htmlText));

        internal DocumentRange InsertModel(int position, DocumentModel model)
        {
            int length = PieceTable.InsertContent(position, model.MainPieceTable);
            return new DocumentRange(this, position, length);
        }

        public void Delete(DocumentRange range) => PieceTable.Delete(range.Start.Position, range.Length);

        internal void Replace(DocumentRange range, string text)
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

        internal int ReplaceAll(string find, string replaceWith) => ReplaceAll(MakeRegex(find), replaceWith);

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

        /// <summary>Where a text stands, case aside.</summary>
        internal DocumentRange[] FindAll(string find) =>
            MakeRegex(find).Matches(PieceTable.Text).Cast<Match>().Where(m => m.Length > 0).Select(m => new DocumentRange(this, m.Index, m.Length)).ToArray();

        private static Regex MakeRegex(string find) => new Regex(Regex.Escape(find.Replace("\r\n", "\r")), RegexOptions.IgnoreCase);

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
        /// <summary>
        /// DevExpress declares Unit on the public Document interface, but this stub has it only on
        /// NativeDocument, so code holding a Document cannot reach it.
        /// </summary>
        public DocumentUnit Unit { get => unit.Unit; set => unit.Unit = value; }
        internal float ToPoints(float value) => unit.ToPoints(value);
        internal float FromPoints(float value) => unit.FromPoints(value);

        internal string Text { get => GetText(Range); set => Load(PlainTextFormat.Read(value ?? string.Empty)); }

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

        /// <summary>
        /// DevExpress's Document interface has public Cut and Paste methods beside Copy, but this
        /// stub keeps both internal to NativeDocument, where the commands call them.
        /// </summary>
        internal void Cut()
        {
            var range = Selection;
            Copy();
            range.Document.Delete(range);
        }

        /// <summary>Puts the clipboard's rich text (or plain text) in place of the selection.</summary>
        internal void Paste()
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

        /// <summary>
        /// DevExpress has LoadDocument and SaveDocument on the public Document interface, but this
        /// stub keeps them internal to NativeDocument.
        /// </summary>
        internal void LoadDocument(string fileName, DocumentFormat format)
        {
            using (var stream = File.OpenRead(fileName)) LoadDocument(stream, format == DocumentFormat.Undefined ? DocumentFormats.FromFileName(fileName) : format);
        }

        internal void LoadDocument(Stream stream, DocumentFormat format) => Load(DocumentFormats.Read(stream, format));

        internal void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var stream = File.Create(fileName)) SaveDocument(stream, format == DocumentFormat.Undefined ? DocumentFormats.FromFileName(fileName) : format);
        }

        internal void SaveDocument(Stream stream, DocumentFormat format) => DocumentFormats.Write(Model, stream, format);
    }
}
