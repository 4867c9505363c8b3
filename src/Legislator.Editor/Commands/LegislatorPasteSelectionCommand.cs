/*
 * Paste command that runs the standard paste. For a Legislator editor it first raises BeforePaste
 * so handlers can cancel. It then takes the pasted range to be the text between the selection
 * start before the paste and the caret after it. That range is marked as added when changes are
 * tracked and is passed to AfterPaste handlers, while BeforeMarkAs and AfterMarkAs bracket the
 * whole command.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorPasteSelectionCommand : PasteSelectionCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}

		public LegislatorPasteSelectionCommand(IRichEditControl control) : base(control) { }

		public override void Execute()
		{
			var e = new CancelEventArgs();
			var ed = this.Control as ILegislatorEditor;

			try
			{
				if (ed != null && ed.TrackingChanges)
				{
					ed.BeforeMarkAs();
				}

				int start = -1;
				int runLen = -1;
				if (ed != null)
				{
					// The selection start is captured before the paste, since the pasted run is
					// measured from there to the caret after the paste.
					start = ed.Document.Selection.Start.ToInt();
					ed.RaiseBeforePaste(e);
				}
				if (!e.Cancel)
				{
					// For a control that isn't a Legislator editor, e is never cancelled, so only
					// the base paste runs.
					base.Execute();
					if (ed != null)
					{
						var doc = ed.Document.CaretPosition.BeginUpdateDocument();
						try
						{
							// For example, a selection starting at 100 and a caret at 125 after
							// the paste give a 25-character range from 100.
							runLen = ed.Document.CaretPosition.ToInt() - start;
							DocumentRange range = null;
							try
							{
								// If the range can't be built, the error is swallowed. Nothing is
								// marked, and AfterPaste receives a null range.
								range = doc.CreateRange(start, runLen);
							}
							catch (Exception) {; }

							if (ed.TrackingChanges && range != null)
							{
								MarkAsAdded(ed, range, doc);
							}

							ed.RaiseAfterPaste(new LegislatorEditorEventArgs(range));
						}
						finally
						{
							ed.Document.CaretPosition.EndUpdateDocument(doc);
						}
					}

				}
			}
			finally
			{
				if (ed != null && ed.TrackingChanges)
				{
					ed.AfterMarkAs();
				}
			}
		}

		private void MarkAsAdded(ILegislatorEditor editor, DocumentRange range, SubDocument subdoc)
		{
			editor.MarkAsAdded(range, subdoc);
		}
	}
}
