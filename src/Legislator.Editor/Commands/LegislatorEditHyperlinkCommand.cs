/*
 * Edit-hyperlink command that runs the standard edit and then, while changes are tracked, sets the
 * link text to the user's colour with a single underline.
 */
using System;
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.Utils;
using Legislator.Editor.Services.Model;

namespace Legislator.Editor.Commands
{
	public class LegislatorEditHyperlinkCommand : EditHyperlinkCommand
	{
		public ILegislatorEditor Editor { get; private set; }
		public LegislatorEditHyperlinkCommand(IRichEditControl control) : base(control)
		{
			Editor = control as ILegislatorEditor;
		}

		public override void Execute()
		{
			base.Execute();
			if (Editor.IsNotNull() && Editor.TrackingChanges)
			{
				DocumentRange range = null;
				// A non-empty selection is formatted as it is. Otherwise the first hyperlink whose
				// range holds the caret, both ends inclusive, is used.
				if (Control.Document.Selection.Length > 0)
				{
					range = Control.Document.Selection;
				}
				else
				{
					var caretPosition = Control.Document.CaretPosition.ToInt();
					var link = Editor.Document.Hyperlinks.Where(
						x => caretPosition >= x.Range.Start.ToInt()
						&& x.Range.End.ToInt() >= caretPosition)
						.FirstOrDefault();
					if (link.IsNotNull())
					{
						range = link.Range;
					}
				}

				// With no selection and no link at the caret, nothing is formatted.
				if (range.IsNotNull())
				{
					var cp = Editor.Document.BeginUpdateCharacters(range);
					cp.ForeColor = Editor.GetUserColor();
					cp.Underline = UnderlineType.Single;
					Editor.Document.EndUpdateCharacters(cp);
				}
			}

		}
	}
}
