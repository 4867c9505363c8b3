using System;

namespace Legislator.BackstageViewControls.Forms
{
    internal partial class DbLogSettingsDialogForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components.IsNotNull())
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.DbLogEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.lblDbLogDataSource = new DevExpress.XtraEditors.LabelControl();
            this.DbLogDataSource = new DevExpress.XtraEditors.TextEdit();
            this.DbLogLogin = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.DbLogPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.gcDbSettings = new DevExpress.XtraEditors.GroupControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.DbLogEngine = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DbLogDbName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gcTableSettings = new DevExpress.XtraEditors.GroupControl();
            this.DbLogType = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.DbLogTableName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DbLogTableFieldDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DbLogTableFieldUserName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DbLogTableFieldComputerName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DbLogTableFieldOperation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DbLogTableFieldSessionId = new DevExpress.XtraEditors.ComboBoxEdit();
            this.DbLogTableFieldDescription = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnApply = new DevExpress.XtraEditors.SimpleButton();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.btnDataPreview = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDbSettings)).BeginInit();
            this.gcDbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogEngine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogDbName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTableSettings)).BeginInit();
            this.gcTableSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldComputerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldOperation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldSessionId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // DbLogEnabled
            // 
            this.DbLogEnabled.Location = new System.Drawing.Point(12, 12);
            this.DbLogEnabled.Name = "DbLogEnabled";
            this.DbLogEnabled.Properties.Caption = "Używaj logowania do bazy danych";
            this.DbLogEnabled.Size = new System.Drawing.Size(198, 19);
            this.DbLogEnabled.TabIndex = 0;
            this.DbLogEnabled.CheckedChanged += new System.EventHandler(this.LogToDbEnabled_CheckedChanged);
            // 
            // lblDbLogDataSource
            // 
            this.lblDbLogDataSource.Location = new System.Drawing.Point(26, 34);
            this.lblDbLogDataSource.Name = "lblDbLogDataSource";
            this.lblDbLogDataSource.Size = new System.Drawing.Size(73, 13);
            this.lblDbLogDataSource.TabIndex = 1;
            this.lblDbLogDataSource.Text = "Źródło danych:";
            // 
            // DbLogDataSource
            // 
            this.DbLogDataSource.Location = new System.Drawing.Point(118, 31);
            this.DbLogDataSource.Name = "DbLogDataSource";
            this.DbLogDataSource.Size = new System.Drawing.Size(210, 20);
            this.DbLogDataSource.TabIndex = 2;
            // 
            // DbLogLogin
            // 
            this.DbLogLogin.Location = new System.Drawing.Point(118, 57);
            this.DbLogLogin.Name = "DbLogLogin";
            this.DbLogLogin.Size = new System.Drawing.Size(137, 20);
            this.DbLogLogin.TabIndex = 4;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(26, 60);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(29, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Login:";
            // 
            // DbLogPassword
            // 
            this.DbLogPassword.Location = new System.Drawing.Point(118, 83);
            this.DbLogPassword.Name = "DbLogPassword";
            this.DbLogPassword.Properties.UseSystemPasswordChar = true;
            this.DbLogPassword.Size = new System.Drawing.Size(137, 20);
            this.DbLogPassword.TabIndex = 6;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(26, 86);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(31, 13);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Hasło:";
            // 
            // gcDbSettings
            // 
            this.gcDbSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gcDbSettings.Controls.Add(this.labelControl5);
            this.gcDbSettings.Controls.Add(this.labelControl4);
            this.gcDbSettings.Controls.Add(this.lblDbLogDataSource);
            this.gcDbSettings.Controls.Add(this.DbLogPassword);
            this.gcDbSettings.Controls.Add(this.DbLogDataSource);
            this.gcDbSettings.Controls.Add(this.labelControl3);
            this.gcDbSettings.Controls.Add(this.labelControl2);
            this.gcDbSettings.Controls.Add(this.DbLogLogin);
            this.gcDbSettings.Controls.Add(this.DbLogEngine);
            this.gcDbSettings.Controls.Add(this.DbLogDbName);
            this.gcDbSettings.Location = new System.Drawing.Point(33, 37);
            this.gcDbSettings.Name = "gcDbSettings";
            this.gcDbSettings.Size = new System.Drawing.Size(392, 162);
            this.gcDbSettings.TabIndex = 7;
            this.gcDbSettings.Text = "Dane połączenia z bazą danych";
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(26, 138);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(53, 13);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Silnik bazy:";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(26, 112);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(62, 13);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Text = "Nazwa bazy:";
            // 
            // DbLogEngine
            // 
            this.DbLogEngine.EditValue = "MS SQL Server";
            this.DbLogEngine.Location = new System.Drawing.Point(118, 135);
            this.DbLogEngine.Name = "DbLogEngine";
            this.DbLogEngine.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogEngine.Properties.Items.AddRange(new object[] {
            "MS SQL Server"});
            this.DbLogEngine.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.DbLogEngine.Size = new System.Drawing.Size(137, 20);
            this.DbLogEngine.TabIndex = 10;
            // 
            // DbLogDbName
            // 
            this.DbLogDbName.Location = new System.Drawing.Point(118, 109);
            this.DbLogDbName.Name = "DbLogDbName";
            this.DbLogDbName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogDbName.Size = new System.Drawing.Size(137, 20);
            this.DbLogDbName.TabIndex = 8;
            this.DbLogDbName.SelectedIndexChanged += new System.EventHandler(this.DbName_SelectedIndexChanged);
            this.DbLogDbName.Enter += new System.EventHandler(this.DbName_Enter);
            // 
            // gcTableSettings
            // 
            this.gcTableSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gcTableSettings.Controls.Add(this.DbLogType);
            this.gcTableSettings.Controls.Add(this.labelControl13);
            this.gcTableSettings.Controls.Add(this.labelControl12);
            this.gcTableSettings.Controls.Add(this.labelControl11);
            this.gcTableSettings.Controls.Add(this.labelControl10);
            this.gcTableSettings.Controls.Add(this.labelControl9);
            this.gcTableSettings.Controls.Add(this.labelControl8);
            this.gcTableSettings.Controls.Add(this.labelControl7);
            this.gcTableSettings.Controls.Add(this.labelControl6);
            this.gcTableSettings.Controls.Add(this.DbLogTableName);
            this.gcTableSettings.Controls.Add(this.DbLogTableFieldDateTime);
            this.gcTableSettings.Controls.Add(this.DbLogTableFieldUserName);
            this.gcTableSettings.Controls.Add(this.DbLogTableFieldComputerName);
            this.gcTableSettings.Controls.Add(this.DbLogTableFieldOperation);
            this.gcTableSettings.Controls.Add(this.DbLogTableFieldSessionId);
            this.gcTableSettings.Controls.Add(this.DbLogTableFieldDescription);
            this.gcTableSettings.Location = new System.Drawing.Point(33, 205);
            this.gcTableSettings.Name = "gcTableSettings";
            this.gcTableSettings.Size = new System.Drawing.Size(393, 310);
            this.gcTableSettings.TabIndex = 8;
            this.gcTableSettings.Text = "Ustawienia tabeli";
            // 
            // DbLogType
            // 
            this.DbLogType.Location = new System.Drawing.Point(26, 239);
            this.DbLogType.Name = "DbLogType";
            this.DbLogType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.DbLogType.Properties.Appearance.Options.UseBackColor = true;
            this.DbLogType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DbLogType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Zapisz uruchomienie i zakończenie działania aplikacji"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Zapisz wszystkie zdarzenia")});
            this.DbLogType.Size = new System.Drawing.Size(362, 65);
            this.DbLogType.TabIndex = 20;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(26, 216);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(25, 13);
            this.labelControl13.TabIndex = 18;
            this.labelControl13.Text = "Opis:";
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(26, 190);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(38, 13);
            this.labelControl12.TabIndex = 16;
            this.labelControl12.Text = "Id sesji:";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(26, 164);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(48, 13);
            this.labelControl11.TabIndex = 14;
            this.labelControl11.Text = "Operacja:";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(26, 138);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(50, 13);
            this.labelControl10.TabIndex = 12;
            this.labelControl10.Text = "Komputer:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(26, 112);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(58, 13);
            this.labelControl9.TabIndex = 10;
            this.labelControl9.Text = "Użytkownik:";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Location = new System.Drawing.Point(26, 67);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(27, 13);
            this.labelControl8.TabIndex = 9;
            this.labelControl8.Text = "Pola:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(26, 86);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(56, 13);
            this.labelControl7.TabIndex = 7;
            this.labelControl7.Text = "Data i czas:";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(26, 39);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(65, 13);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Nazwa tabeli:";
            // 
            // DbLogTableName
            // 
            this.DbLogTableName.Location = new System.Drawing.Point(118, 36);
            this.DbLogTableName.Name = "DbLogTableName";
            this.DbLogTableName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogTableName.Size = new System.Drawing.Size(137, 20);
            this.DbLogTableName.TabIndex = 6;
            this.DbLogTableName.SelectedIndexChanged += new System.EventHandler(this.TableName_SelectedIndexChanged);
            // 
            // DbLogTableFieldDateTime
            // 
            this.DbLogTableFieldDateTime.Location = new System.Drawing.Point(118, 83);
            this.DbLogTableFieldDateTime.Name = "DbLogTableFieldDateTime";
            this.DbLogTableFieldDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogTableFieldDateTime.Size = new System.Drawing.Size(137, 20);
            this.DbLogTableFieldDateTime.TabIndex = 8;
            // 
            // DbLogTableFieldUserName
            // 
            this.DbLogTableFieldUserName.Location = new System.Drawing.Point(118, 109);
            this.DbLogTableFieldUserName.Name = "DbLogTableFieldUserName";
            this.DbLogTableFieldUserName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogTableFieldUserName.Size = new System.Drawing.Size(137, 20);
            this.DbLogTableFieldUserName.TabIndex = 11;
            // 
            // DbLogTableFieldComputerName
            // 
            this.DbLogTableFieldComputerName.Location = new System.Drawing.Point(118, 135);
            this.DbLogTableFieldComputerName.Name = "DbLogTableFieldComputerName";
            this.DbLogTableFieldComputerName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogTableFieldComputerName.Size = new System.Drawing.Size(137, 20);
            this.DbLogTableFieldComputerName.TabIndex = 13;
            // 
            // DbLogTableFieldOperation
            // 
            this.DbLogTableFieldOperation.Location = new System.Drawing.Point(118, 161);
            this.DbLogTableFieldOperation.Name = "DbLogTableFieldOperation";
            this.DbLogTableFieldOperation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogTableFieldOperation.Size = new System.Drawing.Size(137, 20);
            this.DbLogTableFieldOperation.TabIndex = 15;
            // 
            // DbLogTableFieldSessionId
            // 
            this.DbLogTableFieldSessionId.Location = new System.Drawing.Point(118, 187);
            this.DbLogTableFieldSessionId.Name = "DbLogTableFieldSessionId";
            this.DbLogTableFieldSessionId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogTableFieldSessionId.Size = new System.Drawing.Size(137, 20);
            this.DbLogTableFieldSessionId.TabIndex = 17;
            this.DbLogTableFieldSessionId.Validating += new System.ComponentModel.CancelEventHandler(this.DbLogTableFieldSessionId_Validating);
            // 
            // DbLogTableFieldDescription
            // 
            this.DbLogTableFieldDescription.Location = new System.Drawing.Point(118, 213);
            this.DbLogTableFieldDescription.Name = "DbLogTableFieldDescription";
            this.DbLogTableFieldDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DbLogTableFieldDescription.Size = new System.Drawing.Size(137, 20);
            this.DbLogTableFieldDescription.TabIndex = 19;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton1.Location = new System.Drawing.Point(351, 521);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 23);
            this.simpleButton1.TabIndex = 9;
            this.simpleButton1.Text = "Anuluj";
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(270, 521);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 10;
            this.btnApply.Text = "Zastosuj";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTest.Enabled = false;
            this.btnTest.Location = new System.Drawing.Point(33, 521);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(91, 23);
            this.btnTest.TabIndex = 11;
            this.btnTest.Text = "Test połączenia";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnDataPreview
            // 
            this.btnDataPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDataPreview.Enabled = false;
            this.btnDataPreview.Location = new System.Drawing.Point(130, 521);
            this.btnDataPreview.Name = "btnDataPreview";
            this.btnDataPreview.Size = new System.Drawing.Size(91, 23);
            this.btnDataPreview.TabIndex = 12;
            this.btnDataPreview.Text = "Podgląd danych";
            this.btnDataPreview.Click += new System.EventHandler(this.btnDataPreview_Click);
            // 
            // DbLogSettingsDialogForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.ClientSize = new System.Drawing.Size(438, 556);
            this.Controls.Add(this.btnDataPreview);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.gcTableSettings);
            this.Controls.Add(this.gcDbSettings);
            this.Controls.Add(this.DbLogEnabled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DbLogSettingsDialogForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ustawienia logowania do bazy danych";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.DbLogSettingsDialogForm_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.DbLogEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDbSettings)).EndInit();
            this.gcDbSettings.ResumeLayout(false);
            this.gcDbSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogEngine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogDbName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcTableSettings)).EndInit();
            this.gcTableSettings.ResumeLayout(false);
            this.gcTableSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldComputerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldOperation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldSessionId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogTableFieldDescription.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit DbLogEnabled;
        private DevExpress.XtraEditors.LabelControl lblDbLogDataSource;
        private DevExpress.XtraEditors.TextEdit DbLogDataSource;
        private DevExpress.XtraEditors.TextEdit DbLogLogin;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit DbLogPassword;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl gcDbSettings;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogEngine;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogDbName;
        private DevExpress.XtraEditors.GroupControl gcTableSettings;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogTableName;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogTableFieldDateTime;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogTableFieldUserName;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogTableFieldComputerName;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogTableFieldOperation;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogTableFieldSessionId;
        private DevExpress.XtraEditors.ComboBoxEdit DbLogTableFieldDescription;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.SimpleButton btnTest;
        private DevExpress.XtraEditors.RadioGroup DbLogType;
        private DevExpress.XtraEditors.SimpleButton btnDataPreview;
    }
}
