/*
 * Shows document-tree errors in a grid through a DataTable with one row per error. The row is
 * keyed by the node's id together with the display text of its error type. The `Errors` setter
 * rebuilds the whole table from a list of nodes. `RefreshError` keeps the table in step with a
 * single node after it changes. `ClickError` selects the node's row from the outside. Clicks in
 * the grid are passed on as `FixButtonClicked` (the fix button cell) and `ErrorItemClicked` (any
 * cell). `FixAllPuctErrors` raises `FixButtonClicked` once for each punctuation error that was
 * listed when it started.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Solmeren.WindowsForms.Splash;
using LegislatorWord.DocTree;
using LegislatorWord.DocTree.Errors;
using LegislatorWord.Document.Properties;
using LegislatorWord.DocTree.Utils;
using LegislatorWord.Document.UserControls.Views;
using LegislatorWord.Document.Main;

namespace LegislatorWord.Document.UserControls
{
    public partial class LErrorList : UserControl, ILErrorList
    {
        /// <summary>
        /// Host reference supplied by the second constructor; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private IWordMain wMain = null;
        private int buttonColumnWidth = 0;
        public event EventHandler<EventArgs<ITreeElem<IDocumentElement>, IErrorObject>> FixButtonClicked;
        public event EventHandler<EventArgs<ITreeElem<IDocumentElement>>> ErrorItemClicked;
        /// <summary>
        /// Backing table for the grid. The constructor replaces this initial instance with the
        /// keyed table from CreateColumns, so every later method works on that one table.
        /// </summary>
        private DataTable dt = new DataTable();
        private int h = 1;
        public LErrorList()
        {
            InitializeComponent();

            #region kolumny gridview'a
            // Replacing the field's initial table here matters because Rows.Find in
            // GetErrorRowsOfNode needs the primary key that only CreateColumns sets.
            dt = CreateColumns();
            #endregion

            gvErrors.Sort(gvErrors.Columns["LineNr"], System.ComponentModel.ListSortDirection.Ascending);
        }

        public LErrorList(IWordMain main) : this()
        {
            this.wMain = main;
        }

        #region Properties

        /// <summary>
        /// Write-only: the table is cleared and refilled in place, so the grid stays bound to the
        /// same DataTable instance.
        /// </summary>
        public List<ITreeElem<IDocumentElement>> Errors
        {
            set { gvErrors.DataSource = GetErrorsDataSource(ref dt, value); }
        }

        /// <summary>
        /// Counts table rows rather than grid rows. A row in the Added state is detached by Delete,
        /// so rows removed in RefreshError drop out of this count.
        /// </summary>
        public int ErrorsCount => dt.Rows.Count;

        #endregion

        #region Methods

        #region Creating, retrieving, updating data

        /// <summary>
        /// Column names must match the DataPropertyName values set on the grid columns in the
        /// designer, otherwise those cells stay empty. Values are positional in AddRow, so the
        /// order of the Add calls must match the argument order there.
        /// </summary>
        private DataTable CreateColumns()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("Image", typeof(System.Drawing.Image));

            DataColumn errorContent = dt.Columns.Add("ErrorTypeName", typeof(String));
            dt.Columns.Add("Element");
            dt.Columns.Add("Description");
            dt.Columns.Add("FixButtonVisible", typeof(Boolean));
            dt.Columns.Add("LineNr", typeof(int));
            dt.Columns.Add("TreeElem", typeof(ITreeElem<IDocumentElement>));
            DataColumn key = dt.Columns.Add("NodeId", typeof(Guid));
            dt.Columns.Add("ErrorObject", typeof(IErrorObject));
            dt.Columns.Add("NodeIdText", typeof(String));
            dt.Columns.Add("FixButtonDescription", typeof(String));
            // The key is NodeId plus error type text. Adding a second error of the same type for
            // the same node breaks the key and makes Rows.Add throw.
            dt.PrimaryKey = new DataColumn[] { key, errorContent };

            return dt;
        }

        /// <summary>
        /// Walks every node and every error it reports, adding one row each. For example, two nodes
        /// with 2 and 1 errors give 3 rows. Any failure, such as a key clash, is rethrown with the
        /// method name prefixed to the message.
        /// </summary>
        private DataTable GetErrorsDataSource(ref DataTable dt, List<ITreeElem<IDocumentElement>> value)
        {
            try
            {
                dt.Rows.Clear();

                foreach (ITreeElem<IDocumentElement> node in value)
                {
                    foreach (IErrorObject err in node.GetAllErrors())
                    {
                        this.AddRow(dt, err, node);
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception("GetErrorsDataSource: " + ex.Message, ex);
            }
        }

        #region Row-operations

        /// <summary>
        /// Arguments follow the column order from CreateColumns. LineNr here comes from the error
        /// object, whereas UpdateRow takes it from the node's ParagraphNumberInWord.
        /// </summary>
        private void AddRow(DataTable dt, IErrorObject err, ITreeElem<IDocumentElement> t)
        {

            dt.Rows.Add(
                GetImage(err.Type),
                GetErrorDescription(err.Type),
                err.Element,
                err.Description,
                err.FixButtonVisible,
                err.LineNr,
                t,
                t.NodeId,
                err,
                t.NodeId.ToString(),
                err.FixButtonDescription);

            gvErrors.DataSource = dt;
        }

        /// <summary>
        /// Maps error types to three icons: punctuation gets its own icon, multiSpaces and
        /// mergeWithUnit share the formatting icon, and every other type falls to the structure
        /// icon. The same icon is also returned if a resource lookup throws.
        /// </summary>
        private Image GetImage(ErrorType errorType)
        {
            try
            {
                if (errorType == ErrorType.punctuation)
                {
                    return Resources.ikony_typy_bledow_interpunkcja;
                }
                if (errorType == ErrorType.multiSpaces || errorType == ErrorType.mergeWithUnit)
                {
                    return Resources.ikony_typy_bledow_formatowanie;
                }
                else
                {
                    return Resources.ikony_typy_bledow_budowa;
                }
            }
            catch { return Resources.ikony_typy_bledow_budowa; }
        }

        /// <summary>
        /// Rewrites every column except Image and NodeId in place. The key therefore keeps its
        /// value, and a null error leaves the row untouched. Any exception from SetField is
        /// swallowed.
        /// </summary>
        private void UpdateRow(DataRow row, IErrorObject err, ITreeElem<IDocumentElement> t)
        {
            try
            {
                if (err != null)
                {
                    row.SetField<int>("LineNr", t.ParagraphNumberInWord);
                    row.SetField<String>("Element", err.Element);
                    row.SetField<String>("ErrorTypeName", GetErrorDescription(err.Type));
                    row.SetField<String>("Description", err.Description);
                    row.SetField<ITreeElem<IDocumentElement>>("TreeElem", t);
                    row.SetField<Boolean>("FixButtonVisible", err.FixButtonVisible);
                    row.SetField<IErrorObject>("ErrorObject", err);
                    row.SetField<String>("NodeIdText", t.NodeId.ToString());
                    row.SetField<string>("FixButtonDescription", err.FixButtonDescription);
                }
            }
            catch { }
        }

        /// <summary>
        /// Looks up this node's rows by exact key, one lookup per error type. Only the five types
        /// listed are found; a row of any other type for the node is not returned.
        /// </summary>
        private List<DataRow> GetErrorRowsOfNode(ITreeElem<IDocumentElement> node)
        {
            List<DataRow> rows = new List<DataRow>();

            DataRow punctRow = dt.Rows.Find(new object[] { node.NodeId, GetErrorDescription(ErrorType.multiSpaces) });
            if (punctRow != null)
                rows.Add(punctRow);

            DataRow critRow = dt.Rows.Find(new object[] { node.NodeId, GetErrorDescription(ErrorType.mergeWithUnit) });
            if (critRow != null)
                rows.Add(critRow);

            DataRow contRow = dt.Rows.Find(new object[] { node.NodeId, GetErrorDescription(ErrorType.structure) });
            if (contRow != null)
                rows.Add(contRow);

            DataRow interRow = dt.Rows.Find(new object[] { node.NodeId, GetErrorDescription(ErrorType.punctuation) });
            if (interRow != null)
                rows.Add(interRow);

            DataRow warnRow = dt.Rows.Find(new object[] { node.NodeId, GetErrorDescription(ErrorType.numbering) });
            if (warnRow != null)
                rows.Add(warnRow);

            return rows;
        }

        #endregion

        /// <summary>
        /// Reconciles the table with the node's current errors in three cases. If the node has rows
        /// but no errors, all its rows are deleted. If it has both, rows whose type no longer
        /// appears are deleted, matching types are updated, and new types are added. If it has no
        /// rows, every error is added. Exceptions are swallowed, so a failure leaves the table
        /// partly updated without notice.
        /// </summary>
        public void RefreshError(ITreeElem<IDocumentElement> node)
        {
            try
            {
                List<IErrorObject> treeErrorsOfNode = node.GetAllErrors();
                Guid nodeId = node.NodeId;
                List<DataRow> rowsOfNode = GetErrorRowsOfNode(node);

                if (rowsOfNode.Count > 0)  //jeżeli są wiersze w datatable dla tego noda
                {
                    if (treeErrorsOfNode.Count == 0)     //jeżeli w drzewie dla tego noda nie ma błędów
                    {
                        foreach (DataRow row in rowsOfNode)
                        {
                            row.Delete();
                        }
                        try
                        {
                            DataGridViewSelectedRowCollection selRows = gvErrors.SelectedRows;
                            if (selRows.Count > 0)
                            {
                                DataGridViewRow selRow = selRows[0];
                            }
                        }
                        catch
                        {
                        }
                    }
                    else   //jeżeli w drzewie sa błędy dla tego noda
                    {
                        #region porównanie DataTable do aktualnych błędów w treeview
                        foreach (DataRow row in rowsOfNode)     //sprawdza wszystkie datarow tego noda w datatable
                        {
                            bool founded = false;
                            foreach (IErrorObject err in treeErrorsOfNode)   //sprawdza wszystkie błędy noda w drzewie
                            {
                                if (GetErrorDescription(err.Type) == row.Field<String>("ErrorTypeName"))   // jeżeli typ błędu jest tydakowy sam w datatable
                                {
                                    founded = true;
                                    break;
                                }
                            }

                            if (!founded)
                            {
                                row.Delete();
                            }
                        }

                        foreach (IErrorObject err in treeErrorsOfNode)    //sprawdza wszystkie błędy noda w drzewie
                        {
                            bool isInDataTable = false;

                            foreach (DataRow row in rowsOfNode)     //sprawdza czy w datatable jest row z mieniekacym się typem błędu
                            {
                                // Rows deleted in the first loop are still in rowsOfNode but are
                                // now Detached. Reading their fields would throw, so they are
                                // skipped here and the error is re-added instead.
                                if (row.RowState != DataRowState.Deleted && row.RowState != DataRowState.Detached && GetErrorDescription(err.Type) == row.Field<String>("ErrorTypeName"))
                                {
                                    isInDataTable = true;
                                    UpdateRow(row, err, node);
                                    break;
                                }
                            }

                            if (!isInDataTable)
                            {
                                this.AddRow(dt, err, node);
                            }
                        }
                        #endregion
                    }
                }
                else   //jeżeli node nie ma wierszy w datatable
                {
                    if (treeErrorsOfNode.Count > 0)   //jeżeli node ma błędy w drzewie
                    {
                        foreach (IErrorObject err in treeErrorsOfNode)    //dodaje wszystkie błędy noda do datatable
                        {
                            this.AddRow(dt, err, node);
                        }
                    }
                }

                // Re-sorts by LineNr so that added or updated rows take their place by line
                // number.
                gvErrors.Sort(gvErrors.Columns["LineNr"], System.ComponentModel.ListSortDirection.Ascending);
            }
            catch { }
        }

        #endregion

        #region Gets an enum's description

        /// <summary>
        /// Returns the string value of the enum's description.  Pass in a value such as:
        /// <code>MyEnum.Something.GetDescription()</code>
        /// It will return the string specified as the Description of that item.
        /// Usage:
        /// <code>
        /// public enum SampleEnum
        /// {
        ///     [Description("Some thing cool")]
        ///     SomethingCool,
        ///     [Description("Some thing else cool")]
        ///     SomthingElseCool
        /// }
        /// </code>
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetErrorDescription(Enum value)
        {
            // Reflects on the enum field with the same name as the value and returns its
            // Description attribute, or the plain name if there is none. For example, a member
            // without the attribute returns its own name. A value with no matching field, such as
            // an undefined number, makes fi null; the exception is caught and the result is an
            // empty string. Row keys and comparisons rely on this text, so two types with the same
            // description would clash.
            try
            {
                var fi = value.GetType().GetField(value.ToString());

                var attributes = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(
                    typeof(System.ComponentModel.DescriptionAttribute), false);

                return attributes.Length > 0 ? attributes[0].Description : value.ToString();
            }
            catch { return String.Empty; }
        }

        #endregion

        #region Marks/Clicks an error in GridView

        public void ClickError(ITreeElem<IDocumentElement> node)
        {
            try
            {
                Guid nodeId = node.NodeId;
                // Checks the table first, so that a node without errors leaves the selection
                // untouched.
                DataRow row = dt.AsEnumerable().FirstOrDefault(dr => dr.RowState != DataRowState.Deleted && dr.Field<Guid>("NodeId") == nodeId);
                if (row != null)
                {
                    // First throws if the grid has no row for the node; the outer catch then ends
                    // the method quietly.
                    DataGridViewRow rowGrid = gvErrors.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["NodeIdText"].Value.ToString().Equals(node.NodeId.ToString())).First();
                    if (rowGrid != null)
                    {
                        try
                        {
                            // With nothing selected, SelectedRows[0] throws; the catch lets the
                            // method go on to select the row.
                            if (gvErrors.SelectedRows[0].Index == rowGrid.Index)
                            {
                                return;
                            }
                        }
                        catch
                        {
                        }
                        foreach (DataGridViewRow r in gvErrors.SelectedRows)
                        {
                            r.Selected = false;
                        }

                        rowGrid.Selected = true;
                        // Scrolls so that the selected row is the first visible row.
                        gvErrors.FirstDisplayedScrollingRowIndex = rowGrid.Index;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Scans the grid in display order, so the first match is the punctuation error with the
        /// lowest line number under the LineNr sort. The method returns null, with errObj null,
        /// when there is no such row.
        /// </summary>
        public ITreeElem<IDocumentElement> GetFirstPunctError(out IErrorObject errObj)
        {
            errObj = null;
            DataGridViewRow rowGrid = gvErrors.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["ErrorTypeName"].Value.ToString().Equals(GetErrorDescription(ErrorType.punctuation))).FirstOrDefault();
            if (rowGrid != null)
            {
                errObj = rowGrid.Cells["ErrorObject"].Value as IErrorObject;
                return rowGrid.Cells["TreeElem"].Value as ITreeElem<IDocumentElement>;
            }

            return null;

        }

        public int GetAllPunctErrorsCount()
        {
            // Compares each row's type text with the punctuation description, so the count follows
            // whatever rows the grid currently shows.
            return gvErrors.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["ErrorTypeName"].Value.ToString().Equals(GetErrorDescription(ErrorType.punctuation))).Count();
        }

        /// <summary>
        /// The number of rounds is fixed by the starting count. Each round raises FixButtonClicked
        /// for the current first punctuation error and then looks again. The loop therefore moves
        /// forward only if the handlers remove the fixed row. If no punctuation rows remain, node
        /// and err are null when the event is raised.
        /// </summary>
        public void FixAllPuctErrors()
        {
            int count = this.GetAllPunctErrorsCount();
            IErrorObject err;
            ITreeElem<IDocumentElement> node = this.GetFirstPunctError(out err);
            WaitForm.Show("Legislator Magic", "Poprawianie błędów interpunkcyjnych", Solmeren.WindowsForms.Splash.Common.WaitFormPosition.MainWindow);
            for (int i = 1; i <= count; i++)
            {
                WaitForm.Show("Legislator Magic", "Poprawianie błędów interpunkcyjnych: " + i.ToString() + " / " + count.ToString(), Solmeren.WindowsForms.Splash.Common.WaitFormPosition.MainWindow);
                if (FixButtonClicked != null)
                {
                    FixButtonClicked?.Invoke(this, new EventArgs<ITreeElem<IDocumentElement>, IErrorObject>(node, err));
                }
                node = this.GetFirstPunctError(out err);
            }
            WaitForm.Hide();
        }

        #endregion

        #endregion

        #region Events

        /// <summary>
        /// Acts only on cells of the button column and ignores the header row (index -1). After
        /// raising FixButtonClicked, it runs the cell click handler on the same row index, so
        /// ErrorItemClicked follows for that row. If the fix changed the rows, the index may point
        /// to another row or to none; CellClick swallows the out-of-range case.
        /// </summary>
        private void gvErrors_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int currRow = e.RowIndex;
                if (e.RowIndex >= 0)
                {
                    if ((sender as DataGridView).Columns[e.ColumnIndex].GetType() == typeof(DataGridViewButtonColumn))
                    {
                        DataGridViewRow row = gvErrors.Rows[e.RowIndex];
                        if (row != null)
                        {
                            ITreeElem<IDocumentElement> t = row.Cells["TreeElem"].Value as ITreeElem<IDocumentElement>;
                            IErrorObject err = row.Cells["ErrorObject"].Value as IErrorObject;
                            if (t != null)
                            {
                                if (this.FixButtonClicked != null)
                                {
                                    FixButtonClicked(sender, new EventArgs<ITreeElem<IDocumentElement>, IErrorObject>(t, err));
                                    this.gvErrors_CellClick(gvErrors, new DataGridViewCellEventArgs(2, currRow));
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                throw new Exception("gvErrors_CellContentClick: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Raises ErrorItemClicked with the row's tree element for a click on any data cell. Rows
        /// whose TreeElem cell is empty are ignored, and exceptions are swallowed.
        /// </summary>
        private void gvErrors_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    DataGridViewRow row = gvErrors.Rows[e.RowIndex];
                    if (row != null)
                    {
                        ITreeElem<IDocumentElement> t = row.Cells["TreeElem"].Value as ITreeElem<IDocumentElement>;
                        IErrorObject err = row.Cells["ErrorObject"].Value as IErrorObject;
                        if (t != null)
                        {
                            if (this.ErrorItemClicked != null)
                            {
                                this.ErrorItemClicked(sender, new EventArgs<ITreeElem<IDocumentElement>>(t));
                            }
                        }
                    }
                }
            }
            catch { }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {

        }

        #endregion
    }
}
