/*
 * Replaces the paper-size drop-down of the spreadsheet page setup ribbon item so that it offers
 * only A4 and A3. The constructors only pass their arguments through to the base item.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraBars;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.UI;
using System.Drawing.Printing;

namespace VELVENEX.Editor.Excel.Controls
{
	/// <summary>
	/// Klonowana klasa z biblioteki XtraSpreadsheet z modyfikacjami wg. potrzeb
	/// Pozostawiona została tylko opcja A3/A4
	/// 
	/// Dokładny opis http://documentation.devexpress.com/#WindowsForms/CustomDocument11478
	/// </summary>
	public class SimplePageSetupPaperKindItem : PageSetupPaperKindItem
	{
		public SimplePageSetupPaperKindItem()
		{ }
		public SimplePageSetupPaperKindItem(BarManager manager)
			: base(manager)
		{ }
		public SimplePageSetupPaperKindItem(string caption)
			: base(caption)
		{ }
		public SimplePageSetupPaperKindItem(BarManager manager, string caption)
			: base(manager, caption)
		{ }
		protected override void PopulatePopupMenu()
		{
			base.PopulatePopupMenu();
			var popupControl = this.DropDownControl as PopupMenu;
			if (popupControl != null)
			{
				// The base menu is built first and then emptied, so the list ends up as A4 then
				// A3. If the drop-down is not a PopupMenu, the base list is kept as it is.
				popupControl.ItemLinks.Clear();
				popupControl.ItemLinks.Add(new PageSetupSetPaperKindMenuItem(this.Control, PaperKind.A4));
				popupControl.ItemLinks.Add(new PageSetupSetPaperKindMenuItem(this.Control, PaperKind.A3));
			}
		}
	}
}
