using System;
using Legislator.Magic.Document.Model.Styles;

namespace Legislator.Magic.WordAddin.Controls
{
	public partial class StylesTreeControl
	{
		/// <summary>
		/// A double-clicked style is given to the paragraph at the cursor, its direct formatting
		/// cleared first.
		/// </summary>
		private void TreeList_DoubleClick(object sender, EventArgs e)
		{
			var style = treeList.FocusedNode?.Tag as StyleConfiguration;
			if (style == null)
				return;

			var controller = Globals.ThisAddIn.WordmlController;
			ClearFormatting(controller.Document, controller.Document.Application.Selection.Paragraphs.First);
			controller.SetStyle(style);
		}
	}
}
