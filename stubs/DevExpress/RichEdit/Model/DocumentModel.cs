// Stand-in for DevExpress XtraRichEdit's internal document model (DevExpress.XtraRichEdit.Model): the main story,
// the selection, the undo history and the page settings. Written from the callers in this tree.
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;

namespace DevExpress.XtraRichEdit.Model
{
    /// <summary>A character offset in a story.</summary>
    public struct DocumentLogPosition : IComparable<DocumentLogPosition>, IEquatable<DocumentLogPosition>
    {
        private readonly int value;

        public DocumentLogPosition(int value) { this.value = value; }

        public int ToInt() => value;
        public int CompareTo(DocumentLogPosition other) => value.CompareTo(other.value);
        public bool Equals(DocumentLogPosition other) => value == other.value;
        public override bool Equals(object obj) => obj is DocumentLogPosition p && p.value == value;
        public override int GetHashCode() => value;
        public override string ToString() => value.ToString();

        public static int operator -(DocumentLogPosition a, DocumentLogPosition b) => a.value - b.value;
        public static DocumentLogPosition operator +(DocumentLogPosition a, int b) => new DocumentLogPosition(a.value + b);
        public static bool operator ==(DocumentLogPosition a, DocumentLogPosition b) => a.value == b.value;
        public static bool operator !=(DocumentLogPosition a, DocumentLogPosition b) => a.value != b.value;
        public static bool operator <(DocumentLogPosition a, DocumentLogPosition b) => a.value < b.value;
        public static bool operator >(DocumentLogPosition a, DocumentLogPosition b) => a.value > b.value;
        public static bool operator <=(DocumentLogPosition a, DocumentLogPosition b) => a.value <= b.value;
        public static bool operator >=(DocumentLogPosition a, DocumentLogPosition b) => a.value >= b.value;
    }

    /// <summary>A position in a given story.</summary>
    public class DocumentModelPosition
    {
        internal DocumentModelPosition(PieceTable pieceTable, DocumentLogPosition logPosition)
        {
            PieceTable = pieceTable;
            LogPosition = logPosition;
        }

        internal PieceTable PieceTable { get; }
        public DocumentLogPosition LogPosition { get; }
    }

    /// <summary>The stretch of text a command works on.</summary>
    public class RunInfo
    {
        internal RunInfo(DocumentModelPosition start, DocumentModelPosition end)
        {
            Start = start;
            End = end;
        }

        public DocumentModelPosition Start { get; internal set; }
        public DocumentModelPosition End { get; internal set; }
    }

    /// <summary>Target of a hyperlink as the hyperlink dialog edits it.</summary>
    public class HyperlinkInfo
    {
        internal string NavigateUri { get; set; }
        internal string Anchor { get; set; }
        internal string ToolTip { get; set; }
        internal string Target { get; set; }
    }

    /// <summary>Whether a hyperlink keeps the text it is put on or gets the text typed in the dialog.</summary>
    public enum TextToDisplaySource { ExistingText, NewText }

    public class SelectionItem
    {
        internal SelectionItem(int start, int end)
        {
            NormalizedStart = new DocumentLogPosition(Math.Min(start, end));
            NormalizedEnd = new DocumentLogPosition(Math.Max(start, end));
        }

        public DocumentLogPosition NormalizedStart { get; }
        public DocumentLogPosition NormalizedEnd { get; }
    }

    /// <summary>The selection of the active story: an anchor end and the caret end.</summary>
    public class Selection
    {
        internal Selection(DocumentModel documentModel)
        {
            DocumentModel = documentModel;
            PieceTable = documentModel.MainPieceTable;
        }

        internal DocumentModel DocumentModel { get; }
        internal PieceTable PieceTable { get; set; }
        internal int Start { get; private set; }
        internal int End { get; private set; }
        internal int NormalizedStart => Math.Min(Start, End);
        internal int NormalizedEnd => Math.Max(Start, End);
        internal int Length => NormalizedEnd - NormalizedStart;

        /// <summary>
        /// This always holds exactly one item and is built anew on each read, so changes to the
        /// list are lost; DevExpress's selection can hold several ranges.
        /// </summary>
        internal List<SelectionItem> Items => new List<SelectionItem> { new SelectionItem(Start, End) };

        internal void SetSelection(int start, int end)
        {
            int max = PieceTable.Length;
            start = Math.Max(0, Math.Min(start, max));
            end = Math.Max(0, Math.Min(end, max));
            if (start == Start && end == End) return;
            Start = start;
            End = end;
            DocumentModel.RaiseSelectionChanged();
        }

        internal void OnInserted(int position, int length)
        {
            if (Start >= position) Start += length;
            if (End >= position) End += length;
        }

        internal void OnDeleted(int position, int length)
        {
            int Map(int p) => p <= position ? p : (p >= position + length ? p - length : position);
            Start = Map(Start);
            End = Map(End);
        }
    }

    /// <summary>Page settings of a section, kept in points.</summary>
    internal class SectionSettings
    {
        internal PaperKind PaperKind = PaperKind.A4;
        internal bool Landscape;
        internal float PageWidth = 595.3f, PageHeight = 841.9f;
        internal float MarginLeft = 85f, MarginRight = 85f, MarginTop = 70.9f, MarginBottom = 70.9f;

        internal SectionSettings Clone() => (SectionSettings)MemberwiseClone();
    }

    /// <summary>Undo and redo by whole-document snapshots; a transaction keeps one snapshot for all its changes.</summary>
    public class History
    {
        private const int Depth = 100;
        private readonly DocumentModel documentModel;
        private readonly List<ModelState> undo = new List<ModelState>();
        private readonly Stack<ModelState> redo = new Stack<ModelState>();
        private int transactionLevel;
        private bool savedInTransaction;
        private int suspended;

