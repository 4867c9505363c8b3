// Stand-in for DevExpress XtraBars (not served): bar items with ItemClick, bars and their links, the bar manager and
// its dock controls, and popup menus. A dock control shows its bars' items as a row of buttons (a sub item as a button
// with a drop-down menu, a check item as a toggle button, a static item as a label); clicking one raises ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing }
    public enum BarItemPaintStyle { Standard, CaptionGlyph }
    public enum BarLinkUserDefines { None = 0, PaintStyle = 2 }
    public enum BarItemLinkAlignment { Default, Right }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarButtonStyle { Default, DropDown }
    public enum BarMenuMerge { Add, MergeItems }
    public class BarShortcut
    {
        public BarShortcut() { }
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public class BarItemImageOptions
    {
        private readonly BarItem owner;
        internal BarItemImageOptions(BarItem owner) { this.owner = owner; }
        /// <summary>
        /// Image forwards to the item's Glyph, but ImageIndex here is kept apart from
        /// BarItem.ImageIndex, while in XtraBars both name the same index.
        /// </summary>
        public Image Image { get => owner.Glyph; set => owner.Glyph = value; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class BarItemAppearances : StateAppearances { }

    /// <summary>An item of bars, menus and the ribbon; a change is handed to what shows it.</summary>
    public class BarItem : Component
    {
        private string caption = string.Empty;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private Image glyph, largeGlyph;

        public BarItem() { ImageOptions = new BarItemImageOptions(this); }

        public BarManager Manager { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value; OnChanged(); } }
        public string Description { get; set; }
        public string Hint { get; set; }
        public bool Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; OnChanged(); } }
        public Image Glyph { get => glyph; set { glyph = value; OnChanged(); } }
        public Image LargeGlyph { get => largeGlyph; set { largeGlyph = value; OnChanged(); } }
        public int ImageIndex { get; set; } = -1;
        public BarItemImageOptions ImageOptions { get; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public BarItemAppearances ItemInMenuAppearance { get; } = new BarItemAppearances();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DefaultBoolean AllowHtmlText { get; set; }
        public BorderStyles Border { get; set; }
        public BarMenuMerge MergeType { get; set; }
        /// <summary>
        /// Nothing in this stub ever adds to this collection, so it always stays empty. In XtraBars
        /// an item's Links lists every link to that item in bars and menus.
        /// </summary>
        public BarItemLinkCollection Links { get; } = new BarItemLinkCollection(null);

        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;

        internal event EventHandler Changed;

        /// <summary>Raises ItemClick, then the manager's ItemClick, as a click on the item does.</summary>
        internal void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            var args = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, args);
            OnClick(link);
            ItemClick?.Invoke(this, args);
            Manager?.RaiseItemClick(args);
        }

        protected virtual void OnClick(BarItemLink link) { }

        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public override string ToString() => Caption;
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; manager?.Items.Add(this); }

        /// <summary>The menu the button opens (instead of raising ItemClick) when set.</summary>
        public PopupControl DropDownControl { get; set; }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;
        public BarCheckItem() { }
        public bool Checked { get => isChecked; set { if (isChecked == value) return; isChecked = value; OnChanged(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
        public bool BindableChecked { get => Checked; set => Checked = value; }
        public event ItemClickEventHandler CheckedChanged;
        protected override void OnClick(BarItemLink link) => Checked = !Checked;
    }

    public class BarStaticItem : BarItem
    {
        public BorderStyles Border { get; set; }
        public int Width { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public bool AutoSize { get; set; } = true;
    }

    public class BarHeaderItem : BarItem { }

    public class BarEditItem : BarItem
    {
        private object editValue;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; }
        public int Width { get => EditWidth; set => EditWidth = value; }
        public object EditValue { get => editValue; set { editValue = value; OnChanged(); EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler EditValueChanged;
    }

    /// <summary>A container item whose links open as a drop-down menu.</summary>
    public class BarLinkContainerItem : BarItem
    {
        public BarLinkContainerItem() { ItemLinks = new BarItemLinkCollection(this); }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) { foreach (var item in items) ItemLinks.Add(item); }
        internal void TakePersistInfo() { LinksPersistInfo.MoveTo(ItemLinks); }
    }

    public class BarSubItem : BarLinkContainerItem
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) : this(manager, caption, -1, new BarItem[0]) { }
        public BarSubItem(BarManager manager, string caption, BarItem[] items) : this(manager, caption, -1, items) { }
        public BarSubItem(BarManager manager, string caption, int imageIndex) : this(manager, caption, imageIndex, new BarItem[0]) { }

        public BarSubItem(BarManager manager, string caption, int imageIndex, BarItem[] items)
        {
            Manager = manager;
            Caption = caption;
            ImageIndex = imageIndex;
            AddItems(items);
            manager?.Items.Add(this);
        }
        public DefaultBoolean AllowDrawArrow { get; set; }
        public event EventHandler Popup;
        internal void RaisePopup() => Popup?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A place of an item in a bar, a menu or a ribbon group.</summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        /// <summary>
        /// Caption here is read-only and always gives the item's caption. In XtraBars a link can
        /// carry a caption of its own that overrides the item's.
        /// </summary>
        public string Caption => Item.Caption;
        public bool Visible { get; set; } = true;
        public BarItemPaintStyle PaintStyle { get; set; }
        public object Data { get; set; }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>, IEnumerable
    {
        private readonly List<BarItemLink> links = new List<BarItemLink>();
        private readonly object owner;

        internal BarItemLinkCollection(object owner) { this.owner = owner; }

        internal event EventHandler Changed;

        public int Count => links.Count;
        public BarItemLink this[int index] => links[index];
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup) { var link = new BarItemLink(item, beginGroup); links.Add(link); OnChanged(); return link; }
        public BarItemLink Insert(int index, BarItem item) { var link = new BarItemLink(item, false); links.Insert(index, link); OnChanged(); return link; }
        public void AddRange(BarItem[] items) { foreach (var item in items) links.Add(new BarItemLink(item, false)); OnChanged(); }
        public void Remove(BarItemLink link) { links.Remove(link); OnChanged(); }
        public void Remove(BarItem item) { links.RemoveAll(l => l.Item == item); OnChanged(); }
        public void RemoveAt(int index) { links.RemoveAt(index); OnChanged(); }
        public void Clear() { links.Clear(); OnChanged(); }
        public bool Contains(BarItem item) => links.Any(l => l.Item == item);
        internal int IndexOf(BarItemLink link) => links.IndexOf(link);
        public IEnumerator<BarItemLink> GetEnumerator() => links.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => links.GetEnumerator();
        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>A link as the designer writes it, turned into an item link when the owner's initialisation ends.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { PaintStyle = paintStyle; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, string keyTip, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { PaintStyle = paintStyle; Visible = visible; }

        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public bool Visible { get; } = true;
        public BarItemPaintStyle PaintStyle { get; }
        internal BarItemLink Link { get; set; }
    }

    /// <summary>
    /// The designer's links. They stay after initialisation, since code inserts into them later and
    /// initialises again (010's tree adds its buttons so): each is linked once, after the link of the
    /// one before it.
    /// </summary>
    public class LinksInfo : Collection<LinkPersistInfo>
    {
        public void AddRange(LinkPersistInfo[] infos) { foreach (var info in infos) Add(info); }

        internal void MoveTo(BarItemLinkCollection links)
        {
            int index = 0;
            foreach (var info in this)
            {
                if (info.Link == null)
                {
                    info.Link = links.Insert(Math.Min(index, links.Count), info.Item);
                    info.Link.BeginGroup = info.BeginGroup;
                    info.Link.Visible = info.Visible;
                    info.Link.PaintStyle = info.PaintStyle;
                }
                index = links.IndexOf(info.Link) + 1;
            }
        }
    }

    public class Collection<T> : System.Collections.ObjectModel.Collection<T> { }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool DrawBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A bar: a row of item links shown by the dock control it docks to.</summary>
    public class Bar
    {
        private bool visible = true;

        public Bar() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Manager?.RefreshDockControls(); }
        public Bar(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get; set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks { get; }
        public StandaloneBarDockControl StandaloneBarDockControl { get; set; }
        public bool Visible { get => visible; set { visible = value; Manager?.RefreshDockControls(); } }

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
    }

    public class Bars : CollectionBase
    {
        private readonly BarManager manager;
        internal Bars(BarManager manager) { this.manager = manager; }
        public Bar this[int index] => (Bar)List[index];
        public Bar this[string name] => InnerList.Cast<Bar>().FirstOrDefault(b => b.BarName == name);
        public int Add(Bar bar) => List.Add(bar);
        public void AddRange(Bar[] bars) { foreach (var bar in bars) List.Add(bar); }
        protected override void OnInsertComplete(int index, object value) { ((Bar)value).Manager = manager; manager.RefreshDockControls(); }
    }

    public class BarItems : CollectionBase, IEnumerable<BarItem>
    {
        private readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public BarItem this[int index] => (BarItem)List[index];
        public BarItem this[string name] => InnerList.Cast<BarItem>().FirstOrDefault(i => i.Name == name);
        public int Add(BarItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);
        public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }
        /// <summary>An item removed from the manager leaves its bars too.</summary>
        public void Remove(BarItem item)
        {
            List.Remove(item);
            foreach (Bar bar in manager.Bars)
            {
                bar.ItemLinks.Remove(item);
                foreach (var info in bar.LinksPersistInfo.Where(i => i.Item == item).ToList()) bar.LinksPersistInfo.Remove(info);
            }
        }
        public bool Contains(BarItem item) => List.Contains(item);
        public List<BarItem> ToList() => InnerList.Cast<BarItem>().ToList();
        protected override void OnInsertComplete(int index, object value) { if (manager != null) ((BarItem)value).Manager = manager; }
        IEnumerator<BarItem> IEnumerable<BarItem>.GetEnumerator() => InnerList.Cast<BarItem>().GetEnumerator();
    }

    public class BarDockControls : CollectionBase
    {
        private readonly BarManager manager;
        internal BarDockControls(BarManager manager) { this.manager = manager; }
        public BarDockControl this[int index] => (BarDockControl)List[index];
        public int Add(BarDockControl control) => List.Add(control);
        protected override void OnInsertComplete(int index, object value) => ((BarDockControl)value).Manager = manager;
    }

    /// <summary>The bars of a form or a control, their items, and the dock controls that show them.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private int initCount;

        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public Bars Bars { get; }
        public BarItems Items { get; }
        public BarDockControls DockControls { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel(null);

        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(ItemClickEventArgs e) => ItemClick?.Invoke(this, e);

        public void BeginInit() => initCount++;

        public void EndInit()
        {
            if (--initCount > 0) return;
            initCount = 0;
            foreach (Bar bar in Bars) bar.LinksPersistInfo.MoveTo(bar.ItemLinks);
            foreach (BarItem item in Items) (item as BarLinkContainerItem)?.TakePersistInfo();
            RefreshDockControls();
        }

        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();


        /// <summary>Builds again the buttons of every dock control (skipped while the designer code runs).</summary>
        internal void RefreshDockControls()
        {
            if (initCount > 0) return;
            foreach (BarDockControl dock in DockControls) dock.ShowBars();
        }
    }

    /// <summary>A strip at a side of the form (or a standalone one) that shows the buttons of the bars docked to it.</summary>
    public class BarDockControl : Control
    {
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true, Padding = Padding.Empty, Margin = Padding.Empty };
        private BarManager manager;

        public BarDockControl() { Controls.Add(panel); }

        public BarManager Manager { get => manager; set { manager = value; ShowBars(); } }

        protected virtual bool Shows(Bar bar)
        {
            switch (Dock)
            {
                case DockStyle.Top: return bar.DockStyle == BarDockStyle.Top;
                case DockStyle.Bottom: return bar.DockStyle == BarDockStyle.Bottom;
                case DockStyle.Left: return bar.DockStyle == BarDockStyle.Left;
                case DockStyle.Right: return bar.DockStyle == BarDockStyle.Right;
                default: return false;
            }
        }

        protected override void OnDockChanged(EventArgs e) { base.OnDockChanged(e); ShowBars(); }

        internal void ShowBars()
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            panel.FlowDirection = Dock == DockStyle.Left || Dock == DockStyle.Right ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            var bars = manager == null ? new List<Bar>() : manager.Bars.Cast<Bar>().Where(b => b.Visible && Shows(b)).OrderBy(b => b.DockRow).ThenBy(b => b.DockCol).ToList();
            foreach (var bar in bars)
                foreach (var link in bar.ItemLinks)
                {
                    var view = BarItemViews.Create(link);
                    if (view != null) panel.Controls.Add(view);
                }
            panel.ResumeLayout();
            int extent = bars.Count == 0 ? 0 : panel.Controls.Cast<Control>().Select(c => Dock == DockStyle.Left || Dock == DockStyle.Right ? c.Right + 2 : c.Bottom + 2).DefaultIfEmpty(24).Max();
            if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = bars.Count == 0 ? 0 : Math.Max(extent, 24);
            else if (Dock != DockStyle.Fill) Height = bars.Count == 0 ? 0 : Math.Max(extent, 24);
        }
    }

    public class StandaloneBarDockControl : BarDockControl
    {
        public bool AutoSize { get; set; }
        protected override bool Shows(Bar bar) => bar.DockStyle == BarDockStyle.Standalone && bar.StandaloneBarDockControl == this;
    }

    /// <summary>The Windows Forms control that shows one item link: a button, a toggle, a label, a menu button or an editor.</summary>
    internal static class BarItemViews
    {
        public static Control Create(BarItemLink link)
        {
            var item = link.Item;
            if (item == null || !link.Visible || item.Visibility == BarItemVisibility.OnlyInCustomizing) return null;
            Control view;
            // A BarEditItem is always shown as a plain TextBox here, whatever repository item its
            // Edit holds. XtraBars shows the editor that the repository item describes, such as a
            // combo box or a check box.
            if (item is BarStaticItem || item is BarHeaderItem)
                view = new Label { AutoSize = true, Padding = new Padding(3, 5, 3, 3) };
            else if (item is BarCheckItem check)
                view = new CheckBox { Appearance = Appearance.Button, AutoSize = true, Checked = check.Checked };
            else if (item is BarEditItem edit)
                view = new TextBox { Width = edit.EditWidth > 0 ? edit.EditWidth : 100, Text = edit.EditValue?.ToString() ?? string.Empty };
            else
                view = new Button { AutoSize = true, UseVisualStyleBackColor = true };
            view.Text = item.Caption;
            view.Enabled = item.Enabled;
            view.Visible = item.Visibility != BarItemVisibility.Never;
            view.Margin = new Padding(link.BeginGroup ? 8 : 1, 1, 1, 1);
            view.Tag = link;
            if (view is ButtonBase button)
            {
                button.Image = item.Glyph ?? item.LargeGlyph;
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
                if (item.SuperTip != null || item.Hint != null) new ToolTip().SetToolTip(button, item.Hint ?? item.SuperTip.ToString());
                if (item is BarLinkContainerItem container)
                    button.Click += (s, e) => { (container as BarSubItem)?.RaisePopup(); BuildMenu(container.ItemLinks).Show(button, new Point(0, button.Height)); };
                else
                    button.Click += (s, e) =>
                    {
                        // Here any button with a DropDownControl opens that control on every
                        // click, whatever ButtonStyle and ActAsDropDown say. In XtraBars, with
                        // ButtonStyle DropDown and ActAsDropDown off, a click on the button part
                        // raises ItemClick and only the arrow opens the control.
                        if (item is BarButtonItem dropDown && dropDown.DropDownControl != null) dropDown.DropDownControl.Show(button, new Point(0, button.Height));
                        else item.PerformClick(link);
                    };
            }
            else if (view is TextBox text && item is BarEditItem editItem)
            {
                text.TextChanged += (s, e) => editItem.EditValue = text.Text;
                text.KeyDown += (s, e) => editItem.Edit?.RaiseKeyDown(text, e);
                text.Leave += (s, e) => editItem.Edit?.RaiseLeave(text, e);
            }
            EventHandler changed = null;
            changed = (s, e) =>
            {
                if (view.IsDisposed) { item.Changed -= changed; return; }
                view.Text = item.Caption;
                view.Enabled = item.Enabled;
                view.Visible = item.Visibility != BarItemVisibility.Never;
                if (view is CheckBox box && item is BarCheckItem checkItem) box.Checked = checkItem.Checked;
            };
            item.Changed += changed;
            return view;
        }

        /// <summary>A context menu of links; a sub item opens its own links.</summary>
        public static ContextMenuStrip BuildMenu(IEnumerable<BarItemLink> links)
        {
            var menu = new ContextMenuStrip();
            AddMenuItems(menu.Items, links);
            return menu;
        }

        private static void AddMenuItems(ToolStripItemCollection target, IEnumerable<BarItemLink> links)
        {
            foreach (var link in links)
            {
                var item = link.Item;
                // Only Never hides an item in these menus, so an item set to OnlyInCustomizing
                // still shows here. In XtraBars such an item shows only while the bars are being
                // customized.
                if (item == null || !link.Visible || item.Visibility == BarItemVisibility.Never) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                var menuItem = new ToolStripMenuItem(item.Caption, item.Glyph) { Enabled = item.Enabled, Tag = link };
                if (item is BarCheckItem check) menuItem.Checked = check.Checked;
                if (item is BarLinkContainerItem container) AddMenuItems(menuItem.DropDownItems, container.ItemLinks);
                else menuItem.Click += (s, e) => item.PerformClick(link);
                target.Add(menuItem);
            }
        }
    }

    /// <summary>A component that opens at a place, over a control.</summary>
    public class PopupControl : Component, XtraEditors.IDXDropDownControl
    {
        public virtual void Show(Control owner, Point location) { }
        public void ShowPopup(Point screenPosition) => Show(null, screenPosition);
    }

    /// <summary>A context menu of bar items.</summary>
    public class PopupMenu : PopupControl, ISupportInitialize
    {
        private BarManager manager;
        private ContextMenuStrip shown;

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(this); }
        public PopupMenu(IContainer container) : this() { container?.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get => manager; set => manager = value; }
        public Ribbon.RibbonControl Ribbon { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public string Name { get; set; }
        public string MenuCaption { get; set; }
        public bool ShowCaption { get; set; }
        public bool Visible => shown != null && shown.Visible;

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item) => ItemLinks.Add(item);
        public void AddItems(BarItem[] items) => ItemLinks.AddRange(items);
        public void BeginInit() { }
        public void EndInit() { if (LinksPersistInfo.Count > 0) LinksPersistInfo.MoveTo(ItemLinks); }

        /// <summary>Opens the menu at a screen point.</summary>
        public new void ShowPopup(Point screenPosition) => Show(null, screenPosition);
        /// <summary>
        /// The manager argument is ignored in this stub. In XtraBars this overload shows the menu
        /// through the given BarManager.
        /// </summary>
        public void ShowPopup(BarManager manager, Point screenPosition) => Show(null, screenPosition);

        public override void Show(Control owner, Point location)
        {
            if (LinksPersistInfo.Count > 0) LinksPersistInfo.MoveTo(ItemLinks);
            var before = new CancelEventArgs();
            BeforePopup?.Invoke(this, before);
            if (before.Cancel) return;
            shown = BarItemViews.BuildMenu(ItemLinks);
            if (ShowCaption && !string.IsNullOrEmpty(MenuCaption))
                shown.Items.Insert(0, new ToolStripLabel(MenuCaption) { Font = new Font(shown.Font, FontStyle.Bold) });
            shown.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            Popup?.Invoke(this, EventArgs.Empty);
            if (owner != null) shown.Show(owner, location); else shown.Show(location);
        }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG image from a resource; the stand-in keeps none and draws none.</summary>
    [Serializable]
    public class SvgImage { }
}
