/*
 * Paste command that inserts the clipboard's Unicode text at the caret as plain text. The editor's
 * BeforePaste handlers can cancel it, and the inserted range is reported through AfterPaste. Under
 * change tracking the range is marked as added, between BeforeMarkAs and an AfterMarkAs that runs
 * even when the paste throws.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorPastePlainTextSelectionCommand : PasteSelectionCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}

		public LegislatorPastePlainTextSelectionCommand(IRichEditControl control) : base(control) { }

		public override void Execute()
		{
			var e = new CancelEventArgs();
			var editor = this.Control as ILegislatorEditor;
			try
			{
				if (editor != null && editor.TrackingChanges)
				{
					editor.BeforeMarkAs();
				}
				// When the control isn't a Legislator editor nothing is pasted, because the base
				// Execute is never called.
				if (editor != null)
				{
					// If a handler sets Cancel, the insert is skipped, but AfterMarkAs still runs.
					editor.RaiseBeforePaste(e);
				}
				if (!e.Cancel && editor != null)
				{
					// The insert happens inside an update of the caret's sub-document, and that
					// update is closed in the finally block. The range is marked in that same
					// sub-document.
					var doc = editor.Document.CaretPosition.BeginUpdateDocument();
					try
					{
						var txt = Clipboard.GetText(TextDataFormat.UnicodeText);
						var range = doc.InsertText(editor.Document.CaretPosition, txt);

						if (editor.TrackingChanges && range != null)
						{
							MarkAsAdded(editor, range, doc);
						}
						// Handlers get the range returned by InsertText, whether or not it was
						// marked.
						editor.RaiseAfterPaste(new LegislatorEditorEventArgs(range));
					}
					finally
					{
						editor.Document.CaretPosition.EndUpdateDocument(doc);
					}
				}
			}
			finally
			{
				if (editor != null && editor.TrackingChanges)
				{
					editor.AfterMarkAs();
				}
			}
		}

		private void MarkAsAdded(ILegislatorEditor editor, DocumentRange range, SubDocument subdoc)
		{
			editor.MarkAsAdded(range, subdoc);
		}
	}
}
