// Stand-in for DevExpress XtraBars.Ribbon backstage view and recent-items control (not served). The backstage view is a
// panel laid over its form: a left pane of items (tabs, buttons, separators) and, at the right, the content control of
// the selected tab; a back button at its top closes it. The recent-items control shows its main panel's items at the
// left and the selected tab's panel at the right: a tab or a pin item is a flat button raising ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.ViewInfo;

namespace DevExpress.XtraBars.Ribbon
{
    public enum BackstageViewStyle { Default, Office2013 }

    public delegate void BackstageViewItemEventHandler(object sender, BackstageViewItemEventArgs e);

    public class BackstageViewItemEventArgs : EventArgs
    {
        public BackstageViewItemEventArgs(BackstageViewItemBase item) { Item = item; }
        public BackstageViewItemBase Item { get; }
    }

    /// <summary>An entry of the backstage's left pane.</summary>
    public class BackstageViewItemBase : Component
    {
        private bool visible = true, enabled = true;
        private string caption;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string Caption { get => caption; set { caption = value; Owner?.ShowItems(); } }
        public Image Glyph { get; set; }
        public bool Visible { get => visible; set { visible = value; Owner?.ShowItems(); } }
        public bool Enabled { get => enabled; set { enabled = value; Owner?.ShowItems(); } }
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        internal BackstageViewControl Owner { get; set; }

        public event BackstageViewItemEventHandler ItemPressed;
        public event BackstageViewItemEventHandler ItemClick;

        internal virtual void Press()
        {
            ItemPressed?.Invoke(Owner, new BackstageViewItemEventArgs(this));
            ItemClick?.Invoke(Owner, new BackstageViewItemEventArgs(this));
        }
    }

    public class BackstageViewItem : BackstageViewItemBase { }

    public class BackstageViewButtonItem : BackstageViewItem
    {
        /// <summary>Whether pressing the button closes the backstage after its handlers ran.</summary>
        public bool CloseBackstageViewOnClick { get; set; }

        internal override void Press()
        {
            base.Press();
            if (CloseBackstageViewOnClick) Owner?.Close();
        }
    }

    public class BackstageViewItemSeparator : BackstageViewItemBase { }

    /// <summary>A tab of the left pane; selecting it shows its content control.</summary>
    public class BackstageViewTabItem : BackstageViewItem
    {
        private BackstageViewClientControl contentControl;

        /// <summary>The tab's content; a tab made in code gets an empty one on first use.</summary>
        public BackstageViewClientControl ContentControl
        {
            get => contentControl ?? (contentControl = new BackstageViewClientControl());
            set { contentControl = value; Owner?.ShowSelected(); }
        }

        public bool Selected
        {
            get => Owner != null && Owner.SelectedTab == this;
            set { if (value && Owner != null) Owner.SelectedTab = this; }
        }

        public event EventHandler SelectedChanged;

        internal void RaiseSelectedChanged() => SelectedChanged?.Invoke(this, EventArgs.Empty);

        internal override void Press()
        {
            base.Press();
            if (Owner != null && Enabled) Owner.SelectedTab = this;
        }
    }

    /// <summary>The content shown for a backstage tab.</summary>
    public class BackstageViewClientControl : XtraEditors.XtraScrollableControl { }

    public class BackstageViewItemCollection : CollectionBase, IEnumerable<BackstageViewItemBase>
    {
        private readonly BackstageViewControl owner;
        internal BackstageViewItemCollection(BackstageViewControl owner) { this.owner = owner; }
        public BackstageViewItemBase this[int index] => (BackstageViewItemBase)List[index];
        public int Add(BackstageViewItemBase item) => List.Add(item);
        public void AddRange(BackstageViewItemBase[] items) { foreach (var item in items) List.Add(item); }
        public void Insert(int index, BackstageViewItemBase item) => List.Insert(index, item);
        public void Remove(BackstageViewItemBase item) => List.Remove(item);
        public bool Contains(BackstageViewItemBase item) => List.Contains(item);
        public int IndexOf(BackstageViewItemBase item) => List.IndexOf(item);
        IEnumerator<BackstageViewItemBase> IEnumerable<BackstageViewItemBase>.GetEnumerator() => InnerList.Cast<BackstageViewItemBase>().GetEnumerator();
        protected override void OnInsertComplete(int index, object value) { ((BackstageViewItemBase)value).Owner = owner; owner.ShowItems(); }
        protected override void OnRemoveComplete(int index, object value) => owner.ShowItems();
        protected override void OnClearComplete() => owner.ShowItems();
    }

