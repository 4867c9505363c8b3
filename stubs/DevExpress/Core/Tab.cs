// Stand-in for DevExpress XtraTab and Utils.Layout.TablePanel (not served): the tab control is a Windows Forms TabControl
// with XtraTabPage pages, the table panel a TableLayoutPanel whose rows and columns are given as styled entities.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// XtraTabControl derives from the Windows Forms TabControl here, unlike DevExpress, whose tab
    /// control is its own painted control. XtraTabPageCollection wraps the base TabPages.
    /// OnSelecting raises SelectedPageChanging and lets a handler cancel, and
    /// OnSelectedIndexChanged raises SelectedPageChanged along with the page kept from the last
    /// change. Each page image is added to the control's ImageList once. TablePanel is a
    /// TableLayoutPanel whose Columns and Rows collections insert a matching ColumnStyle or
    /// RowStyle and update the column or row count.
    /// </summary>
    public enum TabHeaderLocation { Top, Left }
    public enum TabOrientation { Default, Horizontal }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabPageImageOptions
    {
        private readonly XtraTabPage page;
        internal XtraTabPageImageOptions(XtraTabPage page) { this.page = page; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public Image Image { get => page.Image; set => page.Image = value; }
    }

    public class XtraTabPage : TabPage
    {
        private Image image;

        public XtraTabPage() { ImageOptions = new XtraTabPageImageOptions(this); }

        public XtraTabPageImageOptions ImageOptions { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The page's header image, put in the tab control's image list.</summary>
        public Image Image
        {
            get => image;
            set
            {
                image = value;
                if (value == null || !(Parent is XtraTabControl tabs)) return;
                ImageIndex = tabs.AddImage(value);
            }
        }

        public XtraTabControl TabControl => Parent as XtraTabControl;
    }

    /// <summary>The pages of a tab control, as XtraTabPage.</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        private readonly TabControl.TabPageCollection pages;
        internal XtraTabPageCollection(TabControl.TabPageCollection pages) { this.pages = pages; }

        public int Count => pages.Count;
        public XtraTabPage this[int index] => (XtraTabPage)pages[index];
        public XtraTabPage Add() => Add(string.Empty);
        public XtraTabPage Add(string text) { var page = new XtraTabPage { Text = text }; pages.Add(page); return page; }
        public void Add(XtraTabPage page) => pages.Add(page);
        public void AddRange(XtraTabPage[] newPages) => pages.AddRange(newPages);
        public void Remove(XtraTabPage page) => pages.Remove(page);
        public void Clear() => pages.Clear();
        public bool Contains(XtraTabPage page) => pages.Contains(page);
        public int IndexOf(XtraTabPage page) => pages.IndexOf(page);
        public IEnumerator GetEnumerator() => pages.GetEnumerator();
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage previous;
        private DefaultBoolean showTabHeader = DefaultBoolean.Default;
        private BorderStyles borderStyle;
        private object images;
        private (ImageList list, System.Collections.Generic.Dictionary<Image, int> indexes) added;

        public XtraTabControl()
        {
            ImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
            TabPages = new XtraTabPageCollection(base.TabPages);
        }

        public new XtraTabPageCollection TabPages { get; }

        /// <summary>
        /// BorderStylePage, BorderStyle, HeaderOrientation and PaintStyleName are only stored in
        /// this stub, while DevExpress draws the control with them.
        /// </summary>
        public BorderStyles BorderStylePage { get; set; }
        public BorderStyles BorderStyle { get => borderStyle; set => borderStyle = value; }
        public TabHeaderLocation HeaderLocation
        {
            get => Alignment == TabAlignment.Left ? TabHeaderLocation.Left : TabHeaderLocation.Top;
            set => Alignment = value == TabHeaderLocation.Left ? TabAlignment.Left : TabAlignment.Top;
        }
        public TabOrientation HeaderOrientation { get; set; }
        public string PaintStyleName { get; set; }

        public object Images
        {
            get => images;
            set { images = value; ImageList = value as ImageList ?? (value as ImageCollection)?.ImageList ?? ImageList; }
        }

        /// <summary>With False the headers are not shown: only the selected page's content.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get => showTabHeader;
            set
            {
                showTabHeader = value;
                // The headers are shrunk to flat buttons one pixel high instead of being removed
                // as in DevExpress.
                if (value == DefaultBoolean.False) { Appearance = TabAppearance.FlatButtons; ItemSize = new Size(0, 1); SizeMode = TabSizeMode.Fixed; }
                else { Appearance = TabAppearance.Normal; SizeMode = TabSizeMode.Normal; }
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get => SelectedTab as XtraTabPage;
            set
            {
                // Mono's TabControl changes its page silently while it has no window yet; the page-changed events come all the same.
                bool silent = !IsHandleCreated && value != SelectedTab;
                SelectedTab = value;
                if (silent) OnSelectedIndexChanged(EventArgs.Empty);
            }
        }


        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        /// <summary>The index of the page image in the image list, added once (the list keeps copies, so the pictures given are kept beside it).</summary>
        internal int AddImage(Image image)
        {
            if (added.list != ImageList) added = (ImageList, new System.Collections.Generic.Dictionary<Image, int>());
            if (!added.indexes.TryGetValue(image, out int index)) { ImageList.Images.Add(image); index = added.indexes[image] = ImageList.Images.Count - 1; }
            return index;
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage page && page.Image != null) page.ImageIndex = AddImage(page.Image);
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var args = new TabPageChangingEventArgs(SelectedTab as XtraTabPage, e.TabPage as XtraTabPage);
            SelectedPageChanging?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var page = SelectedTabPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
            previous = page;
        }

        public void BeginInit() { }
        public void EndInit() { previous = SelectedTabPage; }
    }
}

