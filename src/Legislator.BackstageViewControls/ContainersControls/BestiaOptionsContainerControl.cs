/*
 * A settings panel edits database connection values and an XML file path held in a shared
 * configuration object's EditorSettings. LoadData copies server, login, database name and path
 * from the settings into the editors, and each editor's change handler writes its text back once
 * IsShown is true. BuildConnectionString turns the current editor texts into a SQL Server
 * connection string, which the test button and the database-name dropdown both use to open a
 * connection, reporting failures in a red label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Actions;
using Legislator.Security.Validators;

namespace Legislator.BackstageViewControls.ContainersControls
{
    public class BestiaOptionsContainerControl : LegislatorUserControl, IBestiaOptionsContainerControl
    {
        /// <summary>
        /// Designer component container, released in Dispose.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraEditors.LabelControl lblDatabaseConnectionError;
        private DevExpress.XtraEditors.LabelControl lblDatabaseConnectionOK;
        private DevExpress.XtraEditors.SimpleButton btnTestConnection;
        /// <summary>
        /// Free-text combo whose dropdown list is rebuilt from the server each time it opens.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit txtDatabaseName;
        private DevExpress.XtraEditors.TextEdit txtDatabasePassword;
        private DevExpress.XtraEditors.TextEdit txtDatabaseLogin;
        private DevExpress.XtraEditors.TextEdit txtDatabaseServer;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit beWIZJADirectory;
        private DevExpress.XtraEditors.LabelControl labelControl6;

        /// <summary>
        /// Configuration object the change handlers write into directly; the editors keep no copy
        /// of their own.
        /// </summary>
        public IConfigFileControllerSingleton ConfigFileController { get; private set; }

        /// <summary>
        /// Builds the editors and makes the panel fill its parent with a transparent background;
        /// the public constructor chains here so the controller is assigned after the editors
        /// exist.
        /// </summary>
        private BestiaOptionsContainerControl()
        {
            this.InitializeComponent();
            this.Dock = DockStyle.Fill;
            this.BackColor = Color.Transparent;
        }

        public BestiaOptionsContainerControl(IConfigFileControllerSingleton configFileController)
            : this()
        {
            this.ConfigFileController = configFileController;
        }

        protected override void OnShown(object sender, EventArgs e)
        {
            base.OnShown(sender, e);
            // Data is loaded only at runtime, never in design mode.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                LoadData();
            }
        }

        public override void LoadData()
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // A load already in progress returns at once, so re-entrant calls cannot overlap.
                if (this.DataLoading)
                {
                    return;
                }

                try
                {
                    this.SuspendLayout();
                    this.DataLoading = true;

                    var configFile = this.ConfigFileController.ConfigFile;

                    this.txtDatabaseLogin.EditValue = configFile.EditorSettings.BestiaDatabaseUserId;
                    this.txtDatabaseName.EditValue = configFile.EditorSettings.BestiaDatabaseName;
                    this.txtDatabaseServer.EditValue = configFile.EditorSettings.BestiaDatabaseServer;
                    this.beWIZJADirectory.EditValue = configFile.EditorSettings.WizjaConfigLocation;


                    // Still inside the try, so DataLoading stays true while the base load runs.
                    base.LoadData();
                }
                finally
                {
                    // The flag is reset and layout resumed even when reading the configuration
                    // throws, so a failed load can be retried.
                    this.DataLoading = false;
                    this.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Null editor texts become empty strings and the timeout is 30 seconds; SQL authentication
        /// uses the login and password boxes, e.g. server "srv", database "db", login "u", password
        /// "p" gives "Data Source=srv;Initial Catalog=db;User ID=u;Password=p;Connect Timeout=30".
        /// </summary>
        private string BuildConnectionString()
        {
            var builder = new SqlConnectionStringBuilder();
            builder.DataSource = this.txtDatabaseServer.Text ?? string.Empty;
            builder.InitialCatalog = this.txtDatabaseName.Text ?? string.Empty;
            builder.UserID = this.txtDatabaseLogin.Text ?? string.Empty;
            builder.Password = this.txtDatabasePassword.Text ?? string.Empty;
            builder.ConnectTimeout = 30;
            return builder.ConnectionString;
        }

        private void btnTestConnection_Click(object sender, System.EventArgs e)
        {
            // The button is disabled while the synchronous open blocks the UI, and both result
            // labels are hidden so only the outcome of this test shows.
            this.btnTestConnection.Enabled = false;
            this.lblDatabaseConnectionError.Visible = false;
            this.lblDatabaseConnectionOK.Visible = false;
            try
            {
                using (SqlConnection conn = new SqlConnection(this.BuildConnectionString()))
                {
                    // Open throws on a bad server, login or database, skipping the OK label and
                    // landing in the catch.
                    conn.Open();
                    this.lblDatabaseConnectionOK.Visible = true;
                    if (conn.State == ConnectionState.Open)
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message itself is shown to the user as the error text.
                this.lblDatabaseConnectionError.Text = ex.Message;
                this.lblDatabaseConnectionError.Visible = true;
            }
            finally
            {
                // Re-enabled on both success and failure.
                this.btnTestConnection.Enabled = true;
            }
        }

        private void txtDatabaseName_Properties_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                // Cleared before querying, so a failed query leaves an empty list instead of names
                // from an earlier server.
                this.txtDatabaseName.Properties.Items.Clear();

                using (SqlConnection conn = new SqlConnection(this.BuildConnectionString()))
                {
                    conn.Open();
                    try
                    {
                        // Lists every database on the server alphabetically; the first column of
                        // each row is the name added to the dropdown.
                        using (SqlCommand cmd = new SqlCommand("SELECT name FROM sys.sysdatabases ORDER BY [name]", conn))
                        {
                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    this.txtDatabaseName.Properties.Items.Add(dr[0].ToString());
                                }
                            }
                        }
                    }
                    finally
                    {
                        // Closes the connection even if the query or reading fails; the outer
                        // using disposes it as well.
                        if (conn.State == ConnectionState.Open)
                        {
                            conn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.lblDatabaseConnectionError.Text = ex.Message;
                this.lblDatabaseConnectionError.Visible = true;
                // Cancelling stops the dropdown from opening after a connection or query error.
                e.Cancel = true;
            }
        }

        private void txtDatabaseServer_EditValueChanged(object sender, System.EventArgs e)
        {
            // Changes made before IsShown is true are not written to the settings.
            if (this.IsShown)
            {
                this.ConfigFileController.ConfigFile.EditorSettings.BestiaDatabaseServer = this.txtDatabaseServer.Text;
            }
        }

        private void txtDatabaseLogin_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this.IsShown)
            {
                this.ConfigFileController.ConfigFile.EditorSettings.BestiaDatabaseUserId = this.txtDatabaseLogin.Text;
            }
        }

        private void txtDatabasePassword_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this.IsShown)
            {
                this.ConfigFileController.ConfigFile.EditorSettings.BestiaDatabasePassword = this.txtDatabasePassword.Text;
            }
        }

        private void txtDatabaseName_EditValueChanged(object sender, System.EventArgs e)
        {
            if (this.IsShown)
            {
                this.ConfigFileController.ConfigFile.EditorSettings.BestiaDatabaseName = this.txtDatabaseName.Text;
            }
        }

        /// <summary>
        /// Picking an item from the list writes the same setting as typing does.
        /// </summary>
        private void txtDatabaseName_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (this.IsShown)
            {
                this.ConfigFileController.ConfigFile.EditorSettings.BestiaDatabaseName = this.txtDatabaseName.Text;
            }
        }

        private void beWIZJADirectory_Properties_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {            
            // Only a single XML file can be chosen; cancelling the dialog leaves the current path
            // untouched.
            using(var ofd = new OpenFileDialog())
            {
                ofd.Title = "Plik konfiguracyjny WIZJA";
                ofd.Filter = "Plik XML (*.xml)|*.xml";
                ofd.Multiselect = false;

                if(ofd.ShowDialog(this) == DialogResult.OK)
                {
                    // The path reaches the settings only through
                    // beWIZJADirectory_EditValueChanged, not here.
                    this.beWIZJADirectory.Text = ofd.FileName;
                }
            }
        }

        private void beWIZJADirectory_EditValueChanged(object sender, System.EventArgs e)
        {
            if(this.IsShown)
            {
                this.ConfigFileController.ConfigFile.EditorSettings.WizjaConfigLocation = this.beWIZJADirectory.Text;                
            }
        }


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editors, positions them, and wires each change, popup and click event to the
        /// handlers above; the handlers do nothing until this has run.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BestiaOptionsContainerControl));
            this.lblDatabaseConnectionError = new DevExpress.XtraEditors.LabelControl();
            this.lblDatabaseConnectionOK = new DevExpress.XtraEditors.LabelControl();
            this.btnTestConnection = new DevExpress.XtraEditors.SimpleButton();
            this.txtDatabaseName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtDatabasePassword = new DevExpress.XtraEditors.TextEdit();
            this.txtDatabaseLogin = new DevExpress.XtraEditors.TextEdit();
            this.txtDatabaseServer = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.beWIZJADirectory = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabasePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beWIZJADirectory.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDatabaseConnectionError
            // 
            this.lblDatabaseConnectionError.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblDatabaseConnectionError.Appearance.Options.UseForeColor = true;
            this.lblDatabaseConnectionError.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDatabaseConnectionError.Location = new System.Drawing.Point(92, 188);
            this.lblDatabaseConnectionError.Name = "lblDatabaseConnectionError";
            this.lblDatabaseConnectionError.Size = new System.Drawing.Size(330, 13);
            this.lblDatabaseConnectionError.TabIndex = 21;
            this.lblDatabaseConnectionError.Text = "Database connection error";
            this.lblDatabaseConnectionError.Visible = false;
            // 
            // lblDatabaseConnectionOK
            // 
            this.lblDatabaseConnectionOK.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblDatabaseConnectionOK.Appearance.Image")));
            this.lblDatabaseConnectionOK.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDatabaseConnectionOK.Appearance.Options.UseImage = true;
            this.lblDatabaseConnectionOK.Appearance.Options.UseImageAlign = true;
            this.lblDatabaseConnectionOK.Appearance.Options.UseTextOptions = true;
            this.lblDatabaseConnectionOK.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblDatabaseConnectionOK.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblDatabaseConnectionOK.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDatabaseConnectionOK.Location = new System.Drawing.Point(309, 160);
            this.lblDatabaseConnectionOK.Name = "lblDatabaseConnectionOK";
            this.lblDatabaseConnectionOK.Size = new System.Drawing.Size(113, 22);
            this.lblDatabaseConnectionOK.TabIndex = 20;
            this.lblDatabaseConnectionOK.Text = "Dane są poprawne";
            this.lblDatabaseConnectionOK.Visible = false;
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(92, 159);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(211, 23);
            this.btnTestConnection.TabIndex = 19;
            this.btnTestConnection.Text = "Testuj połączenie";
            this.btnTestConnection.Click += new EventHandler(this.btnTestConnection_Click);
            // 
            // txtDatabaseName
            // 
            this.txtDatabaseName.Location = new System.Drawing.Point(92, 133);
            this.txtDatabaseName.Name = "txtDatabaseName";
            this.txtDatabaseName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDatabaseName.Properties.QueryPopUp += new CancelEventHandler(this.txtDatabaseName_Properties_QueryPopUp);
            this.txtDatabaseName.Size = new System.Drawing.Size(211, 20);
            this.txtDatabaseName.TabIndex = 18;
            this.txtDatabaseName.EditValueChanged += new EventHandler(this.txtDatabaseName_EditValueChanged);
            this.txtDatabaseName.SelectedValueChanged += new EventHandler(this.txtDatabaseName_SelectedValueChanged);
            // 
            // txtDatabasePassword
            // 
            this.txtDatabasePassword.Location = new System.Drawing.Point(92, 107);
            this.txtDatabasePassword.Name = "txtDatabasePassword";
            this.txtDatabasePassword.Properties.UseSystemPasswordChar = true;
            this.txtDatabasePassword.Size = new System.Drawing.Size(211, 20);
            this.txtDatabasePassword.TabIndex = 17;
            this.txtDatabasePassword.EditValueChanged += new EventHandler(this.txtDatabasePassword_EditValueChanged);
            // 
            // txtDatabaseLogin
            // 
            this.txtDatabaseLogin.Location = new System.Drawing.Point(92, 81);
            this.txtDatabaseLogin.Name = "txtDatabaseLogin";
            this.txtDatabaseLogin.Size = new System.Drawing.Size(211, 20);
            this.txtDatabaseLogin.TabIndex = 16;
            this.txtDatabaseLogin.EditValueChanged += new EventHandler(this.txtDatabaseLogin_EditValueChanged);
            // 
            // txtDatabaseServer
            // 
            this.txtDatabaseServer.Location = new System.Drawing.Point(92, 55);
            this.txtDatabaseServer.Name = "txtDatabaseServer";
            this.txtDatabaseServer.Size = new System.Drawing.Size(211, 20);
            this.txtDatabaseServer.TabIndex = 15;
            this.txtDatabaseServer.EditValueChanged += new EventHandler(this.txtDatabaseServer_EditValueChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(23, 136);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(65, 13);
            this.labelControl5.TabIndex = 14;
            this.labelControl5.Text = "Baza danych:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(23, 110);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(31, 13);
            this.labelControl4.TabIndex = 13;
            this.labelControl4.Text = "Hasło:";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(23, 84);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(29, 13);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Login:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(23, 58);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(38, 13);
            this.labelControl2.TabIndex = 11;
            this.labelControl2.Text = "Serwer:";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(23, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(322, 19);
            this.labelControl1.TabIndex = 22;
            this.labelControl1.Text = "Połączenie do bazy danych programu Besti@:";
            // 
            // beWIZJADirectory
            // 
            this.beWIZJADirectory.Location = new System.Drawing.Point(23, 271);
            this.beWIZJADirectory.Name = "beWIZJADirectory";
            this.beWIZJADirectory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.beWIZJADirectory.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(beWIZJADirectory_Properties_ButtonClick);
            this.beWIZJADirectory.Size = new System.Drawing.Size(452, 20);
            this.beWIZJADirectory.TabIndex = 26;
            this.beWIZJADirectory.EditValueChanged += new System.EventHandler(beWIZJADirectory_EditValueChanged);
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(23, 246);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(267, 19);
            this.labelControl6.TabIndex = 25;
            this.labelControl6.Text = "Plik konfiguracyjny programu WIZJA:";
            // 
            // BestiaOptionsContainerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.beWIZJADirectory);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblDatabaseConnectionError);
            this.Controls.Add(this.lblDatabaseConnectionOK);
            this.Controls.Add(this.btnTestConnection);
            this.Controls.Add(this.txtDatabaseName);
            this.Controls.Add(this.txtDatabasePassword);
            this.Controls.Add(this.txtDatabaseLogin);
            this.Controls.Add(this.txtDatabaseServer);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Name = "BestiaOptionsContainerControl";
            this.Size = new System.Drawing.Size(588, 528);
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabasePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDatabaseServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beWIZJADirectory.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
