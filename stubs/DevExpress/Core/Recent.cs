// Stand-in for DevExpress recent-items control (XtraBars.Ribbon, not served): panels of items (tabs, pin items, labels,
// hyperlinks, separators, hosted controls). The control shows its main panel at the left and the selected tab's panel
// (or its default content panel) at the right; a tab or a pin item is a flat button that raises ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public enum RecentPinButtonVisibility { Default, Always, Never, Hovered }
    public enum RecentPinItemGlyphAlignment { Default }

    public class RecentItemEventArgs : EventArgs
    {
        public RecentItemEventArgs(RecentItemBase item) { Item = item; }
        public RecentItemBase Item { get; }
    }

    public delegate void RecentItemEventHandler(object sender, RecentItemEventArgs e);

    /// <summary>
    /// Only ItemNormal's font and fore colour reach the view in this stub, and only for text items;
    /// the hovered, pressed, selected and description appearances are kept but never shown, unlike
    /// DevExpress, which paints an item with the appearance of its state.
    /// </summary>
    public class RecentItemAppearances
    {
        public AppearanceObject ItemNormal { get; } = new AppearanceObject();
        public AppearanceObject ItemHovered { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject();
        public AppearanceObject ItemSelected { get; } = new AppearanceObject();
        public AppearanceObject DescriptionNormal { get; } = new AppearanceObject();
        public AppearanceObject DescriptionHovered { get; } = new AppearanceObject();
        public AppearanceObject DescriptionPressed { get; } = new AppearanceObject();
        public AppearanceObject DescriptionSelected { get; } = new AppearanceObject();
    }

    /// <summary>An item of a recent-items panel.</summary>
    public class RecentItemBase : Component
    {
        private bool visible = true;

        public string Name { get; set; }
        public object Tag { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public RecentItemAppearances Appearances { get; } = new RecentItemAppearances();
        public bool Visible { get => visible; set { visible = value; OwnerPanel?.Changed(); } }
        public RecentPanelBase OwnerPanel { get; internal set; }
        /// <summary>
        /// Margin and Padding are kept but never applied to the item's view in this stub (a text
        /// item's button always gets a margin of 2), unlike DevExpress, which lays items out with
        /// them.
        /// </summary>
        public Padding Margin { get; set; }
        public Padding Padding { get; set; }
        public RecentItemControl RecentControl => OwnerPanel?.RecentControl;

        public event RecentItemEventHandler ItemClick;
        public event RecentItemEventHandler ItemPressed;

        /// <summary>Raises ItemPressed and ItemClick, as a click on the item does.</summary>
        protected internal virtual void RaiseItemClick()
        {
            var args = new RecentItemEventArgs(this);
            ItemPressed?.Invoke(this, args);
            ItemClick?.Invoke(this, args);
            RecentControl?.OnItemClick(args);
        }

        /// <summary>The Windows Forms control that shows the item.</summary>
        internal virtual Control CreateView() => null;
    }

    public class RecentTextGlyphItemBase : RecentItemBase
    {
        private string caption;

        public string Caption { get => caption; set { caption = value; OwnerPanel?.Changed(); } }
        public string Description { get; set; }
        public Image Glyph { get; set; }
        public bool ShowDescription { get; set; } = true;

        internal override Control CreateView()
        {
            var text = ShowDescription && !string.IsNullOrEmpty(Description) ? Caption + Environment.NewLine + Description : Caption;
            var button = new Button
            {
                Text = text, Image = Glyph, FlatStyle = FlatStyle.Flat, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft,
                TextImageRelation = TextImageRelation.ImageBeforeText, AutoSize = true, MinimumSize = new Size(220, 0), Margin = new Padding(2)
            };
            button.FlatAppearance.BorderSize = 0;
            if (Appearances.ItemNormal.HasFont) button.Font = Appearances.ItemNormal.Font;
            if (!Appearances.ItemNormal.ForeColor.IsEmpty) button.ForeColor = Appearances.ItemNormal.ForeColor;
            // The super tip shows here as a plain Windows Forms tooltip holding the text of its
            // ToString(), unlike DevExpress, which shows the rich super tooltip.
            if (SuperTip != null) new ToolTip().SetToolTip(button, SuperTip.ToString());
            button.Click += (s, e) => RaiseItemClick();
            return button;
        }
    }

    /// <summary>An item with a pin button beside it (when PinButtonVisibility is Always or Hovered).</summary>
    public class RecentPinItem : RecentTextGlyphItemBase
    {
        private bool pinButtonChecked;

        public RecentPinButtonVisibility PinButtonVisibility { get; set; }
        /// <summary>
        /// GlyphHover is kept but never shown in this stub, while DevExpress shows it on a hovered
        /// item.
        /// </summary>
        public Image GlyphHover { get; set; }
        public RecentPinItemGlyphAlignment GlyphAlignment { get; set; }

        public bool PinButtonChecked
        {
            get => pinButtonChecked;
            set { if (pinButtonChecked == value) return; pinButtonChecked = value; PinButtonCheckedChanged?.Invoke(this, new RecentItemEventArgs(this)); }
        }

        public event RecentItemEventHandler PinButtonCheckedChanged;

        internal override Control CreateView()
        {
            var button = base.CreateView();
            // Hovered shows the pin at all times in this stub, whereas DevExpress shows the pin
            // button only while the item is hovered; the pin is a check box here rather than a
            // glyph button.
            if (PinButtonVisibility != RecentPinButtonVisibility.Always && PinButtonVisibility != RecentPinButtonVisibility.Hovered) return button;
            var row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            var pin = new CheckBox { Checked = PinButtonChecked, AutoSize = true, Margin = new Padding(4, 8, 4, 4) };
            pin.CheckedChanged += (s, e) => PinButtonChecked = pin.Checked;
            row.Controls.Add(button);
            row.Controls.Add(pin);
            return row;
        }
    }

    public class RecentLabelItem : RecentTextGlyphItemBase
    {
        public DefaultBoolean AllowSelect { get; set; }
        /// <summary>A label; clicking it raises ItemClick (the start page's licence and institution labels).</summary>
        internal override Control CreateView()
        {
            var label = new Label { Text = Caption, Image = Glyph, AutoSize = true, Margin = new Padding(4, 8, 4, 4), Font = Appearances.ItemNormal.HasFont ? Appearances.ItemNormal.Font : null };
            label.Click += (s, e) => RaiseItemClick();
            return label;
        }
    }

    public class RecentHyperlinkItem : RecentTextGlyphItemBase
    {
        public string Url { get; set; }
        public Color LinkColor { get; set; } = Color.Blue;
        public Color VisitedColor { get; set; } = Color.Purple;

        internal override Control CreateView()
        {
            var link = new LinkLabel { Text = Caption, AutoSize = true, Margin = new Padding(4), LinkColor = LinkColor, VisitedLinkColor = VisitedColor };
            link.LinkClicked += (s, e) => RaiseItemClick();
            return link;
        }
    }

    public class RecentSeparatorItem : RecentItemBase
    {
        internal override Control CreateView() => new Label { BorderStyle = BorderStyle.Fixed3D, Height = 2, Width = 220, Margin = new Padding(4, 6, 4, 6) };
    }

    /// <summary>A tab: a button in its panel that shows its own TabPanel at the control's right.</summary>
    public class RecentTabItem : RecentTextGlyphItemBase
    {
        public RecentTabItem() { TabPanel = new RecentStackPanel(); }
        public RecentStackPanel TabPanel { get; set; }

        protected internal override void RaiseItemClick()
        {
            var control = RecentControl;
            if (control != null) control.SelectedTab = this;
            base.RaiseItemClick();
        }
    }

    /// <summary>A Windows Forms control hosted among the recent items.</summary>
    public class RecentControlContainerItem : RecentItemBase
    {
        public RecentControlItemControlContainer ControlContainer { get; set; }
        public bool FillSpace { get; set; }
        public int ClientHeight { get; set; }

        internal override Control CreateView()
        {
            if (ControlContainer == null) return null;
            ControlContainer.Parent?.Controls.Remove(ControlContainer);
            if (ClientHeight > 0) ControlContainer.Height = ClientHeight;
            return ControlContainer;
        }
    }

    public class RecentControlItemControlContainer : Panel { }

    public class RecentItemCollection : CollectionBase, IEnumerable<RecentItemBase>
    {
        private readonly RecentPanelBase panel;
        internal RecentItemCollection(RecentPanelBase panel) { this.panel = panel; }
        public RecentItemBase this[int index] => (RecentItemBase)List[index];
        public int Add(RecentItemBase item) => List.Add(item);
        public void AddRange(RecentItemBase[] items) { foreach (var item in items) List.Add(item); }
        public void Insert(int index, RecentItemBase item) => List.Insert(index, item);
        public void Remove(RecentItemBase item) => List.Remove(item);
        public bool Contains(RecentItemBase item) => List.Contains(item);
        public int IndexOf(RecentItemBase item) => List.IndexOf(item);
        IEnumerator<RecentItemBase> IEnumerable<RecentItemBase>.GetEnumerator() => InnerList.Cast<RecentItemBase>().GetEnumerator();
        protected override void OnInsertComplete(int index, object value) { ((RecentItemBase)value).OwnerPanel = panel; panel.Changed(); }
        protected override void OnRemoveComplete(int index, object value) => panel.Changed();
        protected override void OnClearComplete() => panel.Changed();
    }

    /// <summary>A panel of recent items, one under the other, with an optional caption.</summary>
    public class RecentPanelBase : Component
    {
        public RecentPanelBase() { Items = new RecentItemCollection(this); }
        public RecentItemCollection Items { get; }
        public string Caption { get; set; }
        public bool ShowCaption { get; set; } = true;
        public Padding PanelPadding { get; set; }
        public RecentItemControl RecentControl { get; internal set; }
        public string Name { get; set; }
        /// <summary>
        /// Glyph, Appearance and the three indents are kept but never used to build the column in
        /// this stub (only PanelPadding is), unlike DevExpress, which lays the panel out with them.
        /// </summary>
        public Image Glyph { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int IndentBetweenItems { get; set; }
        public int CaptionToContentIndent { get; set; }
        public int GlyphToCaptionIndent { get; set; }
        public bool MovePinnedItemsUp { get; set; } = true;

        /// <summary>The chosen item, shown highlighted.</summary>
        public RecentItemBase SelectedItem { get => selectedItem; set { selectedItem = value; Changed(); } }
        private RecentItemBase selectedItem;

        public RecentPanelViewInfo GetViewInfo() => new RecentPanelViewInfo(this);

        internal void Changed() => RecentControl?.ShowPanels();

        /// <summary>A column of the items' controls (the owner's tabs and panels are reached through it).</summary>
        internal Control CreateView(RecentItemControl owner)
        {
            var column = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Dock = DockStyle.Fill, Padding = PanelPadding };
            if (ShowCaption && !string.IsNullOrEmpty(Caption))
                column.Controls.Add(new Label { Text = Caption, AutoSize = true, Font = new Font(column.Font.FontFamily, 14f), Margin = new Padding(4, 8, 4, 8) });
            var items = Items.Cast<RecentItemBase>();
            if (MovePinnedItemsUp) items = items.OrderBy(i => i is RecentPinItem pin && pin.PinButtonChecked ? 0 : 1);
            foreach (RecentItemBase item in items.ToList())
            {
                item.OwnerPanel = this;
                if (item is RecentTabItem tab) tab.TabPanel.RecentControl = owner;
                if (!item.Visible) continue;
                var view = item.CreateView();
                if (view == null) continue;
                if (item == owner.SelectedTab || item == selectedItem) view.BackColor = SystemColors.ControlLight;
                if (item is RecentControlContainerItem container)
                {
                    // A control container spans the column, and takes its height unless ClientHeight gives one.
                    column.Resize += (s, e) =>
                    {
                        view.Width = Math.Max(0, column.ClientSize.Width - column.Padding.Horizontal - view.Margin.Horizontal);
                        if (container.ClientHeight <= 0) view.Height = Math.Max(0, column.ClientSize.Height - column.Padding.Vertical - view.Margin.Vertical);
                    };
                }
                column.Controls.Add(view);
            }
            return column;
        }
    }

    public class RecentStackPanel : RecentPanelBase { }

    /// <summary>The state a panel is shown in: which item is highlighted.</summary>
    public class RecentPanelViewInfo
    {
        private readonly RecentPanelBase panel;
        internal RecentPanelViewInfo(RecentPanelBase panel) { this.panel = panel; }
        internal RecentItemBase SelectedItem { get => panel.SelectedItem; set => panel.SelectedItem = value; }
    }

    /// <summary>The recent-items control: its main panel at the left, the selected tab's panel at the right.</summary>
    public class RecentItemControl : XtraEditors.BaseControl
    {
        private readonly Panel left = new Panel { Dock = DockStyle.Left, Width = 260 };
        private readonly Panel right = new Panel { Dock = DockStyle.Fill };
        private readonly Label title = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 0, Font = new Font(Control.DefaultFont.FontFamily, 18f) };
        private RecentStackPanel mainPanel, defaultContentPanel;
        private RecentTabItem selectedTab;
        private int initCount;

        public RecentItemControl()
        {
            MainPanel = new RecentStackPanel();
            DefaultContentPanel = new RecentStackPanel();
            Controls.Add(right);
            Controls.Add(left);
            Controls.Add(title);
        }

        public RecentStackPanel MainPanel { get => mainPanel; set { mainPanel = value; if (value != null) value.RecentControl = this; ShowPanels(); } }
        public RecentStackPanel DefaultContentPanel { get => defaultContentPanel; set { defaultContentPanel = value; if (value != null) value.RecentControl = this; ShowPanels(); } }
        public string Title { get => title.Text; set { title.Text = value; title.Height = string.IsNullOrEmpty(value) ? 0 : 40; } }
        public Padding TitlePadding { get => title.Padding; set => title.Padding = value; }
        public bool ShowTitle { get => title.Visible; set => title.Visible = value; }
        /// <summary>
        /// BorderStyle is kept but draws no border in this stub, unlike DevExpress.
        /// </summary>
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public event RecentItemEventHandler ItemClick;
        public event EventHandler SelectedTabChanged;

        public RecentTabItem SelectedTab
        {
            get => selectedTab;
            set
            {
                if (selectedTab == value) return;
                selectedTab = value;
                ShowPanels();
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void OnItemClick(RecentItemEventArgs e) => ItemClick?.Invoke(this, e);

        /// <summary>Builds the panels again from their items, then repaints.</summary>
        public void Refresh(bool all) { ShowPanels(); Refresh(); }

        /// <summary>
        /// A control the code adds itself (047's print page), other than the designer's item containers, is the
        /// content, in place of the panels.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == left || e.Control == right || e.Control == title || e.Control is RecentControlItemControlContainer) return;
            left.Visible = right.Visible = false;
            e.Control.BringToFront();
        }

        public override void BeginInit() => initCount++;
        public override void EndInit() { if (--initCount <= 0) { initCount = 0; ShowPanels(); } }

        /// <summary>Builds both sides again from the panels.</summary>
        internal void ShowPanels()
        {
            if (initCount > 0 || mainPanel == null) return;
            SuspendLayout();
            foreach (Control c in left.Controls.Cast<Control>().ToList()) { left.Controls.Remove(c); }
            foreach (Control c in right.Controls.Cast<Control>().ToList()) { right.Controls.Remove(c); }
            left.Controls.Add(mainPanel.CreateView(this));
            var content = selectedTab?.TabPanel ?? defaultContentPanel;
            if (content != null) { content.RecentControl = this; right.Controls.Add(content.CreateView(this)); }
            ResumeLayout();
        }
    }
}
