// Stand-in for DevExpress XtraSpreadsheet's page-setup bar items (DevExpress.XtraSpreadsheet.UI, .Commands): a drop-down
// button whose menu lists paper sizes, each setting the active sheet's paper. Written from the callers in this tree.
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.XtraBars;
using DevExpress.XtraSpreadsheet.Commands;

namespace DevExpress.XtraSpreadsheet.UI
{
    public class PageSetupPaperKindItem : BarButtonItem
    {
        public PageSetupPaperKindItem()
        {
            ButtonStyle = BarButtonStyle.DropDown;
            ActAsDropDown = true;
            Caption = "Rozmiar";
            var menu = new PopupMenu();
            menu.BeforePopup += (s, e) => PopulatePopupMenu();
            DropDownControl = menu;
        }

        public PageSetupPaperKindItem(BarManager manager) : this() { Manager = manager; }
        public PageSetupPaperKindItem(string caption) : this() { Caption = caption; }
        public PageSetupPaperKindItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; }

        /// <summary>The spreadsheet whose active sheet the menu sets.</summary>
        [DefaultValue(null)]
        public SpreadsheetControl Control { get; set; }

        /// <summary>Fills the drop-down with the paper sizes, as the menu opens.</summary>
        protected virtual void PopulatePopupMenu()
        {
            if (!(DropDownControl is PopupMenu menu)) return;
            menu.ItemLinks.Clear();
            foreach (var kind in new[] { PaperKind.A4, PaperKind.A3, PaperKind.A5, PaperKind.Letter, PaperKind.Legal })
                menu.ItemLinks.Add(new PageSetupSetPaperKindMenuItem(Control, kind));
        }
    }
}

namespace DevExpress.XtraSpreadsheet.Commands
{
    /// <summary>A menu item that gives the active sheet a paper size.</summary>
    public class PageSetupSetPaperKindMenuItem : BarButtonItem
    {
        public PageSetupSetPaperKindMenuItem(SpreadsheetControl control, PaperKind paperKind)
        {
            Control = control;
            PaperKind = paperKind;
            Caption = paperKind.ToString();
        }

        public SpreadsheetControl Control { get; }
        public PaperKind PaperKind { get; }

        protected override void OnClick(BarItemLink link)
        {
            if (Control != null) Control.ActiveWorksheet.ActiveView.PaperKind = PaperKind;
        }
    }
}
