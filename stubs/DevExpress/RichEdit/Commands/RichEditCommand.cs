// Stand-in for DevExpress XtraRichEdit's command system (DevExpress.Utils.Commands, DevExpress.XtraRichEdit.Commands,
// .Localization, .Layout): the command base classes with their UI state, the ids and the string ids the editors use.
// Written from the callers in this tree.
using System.Linq;
using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Layout;
using DevExpress.XtraRichEdit.Localization;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.Utils.Commands
{
    public interface ICommandUIState
    {
        bool Enabled { get; set; }
        object EditValue { get; set; }
    }

    public class DefaultCommandUIState : ICommandUIState
    {
        public bool Enabled { get; set; } = true;
        public object EditValue { get; set; }
    }
}

namespace DevExpress.XtraRichEdit.Localization
{
    public enum XtraRichEditStringId
    {
        None, Caption_Hyperlink, DialogFontDlg_FormCaption, StatusBarTooltip_FontDialog, RemoveFormattingMenuText, WindowText_RemoveFormatting,
    }
}

namespace DevExpress.XtraRichEdit.Layout
{
    public enum DocumentLayoutDetailsLevel { None, Row, Character }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId
    {
        None, Undo, Redo, CutSelection, PasteSelection, Find, Replace, ShowPasteSpecialForm, ClearFormatting, CheckSpelling,
        InsertSymbol, ShowSymbolForm, InsertNonBreakingSpace, ShowHyperlinkForm, EditHyperlink, RemoveHyperlinkField, ToggleFontUnderline,
        NewComment, DeleteOneComment, DeleteAllComments, DeleteAllCommentsShown, ToolsTableCommandGroup,
    }

    public enum MultiCommandExecutionMode { ExecuteFirstAvailable, ExecuteAllAvailable }
    public enum MultiCommandUpdateUIStateMode { EnableIfAnyAvailable }