    /// <summary>The backstage view: the left pane of items with the back button on top, and the selected tab's content.</summary>
    public class BackstageViewControl : ContainerControl, ISupportInitialize
    {
        private readonly Panel leftPane = new Panel { Dock = DockStyle.Left, Width = 132, BackColor = SystemColors.ControlDark };
        private readonly FlowLayoutPanel itemsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(0, 44, 0, 0) };
        private readonly Panel contentPane = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
        private BackstageViewTabItem selectedTab;
        private BackstageViewInfo viewInfo;
        private BackstageViewPainter painter;
        private int initCount;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
            leftPane.Controls.Add(itemsPanel);
            leftPane.Paint += (s, e) => PaintBackButton(e.Graphics);
            leftPane.MouseClick += (s, e) => { if (ViewInfo.BackButtonInfo.Bounds.Contains(e.Location)) OnBackButtonClick(); };
            itemsPanel.Paint += (s, e) => PaintBackButton(e.Graphics);
            itemsPanel.MouseClick += (s, e) => { if (ViewInfo.BackButtonInfo.Bounds.Contains(e.Location)) OnBackButtonClick(); };
            Controls.Add(contentPane);
            Controls.Add(leftPane);
        }

        public BackstageViewItemCollection Items { get; }
        public RibbonControl Ribbon { get; set; }
        public BackstageViewStyle Style { get; set; }
        public int LeftPaneMinWidth { get => leftPane.Width; set => leftPane.Width = Math.Max(value, 60); }
        public BackstageViewBackButtonInfo BackButtonInfo => ViewInfo.BackButtonInfo;

        public BackstageViewInfo ViewInfo => viewInfo ?? (viewInfo = CreateViewInfo());
        protected BackstageViewPainter Painter => painter ?? (painter = CreatePainter());

        public event EventHandler SelectedTabChanged;
        public event BackstageViewItemEventHandler ItemClick;
        public event BackstageViewItemEventHandler ItemPressed;
        public event EventHandler Shown;
        public event EventHandler Hidden;

        /// <summary>The tab whose content shows; selecting a tab raises SelectedTabChanged.</summary>
        public BackstageViewTabItem SelectedTab
        {
            get => selectedTab;
            set
            {
                if (selectedTab == value) return;
                var previous = selectedTab;
                selectedTab = value;
                ShowSelected();
                OnSelectedTabChanged(previous);
            }
        }

        /// <summary>Whether showing a tab's content is animated; the stand-in shows it at once either way.</summary>
        protected virtual bool ShouldStartTransitionAnimation => true;

        protected virtual BackstageViewInfo CreateViewInfo() => new Office2013BackstageViewInfo(this);
        protected virtual BackstageViewPainter CreatePainter() => new Office2013BackstageViewPainter();

        /// <summary>Called with the tab selected before; SelectedTab is the new one.</summary>
        protected virtual void OnSelectedTabChanged(BackstageViewTabItem item)
        {
            selectedTab?.RaiseSelectedChanged();
            SelectedTabChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>What the back button does: closes the backstage.</summary>
        protected virtual void OnBackButtonClick() => Close();

        public void Close()
        {
            if (!Visible) return;
            Visible = false;
            Hidden?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Lays the backstage over a form, in front of its other controls.</summary>
        internal void ShowIn(Form form)
        {
            if (form != null && Parent == null) form.Controls.Add(this);
            Dock = DockStyle.None;
            if (Parent != null) Bounds = Parent.ClientRectangle;
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Visible = true;
            BringToFront();
            if (SelectedTab == null) SelectedTab = Items.OfType<BackstageViewTabItem>().FirstOrDefault(t => t.Visible && t.Enabled);
            Shown?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() => initCount++;
        public void EndInit() { if (--initCount <= 0) { initCount = 0; ShowItems(); ShowSelected(); } }
        public void BeginUpdate() => BeginInit();
        public void EndUpdate() => EndInit();

        /// <summary>Builds the left pane again: a flat button for each item, a line for each separator.</summary>
        internal void ShowItems()
        {
            if (initCount > 0) return;
            itemsPanel.SuspendLayout();
            itemsPanel.Controls.Clear();
            foreach (BackstageViewItemBase item in Items)
            {
                if (!item.Visible) continue;
                if (item is BackstageViewItemSeparator)
                {
                    itemsPanel.Controls.Add(new Label { BorderStyle = BorderStyle.Fixed3D, Height = 2, Width = leftPane.Width - 16, Margin = new Padding(8, 6, 8, 6) });
                    continue;
                }
                var button = new Button
                {
                    Text = item.Caption, Image = item.Glyph, Enabled = item.Enabled, Tag = item, FlatStyle = FlatStyle.Flat,
                    TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText,
                    Width = leftPane.Width - 4, Height = 34, Margin = new Padding(2, 1, 2, 1), Font = new Font(Font.FontFamily, 10f)
                };
                button.FlatAppearance.BorderSize = 0;
                if (item == selectedTab) button.BackColor = SystemColors.Highlight;
                var current = item;
                button.Click += (s, e) =>
                {
                    ItemPressed?.Invoke(this, new BackstageViewItemEventArgs(current));
                    current.Press();
                    ItemClick?.Invoke(this, new BackstageViewItemEventArgs(current));
                };
                itemsPanel.Controls.Add(button);
            }
            itemsPanel.ResumeLayout();
        }

        /// <summary>Shows the selected tab's content control at the right.</summary>
        internal void ShowSelected()
        {
            if (initCount > 0) return;
            contentPane.SuspendLayout();
            foreach (Control control in contentPane.Controls.Cast<Control>().ToList())
                if (control != selectedTab?.ContentControl) contentPane.Controls.Remove(control);
            var content = selectedTab?.ContentControl;
            if (content != null && content.Parent != contentPane) { content.Dock = DockStyle.Fill; contentPane.Controls.Add(content); }
            contentPane.ResumeLayout();
            foreach (Control control in itemsPanel.Controls)
                if (control is Button button) button.BackColor = button.Tag == selectedTab ? SystemColors.Highlight : SystemColors.Control;
        }

        private void PaintBackButton(Graphics graphics)
        {
            ViewInfo.CalcBackButton(new Rectangle(8, 6, 32, 32));
            using (var cache = new GraphicsCache(graphics)) Painter.Draw(cache, ViewInfo);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>Where the back button is and in which state.</summary>
    public class BackstageViewInfo
    {
        public BackstageViewInfo(BackstageViewControl control) { Control = control; BackButtonInfo = CreateBackButtonInfo(); }
        public BackstageViewControl Control { get; }
        public BackstageViewBackButtonInfo BackButtonInfo { get; }

        protected virtual BackstageViewBackButtonInfo CreateBackButtonInfo() => new BackstageViewBackButtonInfo(this);
        protected virtual ObjectState GetBackButtonState() => Control.Enabled ? ObjectState.Normal : ObjectState.Disabled;

        internal void CalcBackButton(Rectangle bounds)
        {
            BackButtonInfo.Bounds = bounds;
            BackButtonInfo.State = GetBackButtonState();
            BackButtonInfo.ImageIndex = BackButtonInfo.GetImageIndex(BackButtonInfo.State);
        }
    }

    /// <summary>Draws the backstage's back button: a circled arrow, grey when its image index says disabled.</summary>
    public class BackstageViewPainter
    {
        internal void Draw(GraphicsCache cache, BackstageViewInfo viewInfo) => DrawBackButton(cache, (Office2013BackstageViewInfo)viewInfo);

        /// <summary>
        /// The back button is drawn with pens as a circle and an arrow, in GrayText when disabled
        /// and ControlLightLight otherwise, and hot or pressed states look no different from
        /// normal; DevExpress draws it from the current skin.
        /// </summary>
        protected virtual void DrawBackButton(GraphicsCache cache, Office2013BackstageViewInfo viewInfo)
        {
            var info = viewInfo.BackButtonInfo;
            var r = info.Bounds;
            var color = info.ImageIndex == 2 ? SystemColors.GrayText : SystemColors.ControlLightLight;
            using (var pen = new Pen(color, 2))
            {
                cache.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                cache.Graphics.DrawEllipse(pen, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
                int cy = r.Y + r.Height / 2;
                cache.Graphics.DrawLine(pen, r.X + 9, cy, r.Right - 9, cy);
                cache.Graphics.DrawLine(pen, r.X + 9, cy, r.X + 15, cy - 6);
                cache.Graphics.DrawLine(pen, r.X + 9, cy, r.X + 15, cy + 6);
            }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    /// <summary>The view info as named from this namespace (the code names it from both); it adds nothing.</summary>
    public class BackstageViewInfo : Ribbon.BackstageViewInfo
    {
        public BackstageViewInfo(BackstageViewControl control) : base(control) { }
    }

    public class Office2013BackstageViewInfo : BackstageViewInfo
    {
        public Office2013BackstageViewInfo(BackstageViewControl control) : base(control) { }
    }

    public class BackstageViewBackButtonInfo
    {
        public BackstageViewBackButtonInfo(Ribbon.BackstageViewInfo viewInfo) { ViewInfo = viewInfo; }
        public Ribbon.BackstageViewInfo ViewInfo { get; }
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
        /// <summary>0 normal, 1 hot or pressed, 2 disabled.</summary>
        public int ImageIndex { get; set; }

        protected virtual int CalcImageIndex(ObjectState state) => (state & ObjectState.Disabled) != 0 ? 2 : (state & (ObjectState.Hot | ObjectState.Pressed)) != 0 ? 1 : 0;
        internal int GetImageIndex(ObjectState state) => CalcImageIndex(state);
    }
}

namespace DevExpress.XtraBars.Ribbon.Drawing
{
    public class Office2013BackstageViewPainter : BackstageViewPainter { }
}
