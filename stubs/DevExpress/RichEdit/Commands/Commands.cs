// Stand-in for DevExpress XtraRichEdit's editing commands (DevExpress.XtraRichEdit.Commands, .Commands.Internal):
// undo, clipboard, find and replace, formatting, symbols, hyperlinks, comments and spell checking, each done on the
// stand-in's document. The dialogs are plain prompts. Written from the callers in this tree.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit.Commands
{
    public class UndoCommand : RichEditCommand
    {
        public UndoCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() => DocumentModel.History.Undo();
        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && DocumentModel.History.CanUndo;
    }

    public class RedoCommand : RichEditCommand
    {
        public RedoCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() => DocumentModel.History.Redo();
        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && DocumentModel.History.CanRedo;
    }

    public class CutSelectionCommand : RichEditCommand
    {
        public CutSelectionCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() => NativeDocument.Cut();
        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && Selection.Length > 0;
    }

    public class PasteSelectionCommand : RichEditCommand
    {
        public PasteSelectionCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() => NativeDocument.Paste();
    }

    /// <summary>Asks for a text and selects its next occurrence after the caret (from the start when none follows).</summary>
    public class FindCommand : RichEditCommand
    {
        public FindCommand(IRichEditControl control) : base(control) { }
        protected override bool ChangesDocument => false;

        protected override void ExecuteCore()
        {
            var answer = Prompt.Ask(Control.Owner, "Znajdź", ("Znajdź:", Control.Document.GetText(Selection)));
            if (answer == null || answer[0].Length == 0) return;
            var matches = ActiveDocument.FindAll(answer[0]);
            var next = matches.FirstOrDefault(m => m.Start.ToInt() >= DocumentModel.Selection.NormalizedEnd) ?? matches.FirstOrDefault();
            if (next != null) Control.Document.Selection = next;
            else MessageBox.Show(Control.Owner, "Nie znaleziono: " + answer[0], "Znajdź");
        }
    }

    /// <summary>Asks for a text and its replacement and replaces every occurrence.</summary>
    public class ReplaceCommand : RichEditCommand
    {
        public ReplaceCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            var answer = Prompt.Ask(Control.Owner, "Zamień", ("Znajdź:", Control.Document.GetText(Selection)), ("Zamień na:", string.Empty));
            if (answer == null || answer[0].Length == 0) return;
            int count = ActiveDocument.ReplaceAll(answer[0], answer[1]);
            MessageBox.Show(Control.Owner, "Zamieniono: " + count, "Zamień");
        }
    }

    /// <summary>Gives the selection (or, with none, the caret's paragraph) the document's default character formatting.</summary>
    public class ClearFormattingCommand : RichEditCommand
    {
        public ClearFormattingCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            var document = ActiveDocument;
            var range = Selection.Length > 0 ? Selection : document.Paragraphs.Get(Control.Document.CaretPosition).Range;
            var properties = (NativeCharacterProperties)document.BeginUpdateCharacters(range);
            try { properties.Reset(); }
            finally { document.EndUpdateCharacters(properties); }
        }
    }

    /// <summary>Selects the next word the editor's spell checker does not know and offers its suggestions.</summary>
    public class CheckSpellingCommand : RichEditCommand
    {
        public CheckSpellingCommand(IRichEditControl control) : base(control) { }

        private XtraSpellChecker.SpellChecker SpellChecker => (Control as RichEditControl)?.SpellChecker;

        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && SpellChecker != null;

        protected override void ExecuteCore()
        {
            var text = ActivePieceTable.Text;
            var words = Regex.Matches(text, @"[\p{L}]+").Cast<Match>().ToList();
            int from = DocumentModel.Selection.NormalizedEnd;
            var wrong = words.Where(w => w.Index >= from).Concat(words.Where(w => w.Index < from)).FirstOrDefault(w => !SpellChecker.IsCorrect(w.Value));
            if (wrong == null)
            {
                MessageBox.Show(Control.Owner, "Sprawdzanie pisowni zakończone.", "Pisownia");
                return;
            }
            var range = ActiveDocument.CreateRange(wrong.Index, wrong.Length);
            Control.Document.Selection = range;
            var suggestions = SpellChecker.GetSuggestions(wrong.Value);
            var answer = Prompt.Ask(Control.Owner, "Pisownia", ("Zamień „" + wrong.Value + "” na:", suggestions.FirstOrDefault() ?? wrong.Value));
            if (answer != null && answer[0] != wrong.Value) ActiveDocument.Replace(range, answer[0]);
        }
    }

    /// <summary>Inserts the symbol given as the state's edit value.</summary>
    public class InsertSymbolCommand : RichEditCommand
    {
        public InsertSymbolCommand(IRichEditControl control) : base(control) { }

        public override void ForceExecute(ICommandUIState state)
        {
            var symbol = state?.EditValue?.ToString();
            if (!string.IsNullOrEmpty(symbol)) ReplaceSelection(symbol);
        }
    }

    /// <summary>Asks for a symbol (the character itself, or its hexadecimal code) and inserts it.</summary>
    public class ShowSymbolFormCommand : RichEditCommand
    {
        public ShowSymbolFormCommand(IRichEditControl control) : base(control) { }
        public override bool ShowsModalDialog => true;

        protected override void ExecuteCore()
        {
            var answer = Prompt.Ask(Control.Owner, "Symbol", ("Znak lub jego kod (np. 00A7):", string.Empty));
            if (answer == null || answer[0].Length == 0) return;
            // An answer of four or more characters that parses as hexadecimal becomes the single
            // character with that code. A word made only of hex letters, such as "face", is
            // therefore taken as a code and not as text. Shorter answers are inserted as typed.
            string symbol = answer[0].Length >= 4 && int.TryParse(answer[0], System.Globalization.NumberStyles.HexNumber, null, out int code) ? ((char)code).ToString() : answer[0];
            ReplaceSelection(symbol);
        }
    }

    public class InsertNonBreakingSpaceCommand : RichEditCommand
    {
        public InsertNonBreakingSpaceCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() => ReplaceSelection("\u00A0");
    }

    /// <summary>Asks for a hyperlink's text and address; creates the link on the selection or changes the link at the caret.</summary>
    public class ShowHyperlinkFormCoreCommand : RichEditCommand
    {
        public ShowHyperlinkFormCoreCommand(IRichEditControl control) : base(control) { }
        public override bool ShowsModalDialog => true;

        internal Hyperlink HyperlinkAtCaret =>
            ActiveDocument.Hyperlinks.Get(Selection).FirstOrDefault();

        protected override void ExecuteCore()
        {
            var link = HyperlinkAtCaret;
            var range = link?.Range ?? Selection;
            string text = Control.Document.GetText(range);
            var answer = Prompt.Ask(Control.Owner, "Hiperłącze", ("Tekst:", text), ("Adres:", link?.NavigateUri ?? string.Empty));
            if (answer == null || answer[1].Length == 0) return;
            var info = new HyperlinkInfo { NavigateUri = answer[1] };
            var source = answer[0] == text ? TextToDisplaySource.ExistingText : TextToDisplaySource.NewText;
            var runInfo = new RunInfo(new DocumentModelPosition(ActivePieceTable, new DocumentLogPosition(range.Start.ToInt())), new DocumentModelPosition(ActivePieceTable, new DocumentLogPosition(range.End.ToInt())));
            if (link != null) ChangeHyperlink(info, source, runInfo, answer[0]);
            else CreateHyperlink(info, source, runInfo, answer[0]);
        }

        /// <summary>Puts a new link on the run (giving it the text first when the text is new); the run ends up spanning the link.</summary>
        protected virtual void CreateHyperlink(HyperlinkInfo hyperlinkInfo, TextToDisplaySource source, RunInfo runInfo, string text)
        {
            DocumentModel.History.BeginTransaction();
            try
            {
                SetText(source, runInfo, text);
                ActivePieceTable.AddAnchor(new HyperlinkAnchor { StartPosition = runInfo.Start.LogPosition.ToInt(), Length = runInfo.End.LogPosition - runInfo.Start.LogPosition, NavigateUri = hyperlinkInfo.NavigateUri, Anchor = hyperlinkInfo.Anchor, ToolTip = hyperlinkInfo.ToolTip, Target = hyperlinkInfo.Target });
            }
            finally { DocumentModel.History.EndTransaction(); }
        }

        /// <summary>Gives the link at the run its new address (and text when the text is new).</summary>
        protected virtual void ChangeHyperlink(HyperlinkInfo hyperlinkInfo, TextToDisplaySource source, RunInfo runInfo, string text)
        {
            var anchor = ActivePieceTable.Hyperlinks.FirstOrDefault(a => a.StartPosition == runInfo.Start.LogPosition.ToInt());
            DocumentModel.History.BeginTransaction();
            try
            {
                DocumentModel.History.BeforeChange();
                SetText(source, runInfo, text);
                if (anchor == null) return;
                anchor.NavigateUri = hyperlinkInfo.NavigateUri;
                anchor.Anchor = hyperlinkInfo.Anchor ?? anchor.Anchor;
                anchor.StartPosition = runInfo.Start.LogPosition.ToInt();
                anchor.Length = runInfo.End.LogPosition - runInfo.Start.LogPosition;
                DocumentModel.RaiseContentChanged();
            }
            finally { DocumentModel.History.EndTransaction(); }
        }

        private void SetText(TextToDisplaySource source, RunInfo runInfo, string text)
        {
            if (source != TextToDisplaySource.NewText || string.IsNullOrEmpty(text)) return;
            int start = runInfo.Start.LogPosition.ToInt();
            ActiveDocument.Replace(ActiveDocument.CreateRange(start, runInfo.End.LogPosition - runInfo.Start.LogPosition), text);
            runInfo.End = new DocumentModelPosition(ActivePieceTable, new DocumentLogPosition(start + text.Replace("\r\n", "\r").Length));
        }
    }

    public class ShowHyperlinkFormCommand : ShowHyperlinkFormCoreCommand
    {
        public ShowHyperlinkFormCommand(IRichEditControl control) : base(control) { }
    }

    /// <summary>The hyperlink dialog for the link at the caret.</summary>
    public class EditHyperlinkCommand : ShowHyperlinkFormCoreCommand
    {
        public EditHyperlinkCommand(IRichEditControl control) : base(control) { }

        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && HyperlinkAtCaret != null;
    }

    /// <summary>Removes the hyperlink at the caret and keeps its text.</summary>
    public class RemoveHyperlinkFieldCommand : ShowHyperlinkFormCoreCommand
    {
        public RemoveHyperlinkFieldCommand(IRichEditControl control) : base(control) { }

        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && HyperlinkAtCaret != null;

        protected override void ExecuteCore()
        {
            var link = HyperlinkAtCaret;
            if (link != null) ActiveDocument.Hyperlinks.Remove(link);
        }
    }

    /// <summary>Switches single underline on the selection (or the text typed next) on or off.</summary>
    public class ToggleFontUnderlineCommand : RichEditCommand
    {
        public ToggleFontUnderlineCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            var document = ActiveDocument;
            var properties = document.BeginUpdateCharacters(Selection);
            try { properties.Underline = properties.Underline == UnderlineType.None ? UnderlineType.Single : UnderlineType.None; }
            finally { document.EndUpdateCharacters(properties); }
        }
    }

    /// <summary>Adds a comment on the selection, by the Windows user, and moves editing into its text.</summary>
    public class NewCommentCommand : RichEditCommand
    {
        public NewCommentCommand(IRichEditControl control) : base(control) { }

        protected override void ExecuteCore()
        {
            DocumentModel.BeginUpdate();
            try
            {
                int start = DocumentModel.Selection.NormalizedStart, end = DocumentModel.Selection.NormalizedEnd;
                if (ActivePieceTable.IsComment)
                {
                    int index = FindActiveCommentIndex();
                    end = CalculateCommentEnd(index).ToInt();
                    start = MainPieceTable.Comments[index].StartPosition;
                    ChangeActivePieceTableViaHistory(new DocumentLogPosition(end));
                }
                var comment = MainPieceTable.CreateComment(new DocumentLogPosition(start), end - start, Environment.UserName, DateTime.Now, new CommentContentType(DocumentModel));
                ChangeActivePieceTable(comment.Content.PieceTable, CalculateCommentSection(new DocumentLogPosition(start)));
            }
            finally { DocumentModel.EndUpdate(); }
        }

        /// <summary>The index of the comment whose text is being edited.</summary>
        protected int FindActiveCommentIndex() => MainPieceTable.Comments.FindIndex(c => c.Content.PieceTable == ActivePieceTable);

        protected DocumentLogPosition CalculateCommentEnd(int index) => MainPieceTable.Comments[index].End;

        /// <summary>Goes back to the main text with the caret at the position.</summary>
        protected void ChangeActivePieceTableViaHistory(DocumentLogPosition position) => DocumentModel.SetActivePieceTable(MainPieceTable, position.ToInt());

        /// <summary>Makes the story the one being edited, caret at its end.</summary>
        protected void ChangeActivePieceTable(PieceTable pieceTable, int sectionIndex) => DocumentModel.SetActivePieceTable(pieceTable, pieceTable.Length);

        /// <summary>The section holding the position (the stand-in's documents have one).</summary>
        protected int CalculateCommentSection(DocumentLogPosition position) => 0;
    }

    /// <summary>Deletes the comment being edited or the one over the caret.</summary>
    public class DeleteOneCommentCommand : RichEditCommand
    {
        public DeleteOneCommentCommand(IRichEditControl control) : base(control) { }

        private Model.Comment Target
        {
            get
            {
                if (ActivePieceTable.IsComment) return MainPieceTable.Comments.FirstOrDefault(c => c.Content.PieceTable == ActivePieceTable);
                int caret = DocumentModel.Selection.End;
                return MainPieceTable.Comments.FirstOrDefault(c => c.StartPosition <= caret && caret <= c.EndPosition);
            }
        }

        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && Target != null;

        protected override void ExecuteCore()
        {
            var comment = Target;
            if (comment == null) return;
            if (ActivePieceTable.IsComment) DocumentModel.SetActivePieceTable(MainPieceTable, comment.EndPosition);
            MainPieceTable.RemoveAnchor(comment);
        }
    }

    public class DeleteAllCommentsCommand : RichEditCommand
    {
        public DeleteAllCommentsCommand(IRichEditControl control) : base(control) { }

        protected override void UpdateUIStateCore(ICommandUIState state) => state.Enabled = !Control.ReadOnly && MainPieceTable.Comments.Count > 0;

        protected override void ExecuteCore()
        {
            if (ActivePieceTable.IsComment) DocumentModel.SetActivePieceTable(MainPieceTable, 0);
            DocumentModel.History.BeginTransaction();
            try { foreach (var comment in MainPieceTable.Comments) MainPieceTable.RemoveAnchor(comment); }
            finally { DocumentModel.History.EndTransaction(); }
        }
    }

    /// <summary>Deletes the comments shown (the stand-in shows every comment).</summary>
    public class DeleteAllCommentsShownCommand : DeleteAllCommentsCommand
    {
        public DeleteAllCommentsShownCommand(IRichEditControl control) : base(control) { }
    }
}

namespace DevExpress.XtraRichEdit.Commands.Internal
{
    using DevExpress.XtraRichEdit.API.Internal.IDOM;

    /// <summary>Asks which of the clipboard's formats to paste (formatted or plain text) and pastes it.</summary>
    public class ShowPasteSpecialFormCommand : RichEditCommand
    {
        public ShowPasteSpecialFormCommand(IRichEditControl control) : base(control) { }
        public override bool ShowsModalDialog => true;

        protected override void ExecuteCore()
        {
            bool rich = Clipboard.ContainsData(DataFormats.Rtf);
            if (!rich && !Clipboard.ContainsText()) return;
            int choice = rich ? Prompt.Choose(Control.Owner, "Wklej specjalnie", "Tekst sformatowany (RTF)", "Tekst niesformatowany") : 1;
            if (choice < 0) return;
            if (choice == 0) NativeDocument.Paste();
            else ReplaceSelection(Clipboard.GetText(TextDataFormat.UnicodeText));
        }
    }
}
