/*
 * Provides pin items for recent-file lists that carry a typed Tag, plus a helper list that adds
 * items to their panels. The class-constrained RecentPinItem sets the fore colour of all four item
 * appearance states by skin, starting from Black. Under "Office 2016 Black" it uses Light2, under
 * "Office 2016 Dark" it uses Light3, and in both cases pure Black becomes WhiteSmoke. The
 * struct-constrained variant only stores its tag. RecentPinItemList collects pairs of an item and
 * a panel, then adds each panel's items in one batch.
 */
namespace Legislator.BackstageViewControls.Controls
{
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    public class RecentPinItem<T> : RecentPinItem
          where T : class
    {

        private Color itemColor = System.Drawing.Color.Empty;

        #region Item Color Mode

        public Color ItemColor
        {
            get
            {
                return itemColor;
            }
            set
            {
                itemColor = value;
                // The black skin is checked before the dark one. The names are compared exactly,
                // so at most one branch matches.
                if (IsBlackMode == true)
                {
                    Appearances.ItemNormal.ForeColor = BlackModeColor;
                    Appearances.ItemHovered.ForeColor = BlackModeColor;
                    Appearances.ItemPressed.ForeColor = BlackModeColor;
                    Appearances.ItemSelected.ForeColor = BlackModeColor;
                }
                else if (IsDarkMode == true)
                {
                    Appearances.ItemNormal.ForeColor = DarkModeColor;
                    Appearances.ItemHovered.ForeColor = DarkModeColor;
                    Appearances.ItemPressed.ForeColor = DarkModeColor;
                    Appearances.ItemSelected.ForeColor = DarkModeColor;
                }
                else
                {
                    Appearances.ItemNormal.ForeColor = itemColor;
                    Appearances.ItemHovered.ForeColor = itemColor;
                    Appearances.ItemPressed.ForeColor = itemColor;
                    Appearances.ItemSelected.ForeColor = itemColor;
                }
            }
        }

        public Color DarkModeColor
        {
            get
            {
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

        private T m_Tag;

        public T Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public RecentPinItem()
        {
            // Black is the default base colour, which shows as WhiteSmoke under the dark and black
            // skins.
            ItemColor = Color.Black;

            Appearances.ItemNormal.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.ItemHovered.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.ItemSelected.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.ItemPressed.TextOptions.WordWrap = WordWrap.NoWrap;

            // Unlike the item text, the description text is also kept to one line in every state.
            Appearances.DescriptionNormal.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.DescriptionHovered.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.DescriptionSelected.TextOptions.WordWrap = WordWrap.NoWrap;
            Appearances.DescriptionPressed.TextOptions.WordWrap = WordWrap.NoWrap;

            GlyphAlignment = RecentPinItemGlyphAlignment.Default;

            // Static event, held weakly; each live item's colour follows later skin changes.
            SubscribeStyleChanged(this);
        }

        /// <summary>
        /// The lambda captures only the WeakReference and not the item. The handler variable is
        /// declared before it is assigned so the lambda can remove itself. The first skin change
        /// after the item has been collected unsubscribes the handler.
        /// </summary>
        private static void SubscribeStyleChanged(RecentPinItem<T> item)
        {
            WeakReference weakItem = new WeakReference(item);
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                RecentPinItem<T> target = weakItem.Target as RecentPinItem<T>;
                if (target != null)
                {
                    target.Default_StyleChanged(sender, e);
                }
                else
                {
                    UserLookAndFeel.Default.StyleChanged -= handler;
                }
            };
            UserLookAndFeel.Default.StyleChanged += handler;
        }

        /// <summary>
        /// Chaining to the parameterless constructor applies the colour, the wrap settings and the
        /// skin subscription before the tag is stored.
        /// </summary>
        public RecentPinItem(T tag)
                    : this()
        {
            m_Tag = tag;


        }

        private void Default_StyleChanged(object sender, EventArgs e)
        {
            this.ItemColor = ItemColor;
        }
    }

    /// <summary>
    /// Stores a value-type tag and sets the glyph alignment, with no skin-based colouring or skin
    /// subscription.
    /// </summary>
    public class RecentPinItemStruct<T> : RecentPinItem
          where T : struct
    {
        private T m_Tag;

        public T Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public RecentPinItemStruct()
        {
            GlyphAlignment = RecentPinItemGlyphAlignment.Default;
        }

        public RecentPinItemStruct(T tag)
                    : this()
        {
            m_Tag = tag;
        }
    }

    public class RecentPinItemListItem
    {
        public RecentTextGlyphItemBase Item
        {
            get;
            set;
        }

        public RecentPanelBase TabPanel
        {
            get;
            set;
        }
    }

    public class RecentPinItemList : List<RecentPinItemListItem>
    {
        /// <summary>
        /// Pairs an item with the panel it should appear in; nothing is added to the panel until
        /// AddToPanels runs.
        /// </summary>
        public void Add(RecentTextGlyphItemBase item, RecentPanelBase tabPanel)
        {
            this.Add(new RecentPinItemListItem
            {
                Item = item,
                TabPanel = tabPanel
            });
        }

        /// <summary>
        /// For each distinct panel, all of its items are added in list order with one AddRange. For
        /// example, A(p1), B(p2), C(p1) gives p1 [A, C] and p2 [B]. The list is not cleared, so a
        /// second call adds the same items again.
        /// </summary>
        public void AddToPanels()
        {
            this.Select(x => x.TabPanel)
                .Distinct()
                .ToList()
                .ForEach(x =>
                {
                    x.Items.AddRange(this.Where(y => y.TabPanel == x).Select(y => y.Item).ToArray());
                });
        }
    }
}
