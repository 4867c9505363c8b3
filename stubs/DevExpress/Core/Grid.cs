// Stand-in for DevExpress XtraGrid (not served): a grid control over a DataGridView that shows the rows of its
// DataSource in the columns of its main view. A column whose editor is a button edit shows a button for each of the
// editor's buttons; clicking one focuses its row and raises the editor's ButtonClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid: the rows of the data source under the columns of the main view.</summary>
    public class GridControl : Control, ISupportInitialize
    {
        private object dataSource;
        private BaseView mainView;
        private int initCount;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false, ReadOnly = true,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, BackgroundColor = SystemColors.Window,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
            };
            Grid.CellContentClick += (s, e) => OnCellContentClick(e);
            Grid.SelectionChanged += (s, e) => (mainView as GridView)?.OnFocusedRowChanged();
            Grid.DoubleClick += (s, e) => { mainView?.RaiseDoubleClick(); OnDoubleClick(e); };
            Grid.Click += (s, e) => { mainView?.RaiseClick(); OnClick(e); };
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(Grid);
        }

        internal DataGridView Grid { get; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) value.GridControl = this; ShowRows(); }
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; ShowRows(); }
        }

        public void BeginInit() => initCount++;
        public void EndInit() { if (--initCount <= 0) { initCount = 0; ShowRows(); } }
        public void BeginUpdate() => initCount++;
        public void EndUpdate() => EndInit();

        /// <summary>The rows of the data source, as a list.</summary>
        internal IList Rows
        {
            get
            {
                if (dataSource is IListSource source) return source.GetList();
                if (dataSource is IList list) return list;
                if (dataSource is IEnumerable enumerable) return enumerable.Cast<object>().ToList();
                return new object[0];
            }
        }

        /// <summary>Builds the columns from the main view and binds the rows (skipped while the designer code runs).</summary>
        internal void ShowRows()
        {
            if (initCount > 0) return;
            var view = mainView as GridView;
            Grid.Columns.Clear();
            if (view != null)
                foreach (var column in view.Columns.Cast<GridColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                    foreach (var gridColumn in column.CreateGridColumns()) Grid.Columns.Add(gridColumn);
            Grid.DataSource = null;
            if (dataSource == null) return;
            Grid.DataSource = dataSource is IListSource || dataSource is IList ? dataSource : Rows;
        }

        private void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            var tag = Grid.Columns[e.ColumnIndex].Tag as Tuple<GridColumn, EditorButton>;
            if (tag == null || !(tag.Item1.ColumnEdit is RepositoryItemButtonEdit edit)) return;
            Grid.CurrentCell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            edit.RaiseButtonClick(this, tag.Item2);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnViewOptionsBehavior
    {
        /// <summary>
        /// Editable, ReadOnly and the add and delete settings are only stored here: the grid stays
        /// read-only and offers no new or delete row whatever they hold, unlike DevExpress, where
        /// an editable view lets its cells be edited.
        /// </summary>
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    /// <summary>A way of showing the grid's rows.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public GridControl GridControl
        {
            get => gridControl;
            set { if (gridControl == value) return; gridControl = value; if (value != null && value.MainView == null) value.MainView = this; }
        }

        public string Name { get; set; }
        public BorderStyles BorderStyle { get; set; }

        public event EventHandler DoubleClick;
        public event EventHandler Click;

        public void BeginInit() { }
        public void EndInit() => gridControl?.ShowRows();

        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);
        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ColumnView : BaseView
    {
        public ColumnView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        /// <summary>
        /// These options are only stored in this stub: no group panel, detail buttons or row
        /// indicator is drawn whatever they hold, unlike DevExpress, which shows each of them when
        /// it is on.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowDetailButtons { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowIndicator { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool SmartDetailExpand { get; set; } = true;
    }

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
    }

    /// <summary>The table view: the rows under the columns, one focused.</summary>
    public class GridView : ColumnView
    {
        private int lastFocused = -1;

        public GridView() { }
        public GridView(GridControl grid) { GridControl = grid; }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public int RowSeparatorHeight { get; set; }
        public int RowCount => GridControl?.Rows.Count ?? 0;

        public int FocusedRowHandle
        {
            get => GridControl?.Grid.CurrentRow?.Index ?? -1;
            set { var grid = GridControl?.Grid; if (grid != null && value >= 0 && value < grid.Rows.Count) grid.CurrentCell = grid.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible); }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        public object GetFocusedRow() => GetRow(FocusedRowHandle);
        public object GetRow(int rowHandle) { var rows = GridControl?.Rows; return rows != null && rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null; }
        public int[] GetSelectedRows() => GridControl?.Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(i => i).ToArray() ?? new int[0];
        public object GetRowCellValue(int rowHandle, GridColumn column) => column.GetValue(GetRow(rowHandle));

        /// <summary>Writes the shown rows to a spreadsheet file (SpreadsheetML 2003 XML, which both file kinds open as).</summary>
        public void ExportToXlsx(string path) => ExportToXls(path);

        /// <summary>
        /// Every cell is written as a string, and only a caption row and the values are kept,
        /// unlike DevExpress, which writes a binary XLS file with typed cells and the view's
        /// formatting.
        /// </summary>
        public void ExportToXls(string path)
        {
            var columns = Columns.Cast<GridColumn>().Where(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)).OrderBy(c => c.VisibleIndex).ToList();
            using (var writer = new StreamWriter(path, false, new System.Text.UTF8Encoding(false)))
            {
                writer.WriteLine("<?xml version=\"1.0\"?><Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Raport\"><Table>");
                writer.WriteLine("<Row>" + string.Concat(columns.Select(c => Cell(c.Caption ?? c.FieldName))) + "</Row>");
                for (int i = 0; i < RowCount; i++)
                    writer.WriteLine("<Row>" + string.Concat(columns.Select(c => Cell(Convert.ToString(GetRowCellValue(i, c))))) + "</Row>");
                writer.WriteLine("</Table></Worksheet></Workbook>");
            }
        }

        private static string Cell(string text) => "<Cell><Data ss:Type=\"String\">" + System.Security.SecurityElement.Escape(text ?? string.Empty) + "</Data></Cell>";

        internal void OnFocusedRowChanged()
        {
            int now = FocusedRowHandle;
            if (now == lastFocused) return;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(lastFocused, now));
            lastFocused = now;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public ColumnView View { get; internal set; }

        internal object GetValue(object row) => row == null || string.IsNullOrEmpty(FieldName) ? null : TypeDescriptor.GetProperties(row)[FieldName]?.GetValue(row);

        /// <summary>The DataGridView columns that show this column: a text column, or a button for each of its editor's buttons.</summary>
        internal IEnumerable<DataGridViewColumn> CreateGridColumns()
        {
            // A button edit in the Standard text style gets a plain text column here, with no
            // buttons, unlike DevExpress, which shows the text box with the buttons beside it; in
            // the other styles the buttons take the place of the text.
            if (ColumnEdit is RepositoryItemButtonEdit edit && edit.TextEditStyle != TextEditStyles.Standard && edit.Buttons.Count > 0)
            {
                foreach (EditorButton button in edit.Buttons)
                    yield return new DataGridViewButtonColumn { HeaderText = Caption, Text = string.IsNullOrEmpty(button.Caption) ? "..." : button.Caption, UseColumnTextForButtonValue = true, Tag = Tuple.Create(this, button), FillWeight = Width / (float)edit.Buttons.Count };
                yield break;
            }
            yield return new DataGridViewTextBoxColumn { HeaderText = Caption, DataPropertyName = FieldName, Name = Name, FillWeight = Math.Max(Width, 1), Tag = this };
        }
    }

    public class GridColumnCollection : CollectionBase
    {
        private readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[int index] => (GridColumn)List[index];
        public GridColumn this[string fieldName] => InnerList.Cast<GridColumn>().FirstOrDefault(c => c.FieldName == fieldName);
        public int Add(GridColumn column) => List.Add(column);
        public void AddRange(GridColumn[] columns) { foreach (var column in columns) List.Add(column); }
        protected override void OnInsertComplete(int index, object value) => ((GridColumn)value).View = view;
    }
}
