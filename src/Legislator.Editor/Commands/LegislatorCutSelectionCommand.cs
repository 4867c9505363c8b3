/*
 * Cut command that does nothing when the selection, or the hyperlink under the selection start,
 * uses one of five reserved link schemes. Under change tracking it copies the selection to the
 * clipboard and marks it as deleted instead of removing it. The marking runs between BeforeMarkAs
 * and AfterMarkAs, and AfterMarkAs sits in a finally block.
 */
using System;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace Legislator.Editor.Commands
{
	public class LegislatorCutSelectionCommand : CutSelectionCommand
	{
		public bool IsLegislatorEditor
		{
			get { return Control is ILegislatorEditor; }
		}

		public LegislatorCutSelectionCommand(IRichEditControl control) : base(control) { }

		public override void Execute()
		{
			var le = Control as ILegislatorEditor;
			if (le.IsNotNull())
			{
				// Every hyperlink the selection touches is checked, and any reserved link ends the
				// command silently.
				var links = le.Document.Hyperlinks.Get(le.Document.Selection);
				if (links.IsNotNull() && links.Count > 0)
				{
					foreach (var hyperlink in links)
					{
						var fieldResult = hyperlink.NavigateUri;
						if (this.IsSpecialLink(fieldResult))
							return;
					}
				}
				else
				{
					// With no hyperlink in the selection, the links in the caret's paragraph are
					// searched for one whose range holds the selection start, with both ends
					// inclusive.
					var paragraphRange = le.Document.Paragraphs.Get(le.Document.CaretPosition).Range;
					links = le.Document.Hyperlinks.Get(paragraphRange);
					var position = le.Document.Selection.Start.ToInt();
					if (links.IsNotNull() && links.Count > 0)
					{
						foreach (var hyperlink in links)
						{
							if (hyperlink.Range.Start.ToInt() <= position 
								&& hyperlink.Range.End.ToInt() >= position)
							{
								var fieldResult = hyperlink.NavigateUri;
								if (this.IsSpecialLink(fieldResult))
									return;
							}
						}
					}
				}
			}
			if(le.IsNotNull() && le.TrackingChanges)
			{
				try
				{
					// Copying first gives the clipboard what a cut would give it, while the text
					// stays in the document flagged as deleted.
					le.Document.Copy();
					le.BeforeMarkAs();
					le.MarkAsDeleted(le.Document.Selection);
				}
				finally
				{
					le.AfterMarkAs();
				}
			}
			else
			{
				base.Execute();
			}
		}

		/// <summary>
		/// True when the URI begins with any of the five listed scheme prefixes.
		/// </summary>
		private bool IsSpecialLink(string uri)
		{
			return uri.StartsWith("ae://")
				|| uri.StartsWith("aa://")
				|| uri.StartsWith("ac://")
				|| uri.StartsWith("ar://")
				|| uri.StartsWith("island://");
		}
	}
}
