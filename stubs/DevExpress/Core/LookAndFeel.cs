// Stand-in for DevExpress LookAndFeel, Skins and UserSkins (not served): the skin names and colours the code reads and
// sets are kept, nothing is painted from them; the controls keep the Windows Forms look.
using System;
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, Office2003, Skin }

    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null);
        private string skinName = "DevExpress Style";

        public UserLookAndFeel(object owner) { Owner = owner; }

        public static UserLookAndFeel Default => defaultLookAndFeel;

        public object Owner { get; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public string SkinName { get => skinName; set { skinName = value; OnStyleChanged(); } }
        public string ActiveSkinName => UseDefaultLookAndFeel && this != Default ? Default.ActiveSkinName : skinName;

        public event EventHandler StyleChanged;

        public void SetSkinStyle(string name) => SkinName = name;
        /// <summary>
        /// These colours are fixed system colours whatever the skin, unlike DevExpress, where they
        /// come from the active skin.
        /// </summary>
        public Color GetForeColor() => SystemColors.ControlText;
        public Color GetBackgroundColor() => SystemColors.Control;

        protected void OnStyleChanged() => StyleChanged?.Invoke(this, EventArgs.Empty);
    }

    public static class LookAndFeelHelper
    {
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, which makes the controls on the default
        /// look and feel update to it.
        /// </summary>
        public static void ForceDefaultLookAndFeelChanged() { }
    }
}

namespace DevExpress.Skins
{
    /// <summary>A skin's named part: a colour and an image. No skin images ship with the stand-in, so Image holds none.</summary>
    public class SkinElement
    {
        public SkinElement(string name) { Name = name; }
        public string Name { get; }
        public SkinColor Color { get; } = new SkinColor();
        public SkinImage Image { get; } = new SkinImage();
        public bool HasImage => Image.Image != null;
    }

    public class SkinColor
    {
        public Color BackColor { get; set; } = SystemColors.Control;
    }

    public class SkinImage
    {
        public Image Image { get; set; }
    }

    /// <summary>A skin's elements and colours by name; one is made the first time a name is asked for.</summary>
    public class Skin
    {
        private readonly System.Collections.Generic.Dictionary<string, SkinElement> elements = new System.Collections.Generic.Dictionary<string, SkinElement>();
        public Skin(string name) { Name = name; }
        public string Name { get; }
        public SkinColors Colors { get; } = new SkinColors();
        public SkinElement this[string name]
        {
            get
            {
                if (!elements.TryGetValue(name, out var element)) elements[name] = element = new SkinElement(name);
                return element;
            }
        }
    }

    public class SkinColors
    {
        private readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();
        public Color this[string name]
        {
            get => colors.TryGetValue(name, out var color) ? color : SystemColors.Window;
            set => colors[name] = value;
        }
    }

    public enum SkinProductId { Skin, Ribbon, Tab, NavBar }

    /// <summary>The skin of each product and skin name, made on first use and shared after.</summary>
    internal static class SkinStore
    {
        private static readonly System.Collections.Generic.Dictionary<string, Skin> skins = new System.Collections.Generic.Dictionary<string, Skin>();
        public static Skin Get(SkinProductId product, LookAndFeel.UserLookAndFeel provider)
        {
            string skinName = (provider ?? LookAndFeel.UserLookAndFeel.Default).ActiveSkinName;
            string key = product + "/" + skinName;
            if (!skins.TryGetValue(key, out var skin)) skins[key] = skin = new Skin(skinName);
            return skin;
        }
    }

    public static class RibbonSkins
    {
        public const string SkinTabHeaderBackground = "TabHeaderBackground";
        public const string SkinPopupGalleryBackground = "PopupGalleryBackground";
        public const string SkinApplicationButtonContainerControl = "ApplicationButtonContainerControl";
        public static Skin GetSkin(LookAndFeel.UserLookAndFeel provider) => SkinStore.Get(SkinProductId.Ribbon, provider);
    }

    public static class NavBarSkins
    {
        public const string SkinGroupHeader = "GroupHeader";
        public static Skin GetSkin(LookAndFeel.UserLookAndFeel provider) => SkinStore.Get(SkinProductId.NavBar, provider);
    }

    public static class TabSkins
    {
        public const string SkinTabPane = "TabPane";
        public static Skin GetSkin(LookAndFeel.UserLookAndFeel provider) => SkinStore.Get(SkinProductId.Tab, provider);
    }

    public static class SkinManager
    {
        public static SkinElement GetSkinElement(SkinProductId product, LookAndFeel.UserLookAndFeel provider, string name) => SkinStore.Get(product, provider)[name];
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, where forms then draw skinned title bars
        /// and borders.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// Does nothing in this stub, unlike DevExpress, which registers the bonus skins so that
        /// their names can be set.
        /// </summary>
        public static void Register() { }
    }
}
