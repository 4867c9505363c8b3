// Stand-in for DevExpress XtraRichEdit's default keyboard handling (DevExpress.XtraRichEdit.Commands.Handlers): typing,
// Enter, Backspace, Delete and Tab edit the document; the usual shortcuts run the editor's commands (so a replaced
// command factory takes part); the caret keys are left to the text box. Also the plain prompt the dialogs use.
// Written from the callers in this tree.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;

namespace DevExpress.XtraRichEdit.Commands.Handlers
{
    public class RichEditKeyboardHandlerService : IKeyboardHandlerService
    {
        private readonly RichEditControl control;

        public RichEditKeyboardHandlerService(RichEditControl control) { this.control = control; }

        private NativeDocument Document => (NativeDocument)control.Document;

        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && !e.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.C: Document.Copy(); e.Handled = true; return;
                    case Keys.A: Document.Model.Selection.SetSelection(0, Document.Model.ActivePieceTable.Length); e.Handled = true; return;
                    case Keys.F: Run(RichEditCommandId.Find, e); return;
                }
            }
            if (control.ReadOnly) return;
            if (e.Control && !e.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.Z: Run(RichEditCommandId.Undo, e); return;
                    case Keys.Y: Run(RichEditCommandId.Redo, e); return;
                    case Keys.X: Run(RichEditCommandId.CutSelection, e); return;
                    case Keys.V: Run(RichEditCommandId.PasteSelection, e); return;
                    case Keys.H: Run(RichEditCommandId.Replace, e); return;
                    case Keys.K: Run(RichEditCommandId.ShowHyperlinkForm, e); return;
                    case Keys.U: Run(RichEditCommandId.ToggleFontUnderline, e); return;
                    // Bold and italic are changed here directly on the selection's character
                    // properties, not through a created command, so a replaced command factory
                    // never sees Ctrl+B or Ctrl+I, unlike DevExpress, where these keys run the
                    // toggle-bold and toggle-italic commands.
                    case Keys.B: Toggle(p => p.Bold = !(p.Bold ?? false)); e.Handled = true; return;
                    case Keys.I: Toggle(p => p.Italic = !(p.Italic ?? false)); e.Handled = true; return;
                    case Keys.Space when e.Shift: Run(RichEditCommandId.InsertNonBreakingSpace, e); return;
                }
            }
            var model = Document.Model;
            var selection = model.Selection;
            var pieceTable = model.ActivePieceTable;
            switch (e.KeyCode)
            {
                case Keys.Back:
                case Keys.Delete:
                    int start = selection.NormalizedStart, length = selection.Length;
                    if (length == 0)
                    {
                        if (e.KeyCode == Keys.Back) start--;
                        length = 1;
                    }
                    if (start >= 0 && start < pieceTable.Length) pieceTable.Delete(start, length);
                    e.Handled = true;
                    break;
                case Keys.Return:
                    Insert(e.Shift ? "\v" : "\r");
                    e.Handled = true;
                    break;
                case Keys.Tab:
                    Insert("\t");
                    e.Handled = true;
                    break;
            }
        }

        public void OnKeyUp(KeyEventArgs e) { }

        public void OnKeyPress(KeyPressEventArgs e)
        {
            if (!control.ReadOnly && !char.IsControl(e.KeyChar)) Insert(e.KeyChar.ToString());
            e.Handled = true;
        }

        private void Insert(string text) => new InsertTextCommand(control, text).Execute();

        private void Run(RichEditCommandId id, KeyEventArgs e)
        {
            control.CreateCommand(id).Execute();
            e.Handled = true;
        }

        private void Toggle(Action<CharacterProperties> change)
        {
            var document = (NativeSubDocument)Document.ActiveSubDocument;
            var properties = document.BeginUpdateCharacters(Document.Selection);
            try { change(properties); }
            finally { document.EndUpdateCharacters(properties); }
        }

        private class InsertTextCommand : RichEditCommand
        {
            private readonly string text;

            public InsertTextCommand(IRichEditControl control, string text) : base(control) { this.text = text; }

            protected override void ExecuteCore() => ReplaceSelection(text);
        }
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    /// <summary>The plain dialog of the stand-in's commands: a few labelled text boxes, or a list to choose from.</summary>
    internal static class Prompt
    {
        public static string[] Ask(IWin32Window owner, string title, params (string Label, string Value)[] fields)
        {
            using (var form = NewForm(title))
            {
                var boxes = fields.Select((f, i) =>
                {
                    form.Controls.Add(new Label { Text = f.Label, Location = new Point(8, 10 + i * 50), AutoSize = true });
                    var box = new TextBox { Text = f.Value ?? string.Empty, Location = new Point(8, 28 + i * 50), Width = 360 };
                    form.Controls.Add(box);
                    return box;
                }).ToList();
                AddButtons(form, 20 + fields.Length * 50);
                return form.ShowDialog(owner) == DialogResult.OK ? boxes.Select(b => b.Text).ToArray() : null;
            }
        }

        public static int Choose(IWin32Window owner, string title, params string[] options)
        {
            using (var form = NewForm(title))
            {
                var list = new ListBox { Location = new Point(8, 8), Size = new Size(360, 80) };
                list.Items.AddRange(options);
                list.SelectedIndex = 0;
                form.Controls.Add(list);
                AddButtons(form, 100);
                return form.ShowDialog(owner) == DialogResult.OK ? list.SelectedIndex : -1;
            }
        }

        private static Form NewForm(string title) => new Form
        {
            Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent,
            MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, ClientSize = new Size(380, 100),
        };

        private static void AddButtons(Form form, int top)
        {
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(212, top) };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(293, top) };
            form.Controls.Add(ok);
            form.Controls.Add(cancel);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.ClientSize = new Size(380, top + 32);
        }
    }
}
