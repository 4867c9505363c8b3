// Stand-in for DevExpress XtraBars.Ribbon (not served): the ribbon form, the ribbon with its pages, categories and
// groups, the status bar and the galleries. The ribbon shows its pages as tabs, each group as a captioned box and each
// item link as a button that raises ItemClick; an application button opens the backstage view when there is one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>
    /// Pages, categories, groups and item links are kept in collections that, in most cases, call
    /// ShowPages on the owning ribbon when something is added, removed, shown or hidden. ShowPages
    /// rebuilds a Windows Forms TabControl from TotalPages, with one GroupBox for each visible
    /// group and one control from BarItemViews for each item link. BeginInit and EndInit hold this
    /// rebuilding back until the designer code has run. When MdiMergeStyle is Always, RibbonForm
    /// merges the active MDI child's ribbon into its own, hiding the child's ribbon and listing its
    /// pages after the parent's. The status bar lists a merged bar's links after its own.
    /// </summary>
    public enum RibbonControlStyle { Default, Office2013 }
    public enum RibbonQuickAccessToolbarLocation { Default, Hidden }
    public enum RibbonMdiMergeStyle { Default, Always }

    public class RibbonMergeEventArgs : EventArgs
    {
        public RibbonMergeEventArgs(RibbonControl mergedChild, RibbonStatusBar mergedStatusBar) { MergedChild = mergedChild; MergedStatusBar = mergedStatusBar; }
        public RibbonControl MergedChild { get; }
        public RibbonStatusBar MergedStatusBar { get; }
    }

    public delegate void RibbonMergeEventHandler(object sender, RibbonMergeEventArgs e);

    /// <summary>A form that carries a ribbon at its top; an MDI parent whose ribbon merges shows the active child's ribbon pages in it.</summary>
    public class RibbonForm : XtraForm
    {
        private RibbonControl ribbon;
        public RibbonControl Ribbon { get => ribbon; set { ribbon = value; if (value != null) value.Dock = DockStyle.Top; } }
        public RibbonStatusBar StatusBar { get; set; }
        public event EventHandler SkinChanged;

        protected override void OnMdiChildActivate(EventArgs e)
        {
            base.OnMdiChildActivate(e);
            if (ribbon == null || ribbon.MdiMergeStyle != RibbonMdiMergeStyle.Always) return;
            var childRibbon = (ActiveMdiChild as RibbonForm)?.Ribbon;
            if (childRibbon == ribbon.MergedRibbon) return;
            if (ribbon.MergedRibbon != null) { ribbon.MergedRibbon.Visible = true; ribbon.UnMergeRibbon(); }
            if (childRibbon == null) return;
            childRibbon.Visible = false;
            ribbon.MergeRibbon(childRibbon);
        }
    }

    /// <summary>A ribbon: pages as tabs (the categories' pages after the plain ones), groups as boxes, item links as buttons.</summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        /// <summary>
        /// The ribbon is built from a plain TabControl in this stub, with a GroupBox for each group
        /// and ordinary controls for the links, instead of the painted ribbon DevExpress draws.
        /// </summary>
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly Button applicationButton = new Button { Dock = DockStyle.Left, Width = 60, Text = "Plik", UseVisualStyleBackColor = true };
        private int initCount;
        private bool showingPages;

        public RibbonControl()
        {
            Manager = new BarManager();
            Pages = new RibbonPageCollection(this);
            Categories = new RibbonPageCategoryCollection(this);
            TotalPageCategory = new RibbonPageCategory { Name = "TotalPageCategory" };
            Toolbar = new RibbonQuickAccessToolbar();
            ExpandCollapseItem = new BarButtonItem { Name = "ExpandCollapseItem" };
            Dock = DockStyle.Top;
            Height = 143;
            applicationButton.Click += (s, e) => OnApplicationButtonClick();
            tabs.SelectedIndexChanged += (s, e) => { if (!showingPages) SelectedPageChanged?.Invoke(this, EventArgs.Empty); };
            Controls.Add(tabs);
            Controls.Add(applicationButton);
        }

        public BarManager Manager { get; }
        public BarItems Items => Manager.Items;
        public RibbonPageCollection Pages { get; }
        public RibbonPageCategoryCollection Categories { get; }
        public List<RibbonPageCategory> MergedCategories { get; } = new List<RibbonPageCategory>();
        public RibbonPageCategory TotalPageCategory { get; }
        public RibbonQuickAccessToolbar Toolbar { get; }
        public BarButtonItem ExpandCollapseItem { get; }
        public object ApplicationButtonDropDownControl { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public int MaxItemId { get => Manager.MaxItemId; set => Manager.MaxItemId = value; }
        /// <summary>
        /// RibbonStyle and the Show and Toolbar settings below are only stored in this stub, while
        /// DevExpress changes the ribbon's look with them; of these, only ShowApplicationButton is
        /// read, by ShowPages.
        /// </summary>
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowQatLocationSelector { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public RibbonMdiMergeStyle MdiMergeStyle { get; set; }
        /// <summary>
        /// Minimized is only stored here, while DevExpress collapses the ribbon to its tab headers
        /// when it is true.
        /// </summary>
        public bool Minimized { get; set; }
        public RibbonControl MergeOwner { get; private set; }
        public RibbonControl MergedRibbon { get; private set; }

        public event ItemClickEventHandler ItemClick { add => Manager.ItemClick += value; remove => Manager.ItemClick -= value; }
        public event EventHandler SelectedPageChanged;
        public event RibbonMergeEventHandler Merge;
        public event RibbonMergeEventHandler UnMerge;

        /// <summary>The page shown: of this ribbon, or of a ribbon merged into it.</summary>
        public RibbonPage SelectedPage
        {
            get => tabs.SelectedTab?.Tag as RibbonPage;
            set
            {
                foreach (TabPage tab in tabs.TabPages) if (tab.Tag == value) { tabs.SelectedTab = tab; return; }
            }
        }

        /// <summary>Every page shown: the plain ones, then those of the categories, then those of a merged ribbon.</summary>
        public IEnumerable<RibbonPage> TotalPages
        {
            get
            {
                var pages = Pages.Cast<RibbonPage>().Concat(Categories.Cast<RibbonPageCategory>().Where(c => c.Visible).SelectMany(c => c.Pages.Cast<RibbonPage>()));
                if (MergedRibbon != null) pages = pages.Concat(MergedRibbon.TotalPages);
                return pages.ToList();
            }
        }

        public RibbonPageGroup GetGroupByName(string name) => TotalPages.SelectMany(p => p.Groups.Cast<RibbonPageGroup>()).FirstOrDefault(g => g.Name == name);

        /// <summary>Shows a child form's ribbon pages in this ribbon, as MDI merging does.</summary>
        internal void MergeRibbon(RibbonControl child)
        {
            if (child == null || child == this) return;
            MergedRibbon = child;
            child.MergeOwner = this;
            MergedCategories.Clear();
            MergedCategories.AddRange(child.Categories.Cast<RibbonPageCategory>());
            foreach (RibbonPage page in child.Pages)
                foreach (RibbonPageGroup group in page.Groups) if (!page.MergedGroups.Contains(group)) page.MergedGroups.Add(group);
            ShowPages();
            Merge?.Invoke(this, new RibbonMergeEventArgs(child, child.StatusBar));
        }

        internal void UnMergeRibbon()
        {
            var child = MergedRibbon;
            if (child == null) return;
            MergedRibbon = null;
            child.MergeOwner = null;
            MergedCategories.Clear();
            ShowPages();
            UnMerge?.Invoke(this, new RibbonMergeEventArgs(child, child.StatusBar));
        }

        public void ShowBackstageView()
        {
            if (ApplicationButtonDropDownControl is BackstageViewControl backstage) backstage.ShowIn(FindForm());
        }

        public void HideBackstageView()
        {
            if (ApplicationButtonDropDownControl is BackstageViewControl backstage) backstage.Visible = false;
        }

        protected virtual void OnApplicationButtonClick()
        {
            if (ApplicationButtonDropDownControl is BackstageViewControl) ShowBackstageView();
            else if (ApplicationButtonDropDownControl is PopupMenu menu) menu.Show(applicationButton, new Point(0, applicationButton.Height));
        }

        public void BeginInit() => initCount++;
        public void EndInit()
        {
            if (--initCount > 0) return;
            initCount = 0;
            foreach (BarItem item in Items) (item as BarLinkContainerItem)?.TakePersistInfo();
            ShowPages();
        }

        /// <summary>Builds the tabs again from the pages, groups and item links (skipped while the designer code runs).</summary>
        internal void ShowPages()
        {
            if (initCount > 0) return;
            applicationButton.Visible = ApplicationButtonDropDownControl != null && ShowApplicationButton != DefaultBoolean.False;
            var selected = SelectedPage;
            showingPages = true;
            try
            {
                tabs.SuspendLayout();
                tabs.TabPages.Clear();
                foreach (var page in TotalPages)
                {
                    if (!page.Visible) continue;
                    var tab = new TabPage(page.Text) { Tag = page };
                    // groups past the window's width are reached by scrolling
                    var row = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true };
                    foreach (RibbonPageGroup group in page.Groups.Cast<RibbonPageGroup>().Concat(page.MergedGroups).Distinct())
                    {
                        if (!group.Visible) continue;
                        var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Tag = group };
                        var buttons = new FlowLayoutPanel { Location = new Point(3, 16), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false };
                        foreach (var link in group.ItemLinks)
                        {
                            var view = BarItemViews.Create(link);
                            if (view != null) buttons.Controls.Add(view);
                        }
                        box.Controls.Add(buttons);
                        row.Controls.Add(box);
                    }
                    tab.Controls.Add(row);
                    tabs.TabPages.Add(tab);
                }
                tabs.ResumeLayout();
                if (selected != null) SelectedPage = selected;
            }
            finally { showingPages = false; }
        }
    }

    public class RibbonQuickAccessToolbar
    {
        public RibbonQuickAccessToolbar() { ItemLinks = new BarItemLinkCollection(this); }
        public BarItemLinkCollection ItemLinks { get; }
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonPageCategory : Component
    {
        private bool visible = true;
        public RibbonPageCategory() { Pages = new RibbonPageCollection(null); }
        public RibbonPageCategory(string text, Color color) : this() { Text = text; Color = color; }
        public string Name { get; set; }
        public string Text { get; set; }
        public Color Color { get; set; }
        public RibbonPageCollection Pages { get; }
        internal RibbonControl Ribbon { get; set; }
        public bool Visible { get => visible; set { visible = value; Ribbon?.ShowPages(); } }
    }

    public class RibbonPage : Component
    {
        private bool visible = true;
        private string text;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
        public RibbonPage(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get => text; set { text = value; Ribbon?.ShowPages(); } }
        public object Tag { get; set; }
        public RibbonPageGroupCollection Groups { get; }
        public List<RibbonPageGroup> MergedGroups { get; } = new List<RibbonPageGroup>();
        public bool Visible { get => visible; set { visible = value; Ribbon?.ShowPages(); } }
        public Image Image { get; set; }
        public RibbonPageCategory Category { get; internal set; }
        internal RibbonControl Ribbon { get; set; }
        public override string ToString() => Text;
    }

    public class RibbonPageGroup : Component
    {
        private bool visible = true;
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Page?.Ribbon?.ShowPages(); }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public BarItemLinkCollection ItemLinks { get; }
        public bool ShowCaptionButton { get; set; }
        public bool Visible { get => visible; set { visible = value; Page?.Ribbon?.ShowPages(); } }
        public RibbonPage Page { get; internal set; }
        public Image Glyph { get; set; }
    }

    public class RibbonPageCollection : CollectionBase
    {
        private readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public RibbonPage this[int index] => (RibbonPage)List[index];
        public RibbonPage this[string text] => InnerList.Cast<RibbonPage>().FirstOrDefault(p => p.Text == text);
        public int Add(RibbonPage page) => List.Add(page);
        public void AddRange(RibbonPage[] pages) { foreach (var page in pages) List.Add(page); }
        public void Insert(int index, RibbonPage page) => List.Insert(index, page);
        public void Remove(RibbonPage page) => List.Remove(page);
        public bool Contains(RibbonPage page) => List.Contains(page);
        public int IndexOf(RibbonPage page) => List.IndexOf(page);
        protected override void OnInsertComplete(int index, object value) { ((RibbonPage)value).Ribbon = ribbon; ribbon?.ShowPages(); }
        protected override void OnRemoveComplete(int index, object value) => ribbon?.ShowPages();
        protected override void OnClearComplete() => ribbon?.ShowPages();
    }

    public class RibbonPageCategoryCollection : CollectionBase
    {
        private readonly RibbonControl ribbon;
        internal RibbonPageCategoryCollection(RibbonControl ribbon) { this.ribbon = ribbon; }
        public RibbonPageCategory this[int index] => (RibbonPageCategory)List[index];
        public int Add(RibbonPageCategory category) => List.Add(category);
        public void AddRange(RibbonPageCategory[] categories) { foreach (var category in categories) List.Add(category); }
        protected override void OnInsertComplete(int index, object value)
        {
            var category = (RibbonPageCategory)value;
            category.Ribbon = ribbon;
            foreach (RibbonPage page in category.Pages) { page.Ribbon = ribbon; page.Category = category; }
            ribbon.ShowPages();
        }
    }

    public class RibbonPageGroupCollection : CollectionBase
    {
        private readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }
        public RibbonPageGroup this[int index] => (RibbonPageGroup)List[index];
        public int Add(RibbonPageGroup group) => List.Add(group);
        public void AddRange(RibbonPageGroup[] groups) { foreach (var group in groups) List.Add(group); }
        public void Remove(RibbonPageGroup group) => List.Remove(group);
        public bool Contains(RibbonPageGroup group) => List.Contains(group);
        protected override void OnInsertComplete(int index, object value) { ((RibbonPageGroup)value).Page = page; page.Ribbon?.ShowPages(); }
        protected override void OnRemoveComplete(int index, object value) => page.Ribbon?.ShowPages();
    }

    /// <summary>A status bar: a strip at the bottom showing its item links.</summary>
    public class RibbonStatusBar : Control
    {
        /// <summary>
        /// Each link is shown as an ordinary control in this panel, not in the painted status bar
        /// DevExpress draws.
        /// </summary>
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };

        public RibbonStatusBar()
        {
            ItemLinks = new BarItemLinkCollection(this);
            ItemLinks.Changed += (s, e) => ShowLinks();
            Dock = DockStyle.Bottom;
            Height = 27;
            Controls.Add(panel);
        }

        public BarItemLinkCollection ItemLinks { get; }
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar MergedStatusBar { get; private set; }

        public void MergeStatusBar(RibbonStatusBar child) { MergedStatusBar = child; ShowLinks(); }
        public void UnMergeStatusBar() { MergedStatusBar = null; ShowLinks(); }

        private void ShowLinks()
        {
            panel.Controls.Clear();
            var links = MergedStatusBar == null ? ItemLinks : ItemLinks.Concat(MergedStatusBar.ItemLinks);
            foreach (var link in links)
            {
                var view = BarItemViews.Create(link);
                if (view != null) panel.Controls.Add(view);
            }
        }
    }
}