    /// <summary>An editor command: its state says whether it may run; running it changes the editor's document.</summary>
    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control) { Control = control; }

        public IRichEditControl Control { get; }
        public virtual RichEditCommandId Id => RichEditCommandId.None;
        public virtual XtraRichEditStringId MenuCaptionStringId => XtraRichEditStringId.None;
        public virtual XtraRichEditStringId DescriptionStringId => XtraRichEditStringId.None;
        public virtual string ImageName => null;
        public virtual bool ShowsModalDialog => false;

        internal NativeDocument NativeDocument => Control.Document as NativeDocument;
        protected internal DocumentModel DocumentModel => NativeDocument?.Model;
        protected PieceTable ActivePieceTable => DocumentModel.ActivePieceTable;
        protected PieceTable MainPieceTable => DocumentModel.MainPieceTable;
        /// <summary>Whether running the command edits the document (such a command is off in a read-only editor).</summary>
        protected virtual bool ChangesDocument => true;

        public virtual bool CanExecute()
        {
            var state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            return state.Enabled;
        }

        public virtual void Execute()
        {
            var state = CreateDefaultCommandUIState();
            UpdateUIState(state);
            if (state.Enabled) ForceExecute(state);
        }

        public virtual void ForceExecute(ICommandUIState state) => ExecuteCore();

        protected virtual void ExecuteCore() { }

        public virtual ICommandUIState CreateDefaultCommandUIState() => new DefaultCommandUIState();

        public void UpdateUIState(ICommandUIState state) => UpdateUIStateCore(state);

        protected virtual void UpdateUIStateCore(ICommandUIState state)
        {
            state.Enabled = !(ChangesDocument && Control.ReadOnly);
        }

        /// <summary>The selection of the active story as a range.</summary>
        internal DocumentRange Selection => Control.Document.Selection;
        internal NativeSubDocument ActiveDocument => (NativeSubDocument)NativeDocument.ActiveSubDocument;

        /// <summary>Puts text in place of the selection, as one undo step; the caret ends after it.</summary>
        internal DocumentRange ReplaceSelection(string text)
        {
            var selection = DocumentModel.Selection;
            var pieceTable = ActivePieceTable;
            DocumentModel.History.BeginTransaction();
            try
            {
                int start = selection.NormalizedStart;
                var format = pieceTable.InputFormatting != null && pieceTable.InputPosition == start ? null : selection.Length > 0 ? pieceTable.GetCharacterFormatting(start) : null;
                pieceTable.Delete(start, selection.Length);
                int length = pieceTable.InsertText(start, text, format);
                selection.SetSelection(start + length, start + length);
                return ActiveDocument.CreateRange(start, length);
            }
            finally { DocumentModel.History.EndTransaction(); }
        }
    }

    /// <summary>A command that is never available (an id the stand-in does not carry out).</summary>
    public class NoneCommand : RichEditCommand
    {
        public NoneCommand(IRichEditControl control) : base(control) { }
        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = false;
    }

    /// <summary>Runs several commands as one.</summary>
    public abstract class MultiCommand : RichEditCommand
    {
        private bool created;

        protected MultiCommand(IRichEditControl control) : base(control) { }

        public List<RichEditCommand> Commands { get; } = new List<RichEditCommand>();
        protected virtual MultiCommandExecutionMode ExecutionMode => MultiCommandExecutionMode.ExecuteFirstAvailable;
        protected virtual MultiCommandUpdateUIStateMode UpdateUIStateMode => MultiCommandUpdateUIStateMode.EnableIfAnyAvailable;

        protected abstract void CreateCommands();

        private void EnsureCommands()
        {
            if (created) return;
            created = true;
            CreateCommands();
        }

        public override void ForceExecute(ICommandUIState state)
        {
            EnsureCommands();
            foreach (var command in Commands)
            {
                if (!command.CanExecute()) continue;
                command.ForceExecute(command.CreateDefaultCommandUIState());
                if (ExecutionMode == MultiCommandExecutionMode.ExecuteFirstAvailable) break;
            }
        }

        protected override void UpdateUIStateCore(ICommandUIState state)
        {
            EnsureCommands();
            var available = Commands.Select(c => c.CanExecute()).ToList();
            state.Enabled = UpdateUIStateMode == MultiCommandUpdateUIStateMode.EnableIfAnyAvailable ? available.Any(a => a) : available.All(a => a);
        }
    }

    /// <summary>A command that moves the caret (or the selection's end) to a position it works out.</summary>
    public abstract class RichEditSelectionCommand : RichEditCommand
    {
        protected RichEditSelectionCommand(IRichEditControl control) : base(control) { }

        protected override bool ChangesDocument => false;
        protected virtual bool ExtendSelection => false;
        protected virtual bool TreatStartPositionAsCurrent => false;
        protected virtual bool TryToKeepCaretX => false;
        protected virtual DocumentLayoutDetailsLevel UpdateCaretPositionBeforeChangeSelectionDetailsLevel => DocumentLayoutDetailsLevel.None;
        protected abstract bool CanChangePosition(DocumentModelPosition pos);
        protected abstract DocumentLogPosition ChangePosition(DocumentModelPosition pos);

        /// <summary>
        /// The move works on log positions only: TryToKeepCaretX and the layout details level are
        /// read nowhere, so a vertical move keeps no caret column here, unlike DevExpress, which
        /// uses them to keep the caret's horizontal place.
        /// </summary>
        protected override void ExecuteCore()
        {
            var selection = DocumentModel.Selection;
            var current = new DocumentModelPosition(ActivePieceTable, new DocumentLogPosition(TreatStartPositionAsCurrent ? selection.NormalizedStart : selection.End));
            if (!CanChangePosition(current)) return;
            int target = ChangePosition(current).ToInt();
            selection.SetSelection(ExtendSelection ? selection.Start : target, target);
        }
    }
}
