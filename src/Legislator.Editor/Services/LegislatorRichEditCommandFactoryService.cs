/*
 * Supplies the rich edit control's commands, swapping in Legislator command classes for a fixed
 * set of command IDs and leaving every other ID to the service it wraps. Each request builds a new
 * command bound to the control given at construction.
 */
using DevExpress.Utils;
using DevExpress.XtraRichEdit;
using Legislator.Editor.Commands;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;

namespace Legislator.Editor.Services {
    /// <summary>
    /// The wrapped service is kept so that IDs not replaced here keep the control's existing
    /// behaviour.
    /// </summary>
    class LegislatorRichEditCommandFactoryService : IRichEditCommandFactoryService {
        readonly IRichEditCommandFactoryService service;
        readonly RichEditControl control;

        /// <summary>
        /// Both arguments must be non-null; Guard.ArgumentNotNull throws at construction rather
        /// than at the first command request.
        /// </summary>
        public LegislatorRichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service) {
            Guard.ArgumentNotNull(control, "control");
            Guard.ArgumentNotNull(service, "service");
            this.control = control;
            this.service = service;
        }
        /// <summary>
        /// The IDs are compared in order and the first match wins; each match returns a new command
        /// instance rather than a cached one.
        /// </summary>
        public RichEditCommand CreateCommand(RichEditCommandId id) {
            if (id == RichEditCommandId.PasteSelection)
                return new LegislatorPasteSelectionCommand(control);

            if (id == RichEditCommandId.Redo)
                return new LegislatorRedoCommand(control);
            if (id == RichEditCommandId.Undo)
                return new LegislatorUndoCommand(control);
            if (id == RichEditCommandId.Find)
                return new LegislatorFindCommand(control);
            if (id == RichEditCommandId.Replace)
                return new LegislatorReplaceCommand(control);
            if (id == RichEditCommandId.ShowPasteSpecialForm)
                return new LegislatorShowPasteSpecialFormCommand(control);
            if (id == RichEditCommandId.ClearFormatting)
                return new LegislatorClearFormattingCommand(control);
            if (id == RichEditCommandId.CheckSpelling)
                return new LegislatorCheckSpellingCommand(control);
            if (id == RichEditCommandId.InsertSymbol)
                return new LegislatorInsertSymbolCommand(control);
            if (id == RichEditCommandId.ShowSymbolForm)
                return new LegislatorShowSymbolFormCommand(control);
            if (id == RichEditCommandId.InsertNonBreakingSpace)
                return new LegislatorInsertNonBreakingSpaceCommand(control);
            if (id == RichEditCommandId.ShowHyperlinkForm)
                return new LegislatorHyperlinkCommand(control);
            if (id == RichEditCommandId.ToggleFontUnderline)
                return new LegislatorToggleFontUnderlineCommand(control);
            if (id == RichEditCommandId.EditHyperlink)
                return new LegislatorEditHyperlinkCommand(control);

            if (id == RichEditCommandId.NewComment)
                return new LegislatorCreateAndSelectCommentCommand(control);
            if (id == RichEditCommandId.DeleteAllComments)
                return new LegislatorDeleteAllCommentsCommand(control);
            if (id == RichEditCommandId.DeleteOneComment)
                return new LegislatorDeleteOneCommentCommand(control);
            if (id == RichEditCommandId.DeleteAllCommentsShown)
                return new LegislatorDeleteAllCommentsShownCommand(control);

            if (id == RichEditCommandId.CutSelection)
                return new LegislatorCutSelectionCommand(control);

            // Fallback for every other ID, so the control's default commands stay available.
            return service.CreateCommand(id);
        }
    }
}