        internal History(DocumentModel documentModel) { this.documentModel = documentModel; }

        internal bool CanUndo => undo.Count > 0;
        internal bool CanRedo => redo.Count > 0;

        public void BeginTransaction()
        {
            if (transactionLevel++ == 0) savedInTransaction = false;
        }

        public void EndTransaction()
        {
            if (transactionLevel > 0) transactionLevel--;
        }

        /// <summary>Called by the model before each change.</summary>
        internal void BeforeChange()
        {
            if (suspended > 0) return;
            if (transactionLevel > 0)
            {
                if (savedInTransaction) return;
                savedInTransaction = true;
            }
            undo.Add(documentModel.CaptureState());
            if (undo.Count > Depth) undo.RemoveAt(0);
            redo.Clear();
        }

        internal void Undo()
        {
            if (!CanUndo) return;
            var state = undo[undo.Count - 1];
            undo.RemoveAt(undo.Count - 1);
            redo.Push(documentModel.CaptureState());
            Restore(state);
        }

        internal void Redo()
        {
            if (!CanRedo) return;
            undo.Add(documentModel.CaptureState());
            Restore(redo.Pop());
        }

        public void SmartClear() => Clear();

        internal void Clear()
        {
            undo.Clear();
            redo.Clear();
        }

        /// <summary>Runs a change that is not recorded (loading a document).</summary>
        internal void RunUnrecorded(Action action)
        {
            suspended++;
            try { action(); }
            finally { suspended--; }
        }

        private void Restore(ModelState state) => RunUnrecorded(() => documentModel.RestoreState(state));
    }

    /// <summary>
    /// A snapshot keeps only the main story and the two selection ends, so undo and redo restore no
    /// other story, section settings or default formatting, and always make the main story active
    /// again; DevExpress's history undoes changes in any story.
    /// </summary>
    internal class ModelState
    {
        internal PieceTableState Main;
        internal int SelectionStart, SelectionEnd;
    }

    /// <summary>The whole document: main story, selection, history, default formatting and sections.</summary>
    public class DocumentModel
    {
        private int updateCount;
        private bool contentChangedInUpdate, selectionChangedInUpdate;
        private int commentSequence;

        internal DocumentModel()
        {
            MainPieceTable = new PieceTable(this);
            ActivePieceTable = MainPieceTable;
            History = new History(this);
            Selection = new Selection(this);
        }

        public PieceTable MainPieceTable { get; }
        internal PieceTable ActivePieceTable { get; private set; }
        public History History { get; }
        public Selection Selection { get; }
        internal CharacterFormatting DefaultCharacterFormatting { get; set; } = CharacterFormatting.Default;
        internal List<SectionSettings> Sections { get; } = new List<SectionSettings> { new SectionSettings() };
        internal bool IsUpdateLocked => updateCount > 0;

        internal event EventHandler ContentChanged;
        internal event EventHandler SelectionChanged;

        public void BeginUpdate() => updateCount++;

        public void EndUpdate()
        {
            if (updateCount == 0 || --updateCount > 0) return;
            if (contentChangedInUpdate) { contentChangedInUpdate = false; ContentChanged?.Invoke(this, EventArgs.Empty); }
            if (selectionChangedInUpdate) { selectionChangedInUpdate = false; SelectionChanged?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>Makes another story the one the selection and typing work in.</summary>
        internal void SetActivePieceTable(PieceTable pieceTable, int caret = 0)
        {
            ActivePieceTable = pieceTable;
            Selection.PieceTable = pieceTable;
            Selection.SetSelection(caret, caret);
            RaiseSelectionChanged();
        }

        internal int NextCommentSequence() => ++commentSequence;

        internal void RaiseContentChanged()
        {
            if (updateCount > 0) contentChangedInUpdate = true;
            else ContentChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseSelectionChanged()
        {
            if (updateCount > 0) selectionChangedInUpdate = true;
            else SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void OnTextInserted(PieceTable pieceTable, int position, int length)
        {
            if (Selection.PieceTable == pieceTable) Selection.OnInserted(position, length);
            RaiseContentChanged();
            RaiseSelectionChanged();
        }

        internal void OnTextDeleted(PieceTable pieceTable, int position, int length)
        {
            if (Selection.PieceTable == pieceTable) Selection.OnDeleted(position, length);
            RaiseContentChanged();
            RaiseSelectionChanged();
        }

        internal ModelState CaptureState() => new ModelState { Main = MainPieceTable.CaptureState(), SelectionStart = Selection.Start, SelectionEnd = Selection.End };

        internal void RestoreState(ModelState state)
        {
            MainPieceTable.RestoreState(state.Main);
            ActivePieceTable = MainPieceTable;
            Selection.PieceTable = MainPieceTable;
            Selection.SetSelection(state.SelectionStart, state.SelectionEnd);
            RaiseContentChanged();
        }

        /// <summary>Replaces the whole content by that of another model (a loaded file); not recorded in the history.</summary>
        internal void ReplaceContent(DocumentModel source)
        {
            History.RunUnrecorded(() =>
            {
                MainPieceTable.RestoreState(source.MainPieceTable.CaptureState());
                DefaultCharacterFormatting = source.DefaultCharacterFormatting;
                Sections.Clear();
                Sections.AddRange(source.Sections.Select(s => s.Clone()));
                ActivePieceTable = MainPieceTable;
                Selection.PieceTable = MainPieceTable;
                Selection.SetSelection(0, 0);
            });
            History.Clear();
            RaiseContentChanged();
        }
    }
}
