/*
 * Lets the user edit the database-logging settings held in a DbLogData object, using XPO's SQL
 * Server provider to fill the pick lists. The constructor copies the settings into the controls,
 * then enables or disables them to match the checkbox. Entering the database combo loads the
 * server's databases. Picking a database loads its tables, and picking a table fills the six
 * column combos with that table's columns. Save writes the controls back into the same Data
 * instance and returns it; the preview button calls Save before opening the log viewer. The
 * password box always starts blank, and a blank box means the stored password is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Xpo.DB;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Legislator.Configuration.Models;
using Legislator.Forms;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.Forms
{
    internal partial class DbLogSettingsDialogForm : XtraForm
    {
        /// <summary>
        /// Created on the first LoadDatabases call that needs it and reused on later calls.
        /// </summary>
        private ProviderFactory factory;
        /// <summary>
        /// The object passed to the constructor; Save mutates and returns this same instance rather
        /// than a copy.
        /// </summary>
        private DbLogData Data;
        private IMessageBoxControllerSingleton MessageBoxController;

        #region Constructors
        /// <summary>
        /// Only builds the controls; the public constructor chains here so every control exists
        /// before LoadSettings writes to it.
        /// </summary>
        private DbLogSettingsDialogForm()
        {
            InitializeComponent();
        }

        public DbLogSettingsDialogForm(DbLogData data, IMessageBoxControllerSingleton messageBoxController) : this()
        {
            MessageBoxController = messageBoxController;
            LoadSettings(data);
            // Called explicitly because setting DbLogEnabled.Checked in LoadSettings raises
            // CheckedChanged only when the value changes; a stored false on a fresh unchecked box
            // would otherwise leave every editor enabled.
            SetControlsEnabled(DbLogEnabled.Checked);
        }
        #endregion

        #region On Controls Events
        private void DbName_Enter(Object sender, EventArgs e)
        {
            // Loads once per empty list, so if a load returned nothing the next entry into the
            // combo tries again with the current credentials.
            if (DbLogDbName.Properties.Items.Count == 0)
            {
                LoadDatabases(DbLogDataSource.Text, DbLogLogin.Text, DbLogPassword.Text);
            }
        }

        private void DbName_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the only engine item the designer adds, MS SQL Server.
                if (DbLogDbName.SelectedIndex > -1 && DbLogEngine.SelectedIndex == 0)
                {
                    // The password box is cleared on load, so blank text falls back to the stored
                    // password.
                    var password = DbLogPassword.Text.IsNullOrEmpty() ? Data.DbLogPassword : DbLogPassword.Text;
                    // The XPO connection string carries an "XpoProvider=MSSqlServer;" part that
                    // SqlConnection does not accept as a keyword, so it is stripped first.
                    using (var conn = new SqlConnection(MSSqlConnectionProvider.GetConnectionString(DbLogDataSource.Text, DbLogLogin.Text, password, DbLogDbName.Text).Remove("XpoProvider=MSSqlServer;")))
                    {
                        var provider = new MSSqlConnectionProvider(conn, AutoCreateOption.None);
                        DbLogTableName.Properties.Items.Clear();
                        // Replaces the table list; with at least one table the combo becomes
                        // pick-only, and with none the user can type a name freely.
                        DbLogTableName.Properties.Items.AddRange(provider.GetStorageTablesList(false));
                        if (DbLogTableName.Properties.Items.Count > 0)
                        {
                            DbLogTableName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                        }
                        else
                        {
                            DbLogTableName.Properties.TextEditStyle = TextEditStyles.Standard;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex, $"Błąd! Sprawdź ustawienia połaczenia. {ex.Message}");
            }
        }

        private void TableName_SelectedIndexChanged(Object sender, EventArgs e)
        {
            try
            {
                if (DbLogTableName.SelectedIndex > -1)
                {
                    var password = DbLogPassword.Text.IsNullOrEmpty() ? Data.DbLogPassword : DbLogPassword.Text;
                    using (var conn = new SqlConnection(MSSqlConnectionProvider.GetConnectionString(DbLogDataSource.Text, DbLogLogin.Text, password, DbLogDbName.Text).Remove("XpoProvider=MSSqlServer;")))
                    {
                        var provider = new MSSqlConnectionProvider(conn, AutoCreateOption.None);
                        // Reads the schema of just the chosen table; FirstOrDefault yields null
                        // when nothing matches, which leaves the column lists untouched.
                        var lines = provider.GetStorageTables(DbLogTableName.Text).FirstOrDefault();

                        if (lines.IsNotNull())
                        {
                            // All six field combos get the same full column list, replacing
                            // whatever they held before.
                            this.AddColumnsList(lines, this.DbLogTableFieldDateTime);
                            this.AddColumnsList(lines, this.DbLogTableFieldDescription);
                            this.AddColumnsList(lines, this.DbLogTableFieldOperation);
                            this.AddColumnsList(lines, this.DbLogTableFieldSessionId);
                            this.AddColumnsList(lines, this.DbLogTableFieldUserName);
                            this.AddColumnsList(lines, this.DbLogTableFieldComputerName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex, $"Błąd! Sprawdź ustawienia połaczenia. {ex.Message}");
            }
        }
        #endregion

        #region Private Functions
        private void LoadDatabases(String dataSource, String login, String password)
        {
            // Cleared before the engine check so a non-SQL-Server engine or an empty result leaves
            // no stale names.
            DbLogDbName.Properties.Items.Clear();

            if (DbLogEngine.SelectedIndex == 0)
            {
                if (factory.IsNull())
                {
                    factory = new MSSqlProviderFactory();
                }

                var databases = factory.GetDatabases(dataSource, login, password);
                if (databases.IsNotNull())
                {
                    DbLogDbName.Properties.Items.AddRange(databases);
                    if (DbLogDbName.Properties.Items.Count > 0)
                    {
                        DbLogDbName.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                    else
                    {
                        DbLogDbName.Properties.TextEditStyle = TextEditStyles.Standard;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces a combo's items with the table's column names and switches it to pick-only when
        /// there is at least one column, free text when there are none; a null table leaves the
        /// combo empty with its style unchanged.
        /// </summary>
        private void AddColumnsList(DBTable table, ComboBoxEdit control)
        {
            if (control.IsNotNull())
            {
                control.Properties.Items.Clear();
                if (table.IsNotNull())
                {
                    control.Properties.Items.AddRange(table.Columns.Select(x => x.Name).ToArray());
                    if (control.Properties.Items.Count > 0)
                    {
                        control.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    }
                    else
                    {
                        control.Properties.TextEditStyle = TextEditStyles.Standard;
                    }
                }
            }
        }
        #endregion

        #region Form Events
        private void LogToDbEnabled_CheckedChanged(Object sender, EventArgs e)
        {
            SetControlsEnabled(DbLogEnabled.Checked);
            // The test button follows only the checkbox, while Apply and Preview are driven by the
            // session-id validation.
            btnTest.Enabled = DbLogEnabled.Checked;
        }
        #endregion

        #region Public Functions
        private void LoadSettings(DbLogData data)
        {
            if (data.IsNotNull())
            {
                Data = data;
                // Databases are pre-fetched only when all three stored credentials are present,
                // since a connection cannot be attempted without them.
                if (data.DbLogDataSource.IsNotNullOrEmpty() && data.DbLogLogin.IsNotNullOrEmpty() && data.DbLogPassword.IsNotNullOrEmpty())
                {
                    LoadDatabases(data.DbLogDataSource, data.DbLogLogin, data.DbLogPassword);
                }


                DbLogDataSource.Text = data.DbLogDataSource;
                DbLogLogin.Text = data.DbLogLogin;
                // The stored password is never shown; Save keeps it unless new text is typed.
                DbLogPassword.Text = string.Empty;
                DbLogDbName.Text = data.DbLogDbName;
                DbLogEnabled.Checked = data.DbLogEnabled;
                DbLogEngine.SelectedIndex = data.DbLogEngine;
                DbLogTableFieldComputerName.Text = data.DbLogTableFieldComputerName;
                DbLogTableFieldDateTime.Text = data.DbLogTableFieldDateTime;
                DbLogTableFieldDescription.Text = data.DbLogTableFieldDescription;
                DbLogTableFieldOperation.Text = data.DbLogTableFieldOperation;
                DbLogTableFieldSessionId.Text = data.DbLogTableFieldSessionId;
                DbLogTableFieldUserName.Text = data.DbLogTableFieldUserName;
                DbLogTableName.Text = data.DbLogTableName;
                DbLogType.SelectedIndex = data.DbLogType;

                // Runs validation right after loading so DbLogTableFieldSessionId_Validating can
                // set Apply and Preview from the loaded session-id field.
                Validate();
                ValidateChildren();
            }
        }

        public DbLogData Save()
        {
            Data.DbLogDataSource = DbLogDataSource.Text;
            Data.DbLogDbName = DbLogDbName.Text;
            Data.DbLogEnabled = DbLogEnabled.Checked;
            Data.DbLogEngine = DbLogEngine.SelectedIndex;
            Data.DbLogLogin = DbLogLogin.Text;
            // The stored password changes only when the new text differs and is not blank or
            // whitespace; for example, an untouched empty box keeps the old password.
            if (Data.DbLogPassword != DbLogPassword.Text && DbLogPassword.Text.Trim().IsNotNullOrEmpty())
            {
                Data.DbLogPassword = DbLogPassword.Text;
            }
            Data.DbLogTableFieldComputerName = DbLogTableFieldComputerName.Text;
            Data.DbLogTableFieldDateTime = DbLogTableFieldDateTime.Text;
            Data.DbLogTableFieldDescription = DbLogTableFieldDescription.Text;
            Data.DbLogTableFieldOperation = DbLogTableFieldOperation.Text;
            Data.DbLogTableFieldSessionId = DbLogTableFieldSessionId.Text;
            Data.DbLogTableFieldUserName = DbLogTableFieldUserName.Text;
            Data.DbLogTableName = DbLogTableName.Text;
            Data.DbLogType = DbLogType.SelectedIndex;

            return Data;
        }

        /// <summary>
        /// Every editor except the checkbox follows the flag, so the checkbox itself always stays
        /// usable to turn the others back on.
        /// </summary>
        private void SetControlsEnabled(Boolean flag) => this.GetControls<BaseEdit>().Each(x =>
        {
            if (x.Name != DbLogEnabled.Name)
            {
                x.Enabled = flag;
            }
        });
        #endregion

        #region Form Validation Events
        private void DbLogSettingsDialogForm_Validating(object sender, CancelEventArgs e)
        {
        }

        private void DbLogTableFieldSessionId_Validating(Object sender, CancelEventArgs e)
        {
            // With logging disabled the buttons keep whatever state they had, and validation never
            // cancels.
            if (DbLogEnabled.Checked)
            {
                if (DbLogTableFieldSessionId.Text.IsNullOrEmpty())
                {
                    // An empty session-id field disables Apply and Preview; with AutoValidate set
                    // to EnableAllowFocusChange, focus can still leave the field.
                    e.Cancel = true;
                    btnApply.Enabled = false;
                    btnDataPreview.Enabled = false;
                }
                else
                {
                    e.Cancel = false;
                    btnApply.Enabled = true;
                    btnDataPreview.Enabled = true;
                }
            }
        }
        #endregion

        #region Test Button Events
        private void btnTest_Click(Object sender, EventArgs e)
        {
            try
            {
                // Same blank-box fallback to the stored password as the list loaders use.
                var password = DbLogPassword.Text.IsNullOrEmpty() ? Data.DbLogPassword : DbLogPassword.Text;
                using (var conn = new SqlConnection(System.CommonSharedStringExtensions.Remove(MSSqlConnectionProvider.GetConnectionString(DbLogDataSource.Text, DbLogLogin.Text, password, DbLogDbName.Text), "XpoProvider=MSSqlServer;")))
                {
                    // Opening succeeds only with valid server, login, password and database; any
                    // failure is reported by the catch below.
                    conn.Open();
                    MessageBoxController.ShowInformation("Ustawienia połączenia są poprawne.");
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex, $"Błąd! Sprawdź ustawienia połaczenia. {ex.Message}");
            }
        }
        #endregion

        #region Data Priview Button Events
        private void btnDataPreview_Click(Object sender, EventArgs e)
        {
            // Copies the current control values into Data first, so the preview uses unsaved edits
            // and the caller's object holds them even if the dialog is then cancelled.
            Save();
            using (var dialog = new DbLogViewDialogForm(Data, MessageBoxController))
            {
                dialog.ShowDialog();
            }
        }
        #endregion
    }
}
