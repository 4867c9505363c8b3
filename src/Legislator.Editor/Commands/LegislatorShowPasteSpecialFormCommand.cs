/*
 * Paste-special command that shows the base form. For a Legislator editor it first raises
 * BeforePaste so handlers can cancel, then takes the pasted range to run from the caret's position
 * before the paste to its position after. Under change tracking that range is marked as added
 * inside an update of the caret's sub-document. The range, possibly null, goes to AfterPaste
 * handlers.
 */
using System.ComponentModel;
using DevExpress.Office.Utils;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Commands.Internal;
using DevExpress.XtraRichEdit.Model;

namespace Legislator.Editor.Commands
{
	public class LegislatorShowPasteSpecialFormCommand : ShowPasteSpecialFormCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}

		public LegislatorShowPasteSpecialFormCommand(IRichEditControl control) : base(control) { }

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

				int start = -1;
				int runLen = -1;
				if (editor != null)
				{
					// Here the start comes from the caret, not from the selection start used by
					// the ordinary paste command.
					start = editor.Document.CaretPosition.ToInt();
					editor.RaiseBeforePaste(e);
				}
				if (!e.Cancel)
				{

					base.Execute();
					if (editor != null)
					{
						var doc = editor.Document.CaretPosition.BeginUpdateDocument();

						try
						{
							// For example, a caret at 60 before and 72 after gives a 12-character
							// run starting at 60.
							runLen = editor.Document.CaretPosition.ToInt() - start;

							DocumentRange range = null;
							try
							{
								// If range creation fails, the error is swallowed and range stays
								// null, so nothing is marked and AfterPaste gets null.
								range = doc.CreateRange(start, runLen);
							}
							catch { }

							if (editor.TrackingChanges && (range != null))
							{
								MarkAsAdded(editor, range, doc);
							}

							editor.RaiseAfterPaste(new LegislatorEditorEventArgs(range));
						}
						finally
						{
							editor.Document.CaretPosition.EndUpdateDocument(doc);
						}
					}

				}
			}
			finally
			{
				// AfterMarkAs runs even when the paste is cancelled or throws, matching the
				// BeforeMarkAs above.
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
