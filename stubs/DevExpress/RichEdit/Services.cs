// Stand-in for DevExpress's editor services (DevExpress.Services, DevExpress.XtraRichEdit.Services): the keyboard
// handler and the command factory that an editor asks for and that a program may replace or wrap. The default
// keyboard handler edits the stand-in's document through the editor's commands. Written from the callers in this tree.
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.Services
{
    /// <summary>
    /// Defines the keyboard handler and command factory services an editor looks up by type: the
    /// wrapper forwards each key event to the service it wraps, and the factory maps a command id
    /// to a new command bound to one editor.
    /// </summary>
    public interface IKeyboardHandlerService
    {
        void OnKeyDown(KeyEventArgs e);
        void OnKeyUp(KeyEventArgs e);
        void OnKeyPress(KeyPressEventArgs e);
    }

    /// <summary>Passes every key to the wrapped service; a subclass takes the keys it wants first.</summary>
    public class KeyboardHandlerServiceWrapper : IKeyboardHandlerService
    {
        public KeyboardHandlerServiceWrapper(IKeyboardHandlerService service) { Service = service; }

        public IKeyboardHandlerService Service { get; }

        public virtual void OnKeyDown(KeyEventArgs e) => Service?.OnKeyDown(e);
        public virtual void OnKeyUp(KeyEventArgs e) => Service?.OnKeyUp(e);
        public virtual void OnKeyPress(KeyPressEventArgs e) => Service?.OnKeyPress(e);
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    public interface IRichEditCommandFactoryService
    {
        RichEditCommand CreateCommand(RichEditCommandId id);
    }

    /// <summary>Creates the editor's own command for an id.</summary>
    public class RichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly IRichEditControl control;

        public RichEditCommandFactoryService(IRichEditControl control) { this.control = control; }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            switch (id)
            {
                case RichEditCommandId.Undo: return new UndoCommand(control);
                case RichEditCommandId.Redo: return new RedoCommand(control);
                case RichEditCommandId.CutSelection: return new CutSelectionCommand(control);
                case RichEditCommandId.PasteSelection: return new PasteSelectionCommand(control);
                case RichEditCommandId.Find: return new FindCommand(control);
                case RichEditCommandId.Replace: return new ReplaceCommand(control);
                case RichEditCommandId.ShowPasteSpecialForm: return new Commands.Internal.ShowPasteSpecialFormCommand(control);
                case RichEditCommandId.ClearFormatting: return new ClearFormattingCommand(control);
                case RichEditCommandId.CheckSpelling: return new CheckSpellingCommand(control);
                case RichEditCommandId.InsertSymbol: return new InsertSymbolCommand(control);
                case RichEditCommandId.ShowSymbolForm: return new ShowSymbolFormCommand(control);
                case RichEditCommandId.InsertNonBreakingSpace: return new InsertNonBreakingSpaceCommand(control);
                case RichEditCommandId.ShowHyperlinkForm: return new ShowHyperlinkFormCommand(control);
                case RichEditCommandId.EditHyperlink: return new EditHyperlinkCommand(control);
                case RichEditCommandId.RemoveHyperlinkField: return new RemoveHyperlinkFieldCommand(control);
                case RichEditCommandId.ToggleFontUnderline: return new ToggleFontUnderlineCommand(control);
                case RichEditCommandId.NewComment: return new NewCommentCommand(control);
                case RichEditCommandId.DeleteOneComment: return new DeleteOneCommentCommand(control);
                case RichEditCommandId.DeleteAllComments: return new DeleteAllCommentsCommand(control);
                case RichEditCommandId.DeleteAllCommentsShown: return new DeleteAllCommentsShownCommand(control);
                // Only the ids listed get their own command, and every other id gets a NoneCommand
                // in this stub, whereas DevExpress's factory creates a matching command for each
                // id.
                default: return new NoneCommand(control);
            }
        }
    }
}
