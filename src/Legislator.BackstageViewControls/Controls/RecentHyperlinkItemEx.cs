/*
 * Provides a recent-files hyperlink item whose link and visited colours follow the active skin.
 * Under "Office 2016 Dark" the base colour is lightened with Light3, and under "Office 2016 Black"
 * it is lightened with Light2. Under both skins, pure Black becomes WhiteSmoke, and under other
 * skins the base colour is used as is. The item subscribes to the global skin-change event in its
 * constructor and unsubscribes in Dispose.
 */
namespace Legislator.BackstageViewControls.Controls
{
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;
    using System;
    using System.Drawing;

    public class RecentHyperlinkItemEx : RecentHyperlinkItem
    {
        /// <summary>
        /// True only for the exact skin name "Office 2016 Dark".
        /// </summary>
        public bool IsDarkMode
        {
            get
            {
                if (UserLookAndFeel.Default.SkinName.Equals("Office 2016 Dark") == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsBlackMode
        {
            get
            {
                if (UserLookAndFeel.Default.SkinName.Equals("Office 2016 Black") == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Stays Empty only until the constructor assigns the default base colour.
        /// </summary>
        private Color itemColor = System.Drawing.Color.Empty;

        #region Item Color Mode

        /// <summary>
        /// The getter returns the stored base colour, not the colour applied for the skin, so
        /// assigning the property to itself reapplies the colours for whatever skin is active.
        /// </summary>
        public Color ItemColor
        {
            get
            {
                return itemColor;
            }
            set
            {
                itemColor = value;
                if (IsDarkMode == true)
                {
                    LinkColor = DarkModeColor;
                    VisitedColor = DarkModeColor;
                }
                else if (IsBlackMode == true)
                {
                    LinkColor = BlackModeColor;
                    VisitedColor = BlackModeColor;
                }
                else
                {
                    LinkColor = itemColor;
                    VisitedColor = itemColor;
                }
            }
        }

        public Color DarkModeColor
        {
            get
            {
                // Pure Black gives WhiteSmoke, and every other colour goes through Light3.
                if (itemColor.Equals(System.Drawing.Color.Black))
                {
                    return Color.WhiteSmoke;
                }
                else
                {
                    return itemColor.Light3();
                }
            }
        }

        public Color BlackModeColor
        {
            get
            {
                if (itemColor.Equals(System.Drawing.Color.Black))
                {
                    return Color.WhiteSmoke;
                }
                else
                {
                    return itemColor.Light2();
                }
            }
        }

        #endregion

        public RecentHyperlinkItemEx()
        {
            // Setting the base colour here applies the link colours for the skin that is active at
            // construction.
            ItemColor = "#004A7F".FromHex();

            Appearances.ItemNormal.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.ItemHovered.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.ItemSelected.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.ItemPressed.TextOptions.WordWrap = WordWrap.NoWrap;

            UserLookAndFeel.Default.StyleChanged += Default_StyleChanged;
        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            // The self-assignment reruns the setter, which picks the colours for the new skin.
            this.ItemColor = ItemColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing the handler stops the static event from keeping a reference to this
                // item and from updating it after disposal.
                UserLookAndFeel.Default.StyleChanged -= Default_StyleChanged;
            }
            base.Dispose(disposing);
        }
    }
}
