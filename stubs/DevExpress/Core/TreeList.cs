// Stand-in for DevExpress XtraTreeList (not served): a tree of nodes with a value in each column, shown by a Windows Forms
// TreeView that draws each node's column values side by side under a header of column captions. Nodes are added
// unbound (AppendNode, Nodes.Add); a hit test tells the node and column under a point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Imitates the DevExpress tree list with a Windows Forms TreeView under a header panel, and
    /// draws each node's column values side by side in spans from ColumnSpans; the header painting
    /// and CalcHitInfo use the same spans. Each node keeps its values in an array indexed by column
    /// position. Adding a node to a Nodes collection inserts its TreeView node under the parent's
    /// TreeView node. A node whose parent is not shown yet is attached later, when that parent's
    /// Attach runs through its children. A selection in the TreeView sets FocusedNode, which raises
    /// FocusedNodeChanged.
    /// </summary>
    public enum DrawFocusRectStyle { None, RowFullFocus }
    public enum HitInfoType { None, Cell, Button, StateImage, Empty, Row }

    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        /// <summary>
        /// ShowIndicator, ShowHorzLines, ShowVertLines, AutoWidth and FocusRectStyle are stored but
        /// never read in this stub, so only ShowColumns changes anything; in DevExpress these
        /// options change how the grid is drawn.
        /// </summary>
        public bool ShowIndicator { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public DrawFocusRectStyle FocusRectStyle { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// No in-place editor ever opens in this stub, so cells are only drawn; in DevExpress an
        /// editable tree list lets the user edit cell values.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        /// <summary>
        /// These flags are never read in this stub, and its header cannot be dragged or resized at
        /// all, unlike DevExpress, where the user can move and size columns.
        /// </summary>
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
    }

    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; }
        public TreeListNode Node { get; }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) { Node = node; Column = column; Appearance = appearance; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem item) { Node = node; Column = column; RepositoryItem = item; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class TreeListNodesIterator
    {
        private readonly TreeList treeList;
        internal TreeListNodesIterator(TreeList treeList) { this.treeList = treeList; }

        /// <summary>Runs the operation on every node, parents before their children.</summary>
        public void DoOperation(TreeListOperation operation)
        {
            foreach (var node in treeList.AllNodes())
                if (operation.NeedsVisitNode(node)) operation.Execute(node);
        }
    }

    /// <summary>The tree: columns, nodes, focus, and the TreeView that shows them.</summary>
    public class TreeList : XtraEditors.BaseControl
    {
        private readonly TreeView view;
        private readonly Panel header;
        private readonly Label loadingPanel = new Label { Text = "Wczytywanie...", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill, Visible = false };
        private TreeListNode focusedNode;
        private int unboundLoad;
        private object stateImageList;
        private XtraEditors.Controls.BorderStyles borderStyle;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            NodesIterator = new TreeListNodesIterator(this);
            view = new TreeView { Dock = DockStyle.Fill, DrawMode = TreeViewDrawMode.OwnerDrawText, HideSelection = false, FullRowSelect = true, ShowLines = true, BorderStyle = System.Windows.Forms.BorderStyle.None };
            header = new Panel { Dock = DockStyle.Top, Height = 20 };
            header.Paint += (s, e) => PaintHeader(e.Graphics);
            view.DrawNode += (s, e) => DrawNode(e);
            view.AfterSelect += (s, e) => FocusedNode = e.Node?.Tag as TreeListNode;
            view.AfterExpand += (s, e) => { if (e.Node.Tag is TreeListNode node) node.expanded = true; };
            view.AfterCollapse += (s, e) => { if (e.Node.Tag is TreeListNode node) node.expanded = false; };
            view.MouseDown += (s, e) => OnMouseDown(e);
            view.MouseUp += (s, e) => OnMouseUp(e);
            view.MouseMove += (s, e) => OnMouseMove(e);
            view.MouseClick += (s, e) => OnMouseClick(e);
            view.Click += (s, e) => OnClick(e);
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.Resize += (s, e) => view.Invalidate();
            Appearance.Empty.Changed += (s, e) => { if (!Appearance.Empty.BackColor.IsEmpty) view.BackColor = Appearance.Empty.BackColor; };
            Appearance.Row.Changed += (s, e) => view.Invalidate();
            Controls.Add(loadingPanel);
            Controls.Add(view);
            Controls.Add(header);
            Size = new Size(200, 150);
        }

        public TreeListColumnCollection Columns { get; }
        public TreeListNodes Nodes { get; }
        public TreeListNodesIterator NodesIterator { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public new TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public int TreeLevelWidth { get => view.Indent; set => view.Indent = Math.Max(value, 4); }

        public XtraEditors.Controls.BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; view.BorderStyle = value == XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        /// <summary>The images of the nodes' StateImageIndex: an ImageList or an image collection.</summary>
        public object StateImageList
        {
            get => stateImageList;
            set { stateImageList = value; view.ImageList = value as ImageList ?? (value as ImageCollection)?.ImageList; RefreshNodes(); }
        }

        /// <summary>
        /// This stub stores the value but never shows it; in DevExpress, nodes take their select
        /// images from this list.
        /// </summary>
        public object SelectImageList { get; set; }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

        public TreeListNode FocusedNode
        {
            get => focusedNode;
            set
            {
                if (focusedNode == value) return;
                var old = focusedNode;
                focusedNode = value;
                if (value?.TreeNode != null && view.SelectedNode != value.TreeNode) view.SelectedNode = value.TreeNode;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode();
            if (nodeData is object[] values) node.SetValues(values);
            else if (nodeData != null) node.SetValues(new[] { nodeData });
            (parentNode?.Nodes ?? Nodes).Add(node);
            return node;
        }

        public void BeginUnboundLoad() { unboundLoad++; view.BeginUpdate(); }
        public void EndUnboundLoad() { if (--unboundLoad <= 0) unboundLoad = 0; view.EndUpdate(); }
        public void BeginUpdate() => view.BeginUpdate();
        public void EndUpdate() => view.EndUpdate();
        public void ExpandAll() => view.ExpandAll();
        public void CollapseAll() => view.CollapseAll();

        public void ExpandToLevel(int level)
        {
            foreach (var node in AllNodes()) node.Expanded = node.Level < level;
        }

        public TreeListNode FindNode(Predicate<TreeListNode> match) => AllNodes().FirstOrDefault(n => match(n));

        public int GetNodeIndex(TreeListNode node) => (node.ParentNode?.Nodes ?? Nodes).IndexOf(node);

        public void ShowLoadingPanel() { loadingPanel.Visible = true; loadingPanel.BringToFront(); }
        public void HideLoadingPanel() => loadingPanel.Visible = false;

        /// <summary>The node and column under a point of the control.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var info = new TreeListHitInfo { HitInfoType = HitInfoType.Empty };
            var local = view.PointToClient(PointToScreen(point));
            var treeNode = view.GetNodeAt(local);
            if (treeNode == null) return info;
            info.Node = treeNode.Tag as TreeListNode;
            info.HitInfoType = HitInfoType.Row;
            if (local.X >= treeNode.Bounds.Left)
            {
                info.HitInfoType = HitInfoType.Cell;
                info.Column = ColumnAt(local.X, treeNode.Bounds.Left);
            }
            else if (view.ImageList != null && local.X >= treeNode.Bounds.Left - view.ImageList.ImageSize.Width - 3)
                info.HitInfoType = HitInfoType.StateImage;
            else
                info.HitInfoType = HitInfoType.Button;
            return info;
        }

        /// <summary>Shows only the nodes whose text (in a visible column) holds the text, with their parents; an empty text shows all.</summary>
        internal void ApplyFindFilter(string text)
        {
            findText = text;
            view.BeginUpdate();
            view.Nodes.Clear();
            foreach (TreeListNode node in Nodes) AddFiltered(node, view.Nodes);
            if (!string.IsNullOrEmpty(text)) view.ExpandAll();
            view.EndUpdate();
        }

        private string findText;

        private bool AddFiltered(TreeListNode node, TreeNodeCollection target)
        {
            var treeNode = node.TreeNode;
            if (treeNode == null) return false;
            treeNode.Nodes.Clear();
            foreach (TreeListNode child in node.Nodes) AddFiltered(child, treeNode.Nodes);
            bool match = string.IsNullOrEmpty(findText) || VisibleColumns.Any(c => node.GetDisplayText(c).IndexOf(findText, StringComparison.CurrentCultureIgnoreCase) >= 0);
            if (!match && treeNode.Nodes.Count == 0) return false;
            target.Add(treeNode);
            return true;
        }

        /// <summary>Every node, parents before their children.</summary>
        internal IEnumerable<TreeListNode> AllNodes()
        {
            var stack = new Stack<TreeListNode>(Nodes.Cast<TreeListNode>().Reverse());
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                foreach (var child in node.Nodes.Cast<TreeListNode>().Reverse()) stack.Push(child);
            }
        }

        internal TreeNodeCollection ViewNodes => view.Nodes;

        internal void RefreshNodes() => view.Invalidate();

        internal IList<TreeListColumn> VisibleColumns => Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        /// <summary>The visible columns with their widths, the first one starting at the given x.</summary>
        private IEnumerable<(TreeListColumn Column, int Left, int Width)> ColumnSpans(int firstLeft)
        {
            var columns = VisibleColumns;
            if (columns.Count == 0) yield break;
            int total = Math.Max(view.ClientSize.Width, 1);
            // AutoWidth is ignored in this stub: the first visible column takes the remaining
            // width, and the others keep their own Width. DevExpress with AutoWidth scales all
            // columns to fit. For example, a 400-pixel client, a first left of 19 and two more
            // columns of 75 give a first width of 400 - 150 - 19 = 231.
            int fixedWidth = columns.Skip(1).Sum(c => c.Width > 0 ? c.Width : 75);
            int x = firstLeft;
            for (int i = 0; i < columns.Count; i++)
            {
                int width = i == 0 ? Math.Max(total - fixedWidth - firstLeft, 40) : (columns[i].Width > 0 ? columns[i].Width : 75);
                yield return (columns[i], x, width);
                x += width;
            }
        }

        private TreeListColumn ColumnAt(int x, int firstLeft) => ColumnSpans(firstLeft).LastOrDefault(s => x >= s.Left).Column ?? VisibleColumns.FirstOrDefault();

        private void PaintHeader(Graphics graphics)
        {
            header.Visible = OptionsView.ShowColumns && Columns.Count > 0;
            foreach (var span in ColumnSpans(view.Indent))
            {
                TextRenderer.DrawText(graphics, span.Column.Caption, Font, new Rectangle(span.Left, 2, span.Width, header.Height - 4), ForeColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                graphics.DrawLine(SystemPens.ControlDark, span.Left + span.Width - 1, 2, span.Left + span.Width - 1, header.Height - 2);
            }
            graphics.DrawLine(SystemPens.ControlDark, 0, header.Height - 1, header.Width, header.Height - 1);
        }

        /// <summary>Draws a node's values, each in its column, with the style the NodeCellStyle handlers give.</summary>
        private void DrawNode(DrawTreeNodeEventArgs e)
        {
            var node = e.Node.Tag as TreeListNode;
            if (node == null || e.Bounds.IsEmpty) { e.DrawDefault = true; return; }
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            var row = new Rectangle(e.Bounds.Left, e.Bounds.Top, view.ClientSize.Width - e.Bounds.Left, e.Bounds.Height);
            var rowBack = Appearance.Row.BackColor.IsEmpty ? view.BackColor : Appearance.Row.BackColor;
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : rowBack)) e.Graphics.FillRectangle(back, row);
            foreach (var span in ColumnSpans(e.Bounds.Left))
            {
                var appearance = new AppearanceObject();
                appearance.Assign(Appearance.Row);
                if (!Appearance.Row.HasFont) appearance.Font = Font;
                appearance.Assign(span.Column.AppearanceCell);
                if (!appearance.HasFont) appearance.Font = Font;
                NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, span.Column, appearance));
                var color = selected ? SystemColors.HighlightText : appearance.ForeColor.IsEmpty ? view.ForeColor : appearance.ForeColor;
                var cell = new Rectangle(span.Left, e.Bounds.Top, span.Width, e.Bounds.Height);
                var edit = CellEdit(node, span.Column);
                object value = node.GetValue(span.Column);
                if (edit is RepositoryItemCheckEdit)
                {
                    var state = value is bool b && b ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
                    CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(cell.Left + 2, cell.Top + Math.Max(0, (cell.Height - 13) / 2)), state);
                }
                else
                    TextRenderer.DrawText(e.Graphics, node.GetDisplayText(span.Column), appearance.Font, cell, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>The editor that shows a cell: the column's, unless a CustomNodeCellEdit handler gives another.</summary>
        private RepositoryItem CellEdit(TreeListNode node, TreeListColumn column)
        {
            var args = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, args);
            return args.RepositoryItem;
        }

        public override void EndInit() { base.EndInit(); header.Invalidate(); view.Invalidate(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn
    {
        private bool visible;
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; } = 75;
        public int MinWidth { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public bool Visible { get => visible; set { visible = value; if (value && VisibleIndex < 0) VisibleIndex = AbsoluteIndex; } }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public TreeList TreeList { get; internal set; }
        public int AbsoluteIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);
    }

    public class TreeListColumnCollection : CollectionBase
    {
        private readonly TreeList treeList;
        internal TreeListColumnCollection(TreeList treeList) { this.treeList = treeList; }
        public TreeListColumn this[int index] => (TreeListColumn)List[index];
        public TreeListColumn this[string fieldName] => InnerList.Cast<TreeListColumn>().FirstOrDefault(c => c.FieldName == fieldName);
        public int Add(TreeListColumn column) => List.Add(column);
        public TreeListColumn Add() { var column = new TreeListColumn(); List.Add(column); return column; }
        public void AddRange(TreeListColumn[] columns) { foreach (var column in columns) List.Add(column); }
        public int IndexOf(TreeListColumn column) => List.IndexOf(column);
        protected override void OnInsertComplete(int index, object value) { ((TreeListColumn)value).TreeList = treeList; treeList.RefreshNodes(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its values by column, its child nodes, and the TreeView node that shows it.</summary>
    public class TreeListNode
    {
        private static int lastId;
        private object[] values = new object[0];
        internal bool expanded;
        private bool isChecked;
        private int stateImageIndex = -1;

        public TreeListNode() { Id = lastId++; Nodes = new TreeListNodes(null, this); }

        public int Id { get; }
        public object Tag { get; set; }
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeList TreeList { get; internal set; }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;
        public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;
        internal TreeNode TreeNode { get; private set; }

        public bool Expanded
        {
            get => expanded;
            set { expanded = value; if (TreeNode != null) { if (value) TreeNode.Expand(); else TreeNode.Collapse(); } }
        }

        public bool Checked { get => isChecked; set { isChecked = value; if (TreeNode != null) TreeNode.Checked = value; } }
        /// <summary>
        /// The flag is only stored in this stub, and the node stays shown; in DevExpress a node
        /// with Visible set to false is hidden.
        /// </summary>
        public bool Visible { get; set; } = true;
        public bool Selected { get => TreeList?.FocusedNode == this; set { if (value && TreeList != null) TreeList.FocusedNode = this; } }

        public int StateImageIndex
        {
            get => stateImageIndex;
            set { stateImageIndex = value; if (TreeNode != null) TreeNode.ImageIndex = TreeNode.SelectedImageIndex = value; }
        }

        /// <summary>
        /// In this stub ImageIndex and StateImageIndex share one value. In DevExpress they are
        /// separate indexes, one into SelectImageList and the other into StateImageList.
        /// </summary>
        public int ImageIndex { get => StateImageIndex; set => StateImageIndex = value; }

        /// <summary>The value of a column, given as the column, its index or its field name.</summary>
        public object this[object column] { get => GetValue(column); set => SetValue(column, value); }

        public object GetValue(object column)
        {
            int index = IndexOf(column);
            return index >= 0 && index < values.Length ? values[index] : null;
        }

        public void SetValue(object column, object value)
        {
            int index = IndexOf(column);
            if (index < 0) return;
            if (index >= values.Length) Array.Resize(ref values, index + 1);
            values[index] = value;
            UpdateText();
        }

        public string GetDisplayText(object column)
        {
            var value = GetValue(column);
            return value == null || value is DBNull ? string.Empty : value.ToString();
        }

        public void ExpandAll() { Expanded = true; foreach (TreeListNode node in Nodes) node.ExpandAll(); }

        internal void SetValues(object[] newValues) { values = (object[])newValues.Clone(); UpdateText(); }

        private int IndexOf(object column)
        {
            switch (column)
            {
                case TreeListColumn c: return c.AbsoluteIndex >= 0 ? c.AbsoluteIndex : TreeList?.Columns.IndexOf(c) ?? -1;
                case int i: return i;
                case string name: return TreeList?.Columns[name]?.AbsoluteIndex ?? -1;
                default: return -1;
            }
        }

        /// <summary>Gives the node its TreeView node and shows it under its parent's (or the tree's) nodes.</summary>
        internal void Attach(TreeList treeList, TreeNodeCollection target, int index)
        {
            TreeList = treeList;
            if (TreeNode == null) TreeNode = new TreeNode { Tag = this };
            UpdateText();
            TreeNode.ImageIndex = TreeNode.SelectedImageIndex = stateImageIndex;
            if (TreeNode.Parent == null && TreeNode.TreeView == null) target.Insert(Math.Min(index, target.Count), TreeNode);
            foreach (TreeListNode child in Nodes) child.Attach(treeList, TreeNode.Nodes, TreeNode.Nodes.Count);
        }

        internal void Detach() { TreeNode?.Remove(); }

        private void UpdateText() { if (TreeNode != null) TreeNode.Text = string.Join("  ", values.Select(v => v?.ToString() ?? string.Empty)); }

        public override string ToString() => GetDisplayText(0);
    }

    public class TreeListNodes : CollectionBase, IEnumerable<TreeListNode>
    {
        private readonly TreeList treeList;
        private readonly TreeListNode owner;

        internal TreeListNodes(TreeList treeList, TreeListNode owner) { this.treeList = treeList; this.owner = owner; }

        public TreeListNode this[int index] => (TreeListNode)List[index];
        public TreeListNode FirstNode => Count > 0 ? this[0] : null;
        public TreeListNode LastNode => Count > 0 ? this[Count - 1] : null;
        public TreeListNode ParentNode => owner;
        public TreeList TreeList => treeList ?? owner?.TreeList;

        public TreeListNode Add(object nodeData)
        {
            var node = new TreeListNode();
            node.SetValues(nodeData as object[] ?? new[] { nodeData });
            Add(node);
            return node;
        }

        internal void Add(TreeListNode node) => List.Add(node);
        public void Remove(TreeListNode node) => List.Remove(node);
        public int IndexOf(TreeListNode node) => List.IndexOf(node);

        IEnumerator<TreeListNode> IEnumerable<TreeListNode>.GetEnumerator() => InnerList.Cast<TreeListNode>().GetEnumerator();

        protected override void OnInsertComplete(int index, object value)
        {
            var node = (TreeListNode)value;
            node.ParentNode = owner;
            var tree = TreeList;
            if (tree == null) return;
            var target = owner == null ? tree.ViewNodes : owner.TreeNode?.Nodes;
            if (target != null) node.Attach(tree, target, index);
        }

        protected override void OnRemoveComplete(int index, object value) => ((TreeListNode)value).Detach();

        protected override void OnClear() { foreach (TreeListNode node in List) node.Detach(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>Work done on each node by the tree's nodes iterator.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
        public virtual bool NeedsVisitNode(TreeListNode node) => true;
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>The identity of a cell's tool tip: its node and column.</summary>
    public class TreeListCellToolTipInfo
    {
        public TreeListCellToolTipInfo(TreeListNode node, Columns.TreeListColumn column, object data) { Node = node; Column = column; Data = data; }
        public TreeListNode Node { get; }
        public Columns.TreeListColumn Column { get; }
        public object Data { get; }
        public override bool Equals(object obj) => obj is TreeListCellToolTipInfo other && other.Node == Node && other.Column == Column;
        public override int GetHashCode() => (Node?.GetHashCode() ?? 0) ^ (Column?.GetHashCode() ?? 0);
    }
}

namespace DevExpress.XtraTreeList.Localization
{
    public enum TreeListStringId { MenuExpand, MenuExpandAll, MenuCollapse, MenuCollapseAll }

    /// <summary>The texts of the tree list; the active localizer is asked for each.</summary>
    public class TreeListLocalizer
    {
        public static TreeListLocalizer Active { get; set; } = new TreeListLocalizer();
        public virtual string Language => "English";

        public virtual string GetLocalizedString(TreeListStringId id)
        {
            switch (id)
            {
                case TreeListStringId.MenuExpand: return "Expand";
                case TreeListStringId.MenuExpandAll: return "Expand All";
                case TreeListStringId.MenuCollapse: return "Collapse";
                default: return "Collapse All";
            }
        }
    }
}
