/*
 * Removes the hyperlink field around the caret and selects its former text. Under change tracking
 * that text then gets strikeout in the user's colour with no underline. Without tracking, its
 * formatting is cleared.
 */
using System;
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.API.Native;
using Legislator.Editor.Services.Model;

namespace Legislator.Editor.Commands
{
	public class LegislatorRemoveHyperlinkFieldCommand : RemoveHyperlinkFieldCommand
	{
		public ILegislatorEditor Editor { get; private set; }

		public LegislatorRemoveHyperlinkFieldCommand(IRichEditControl control) : base(control)
		{
			Editor = control as ILegislatorEditor;
		}

		public override void Execute()
		{
			var caretPosition = Control.Document.CaretPosition.ToInt();
			// The first hyperlink whose range holds the caret is used, with both ends inclusive.
			// If there is none, the command does nothing.
			var link = Control.Document.Hyperlinks.Where(
				x => x.Range.Start.ToInt() <= caretPosition
				&& x.Range.End.ToInt() >= caretPosition)
				.FirstOrDefault();
			if (link.IsNotNull())
			{
				var range = link.Range;
				Control.Document.Hyperlinks.Remove(link);
				// Selecting the link's former range makes the later formatting or ClearFormatting
				// act on exactly that text.
				Control.Document.Selection = range;
				if (Editor.IsNotNull())
				{
					if (Editor.TrackingChanges)
					{
						var cp = Control.Document.BeginUpdateCharacters(Control.Document.Selection);
						cp.ForeColor = Editor.GetUserColor();
						cp.Strikeout = StrikeoutType.Single;
						cp.Underline = UnderlineType.None;
						Control.Document.EndUpdateCharacters(cp);
						// After the strikeout is applied, the undo history is smart-cleared when a
						// document model is present.
						if (DocumentModel.IsNotNull())
							DocumentModel.History.SmartClear();

					}
					else
					{
						Editor.ExecuteCommand(RichEditCommandId.ClearFormatting);
					}
				}
			}
		}
	}
}