namespace DevExpress.Utils.Layout
{
    public enum TablePanelEntityStyle { Absolute, Relative, AutoSize }

    public class TablePanelColumn
    {
        public TablePanelColumn(TablePanelEntityStyle style, float width) { Style = style; Width = width; }
        public TablePanelEntityStyle Style { get; set; }
        public float Width { get; set; }
        internal ColumnStyle ToStyle() => new ColumnStyle(Style == TablePanelEntityStyle.Relative ? SizeType.Percent : Style == TablePanelEntityStyle.Absolute ? SizeType.Absolute : SizeType.AutoSize, Width);
    }

    public class TablePanelRow
    {
        private bool visible = true;

        public TablePanelRow(TablePanelEntityStyle style, float height) { Style = style; Height = height; }
        public TablePanelEntityStyle Style { get; set; }
        public float Height { get; set; }
        internal TablePanel Panel { get; set; }

        /// <summary>A hidden row takes no height.</summary>
        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (Panel == null) return;
                int index = Panel.Rows.IndexOf(this);
                Panel.RowStyles[index] = ToStyle();
                foreach (Control control in Panel.Controls) if (Panel.GetRow(control) == index) control.Visible = value;
            }
        }

        internal RowStyle ToStyle() => !visible ? new RowStyle(SizeType.Absolute, 0) : new RowStyle(Style == TablePanelEntityStyle.Relative ? SizeType.Percent : Style == TablePanelEntityStyle.Absolute ? SizeType.Absolute : SizeType.AutoSize, Height);
    }

    public class TablePanelColumnCollection : System.Collections.ObjectModel.Collection<TablePanelColumn>
    {
        private readonly TablePanel panel;
        internal TablePanelColumnCollection(TablePanel panel) { this.panel = panel; }
        public void AddRange(TablePanelColumn[] columns) { foreach (var column in columns) Add(column); }
        protected override void InsertItem(int index, TablePanelColumn item) { base.InsertItem(index, item); panel.ColumnStyles.Insert(index, item.ToStyle()); panel.ColumnCount = Count; }
    }

    public class TablePanelRowCollection : System.Collections.ObjectModel.Collection<TablePanelRow>
    {
        private readonly TablePanel panel;
        internal TablePanelRowCollection(TablePanel panel) { this.panel = panel; }
        public void AddRange(TablePanelRow[] rows) { foreach (var row in rows) Add(row); }
        protected override void InsertItem(int index, TablePanelRow item) { base.InsertItem(index, item); item.Panel = panel; panel.RowStyles.Insert(index, item.ToStyle()); panel.RowCount = Count; }
    }

    /// <summary>A table layout whose columns and rows are given with their sizing style.</summary>
    public class TablePanel : TableLayoutPanel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public TablePanel()
        {
            Columns = new TablePanelColumnCollection(this);
            Rows = new TablePanelRowCollection(this);
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public TablePanelColumnCollection Columns { get; }
        public TablePanelRowCollection Rows { get; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
