/*
 * Picks a colour matching the active DevExpress skin for a control by sampling pixel (1,1) of a
 * skin element's image. Controls placed directly on an XtraTabPage use the tab pane element, and
 * all others use the ribbon tab header background.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraTab;

namespace Solmeren.Crm.Client.UI.WinForms
{
    internal static class ControlsColorExtensions
    {
        public static Color GetSkinColor(this Control control)
        {
            SkinElement e;
            
            // A null control has no parent, so it takes the ribbon branch.
            if (control?.Parent is XtraTabPage)
            {
                var s = TabSkins.GetSkin(UserLookAndFeel.Default);
                var name = TabSkins.SkinTabPane;
                e = s[name];
            }
            else
            {
                var s = RibbonSkins.GetSkin(UserLookAndFeel.Default);
                var name = RibbonSkins.SkinTabHeaderBackground;
                e = s[name];
            }
            
            // White is returned when the image is not a Bitmap or when reading the pixel throws.
            try
            {
                if (!(e.Image.Image is Bitmap bitmap)) return Color.White;

                return bitmap.GetPixel(1, 1);
            }
            catch
            {
                // ignore
            }

            return Color.White;
        }
    }
}
