/*
 * Chooses colors for WinForms controls, either from a control's own background or from the active
 * DevExpress skin. GetContrastedColor climbs through transparent parents to the first opaque
 * background. The skin methods read a color, or one pixel of a skin element's image, from the
 * default look and feel, and fall back to white when no usable bitmap or color is found.
 */
using System.Drawing;
using System.Windows.Forms;
using Solmeren.Common;

namespace System.Drawing
{
    public static class ControlsColorExtensions
    {
        /// <summary>
        /// Example: a transparent label inside a transparent panel on a white form resolves to the
        /// form's white background; a null control, or reaching the top while everything is still
        /// transparent, gives black.
        /// </summary>
        public static Color GetContrastedColor(Control c)
        {
            if (c.IsNull())
            {
                return Color.Black;
            }
            if (c.BackColor == Color.Transparent)
            {
                if (c.Parent.IsNotNull())
                {
                    return GetContrastedColor(c.Parent);
                }
                else
                {
                    return Color.Black;
                }
            }

            // The contrast itself comes from the Color extension of the same name, applied to the
            // resolved background.
            return c.BackColor.GetContrastedColor();
        }

        public static Color GetSkinNavColor()
        {
            // The skin and element lookups sit outside the try, so failures there reach the
            // caller.
            var sk = DevExpress.Skins.NavBarSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            var skel = sk[DevExpress.Skins.NavBarSkins.SkinGroupHeader];

            try
            {
                var b = skel.Image.Image as Bitmap;
                // The element color is taken as pixel (1,1) of its image; an image smaller than
                // 2x2, or a missing image, throws inside the try and yields white.
                if (b != null) return b.GetPixel(1, 1);
            }
            catch
            {
                
            }

            return Color.White;
        }

        public static Color GetBackstageViewColor()
        {
            try
            {
                var sk = DevExpress.Skins.RibbonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
                // When ContainsInTable matches the skin name against DevExpress Dark, the
                // EditorBackground skin color is used instead of the gallery element.
                if (sk.Name.ContainsInTable(false,"DevExpress Dark"))
                    return sk.Colors["EditorBackground"];

                var skel = sk[DevExpress.Skins.RibbonSkins.SkinPopupGalleryBackground];
                if (skel.IsNotNull())
                    return skel.Color.BackColor;

                    
            }
            catch
            {
                // ignored
            }

            return Color.White;
        }


        public static Color GetTabSkinColor()
        {
            var sk = DevExpress.Skins.NavBarSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
            var skel = sk[DevExpress.Skins.NavBarSkins.SkinGroupHeader];

            try
            {
                var b = skel.Image.Image as Bitmap;
                if (b != null) return b.GetPixel(1, 1);
            }
            catch
            {
                
            }

            return Color.White;
        }

        public static Color GetControlSkinColor(this Control control)
        {
            DevExpress.Skins.Skin sk;
            DevExpress.Skins.SkinElement skel;

            if (control.IsNotNull())
            {
                // Tab pages and their direct children sample the tab pane element; all other
                // controls, and a null control, sample the ribbon tab header background.
                if (control is DevExpress.XtraTab.XtraTabPage || control.Parent is DevExpress.XtraTab.XtraTabPage)
                {
                    sk = DevExpress.Skins.TabSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
                    skel = sk[DevExpress.Skins.TabSkins.SkinTabPane];
                }
                else
                {
                    sk = DevExpress.Skins.RibbonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
                    skel = sk[DevExpress.Skins.RibbonSkins.SkinTabHeaderBackground];
                }
            }
            else
            {
                sk = DevExpress.Skins.RibbonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default);
                skel = sk[DevExpress.Skins.RibbonSkins.SkinTabHeaderBackground];
            }
           
            try
            {
                var b = skel.Image.Image as Bitmap;
                if (b != null) return b.GetPixel(1, 1);
            }
            catch
            {

            }

            return Color.White;
        }
    }
}
