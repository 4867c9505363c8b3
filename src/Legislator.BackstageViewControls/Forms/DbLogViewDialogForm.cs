/*
 * Reads the operations log from SQL Server into a read-only grid. When the form is first shown,
 * LoadRows builds a select from the column names set in DbLogData and connects with its server,
 * database, login and password. It then binds the filled table to the grid; errors go to a message
 * box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Configuration.Models;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.Forms
{
    /// <summary>
    /// Shows the latest rows of the operations log table that the settings name (SQL Server), in
    /// the columns the settings map.
    /// </summary>
    public class DbLogViewDialogForm : XtraForm
    {
        /// <summary>
        /// Caps the query with top, so only the first 100 rows in the query's order are loaded.
        /// </summary>
        public const int ROWS = 100;

        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells };

        public DbLogViewDialogForm(DbLogData data, IMessageBoxControllerSingleton messageBoxController)
        {
            Data = data;
            MessageBoxController = messageBoxController;
            Text = "Podgląd dziennika operacji";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(900, 500);
            Controls.Add(grid);
            Shown += (sender, e) => LoadRows();
        }

        public DbLogData Data { get; }
        public IMessageBoxControllerSingleton MessageBoxController { get; }

        private void LoadRows()
        {
            try
            {
                // Mapped columns left empty are dropped and the rest are bracketed; with only the
                // date and operation fields set to Date and Op, the list becomes [Date], [Op].
                var columns = new List<string> { Data.DbLogTableFieldDateTime, Data.DbLogTableFieldUserName, Data.DbLogTableFieldComputerName,
                                                 Data.DbLogTableFieldOperation, Data.DbLogTableFieldSessionId, Data.DbLogTableFieldDescription }
                              .Where(x => x.IsNotNullOrEmpty()).Select(x => "[" + x + "]").ToList();
                // With no column mapped, the query falls back to all columns.
                string select = columns.Count > 0 ? string.Join(", ", columns) : "*";
                // Without a date column no order is added, so which rows top picks is left to the
                // server.
                string order = Data.DbLogTableFieldDateTime.IsNotNullOrEmpty() ? $" order by [{Data.DbLogTableFieldDateTime}] desc" : string.Empty;

                using (var connection = new SqlConnection(string.Format("Data Source={0};Database={1};User Id={2};Password={3};", Data.DbLogDataSource, Data.DbLogDbName, Data.DbLogLogin, Data.DbLogPassword)))
                using (var adapter = new SqlDataAdapter($"select top {ROWS} {select} from {Data.DbLogTableName}{order}", connection))
                {
                    var table = new DataTable();
                    adapter.Fill(table);
                    grid.DataSource = table;
                }
            }
            catch (Exception ex)
            {
                // A failed connection or read is shown to the user and the grid stays empty; the
                // form stays open.
                MessageBoxController.ShowException(ex);
            }
        }
    }
}
