/*
 * Applies a shared grid look: gray even rows, adding rows allowed but deleting not, no detail
 * buttons or group panel, and a row separator height of 4; a null view is left as it is.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using DevExpress.XtraGrid.Views.Layout;

namespace DevExpress.XtraGrid
{
    public static class XtraGridExtensions
    {
        public static void DefaultStyle(this GridView gv)
        {
            if (gv==null)
            {
                return;
            }
            gv.Appearance.EvenRow.BackColor = Color.FromArgb(224, 224, 224);
            gv.Appearance.EvenRow.Options.UseBackColor = true;

            gv.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            gv.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;

            gv.OptionsView.EnableAppearanceEvenRow = true;
            gv.OptionsView.ShowDetailButtons = false;
            gv.OptionsView.ShowGroupPanel = false;
            gv.RowSeparatorHeight = 4;
        }

       
    }
}
