namespace Legislator.BackstageViewControls.ContainersControls
{
    partial class ActivationOptionsContainerControl
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Kod wygenerowany przez Projektanta składników

        /// <summary> 
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtJournal = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.txtStandard = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txtPremium = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtMagic = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.txtProces = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.txtEmail = new DevExpress.XtraEditors.MemoEdit();
            this.lblStandard = new DevExpress.XtraEditors.LabelControl();
            this.lblPremium = new DevExpress.XtraEditors.LabelControl();
            this.lblMagic = new DevExpress.XtraEditors.LabelControl();
            this.lblProces = new DevExpress.XtraEditors.LabelControl();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPremium.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMagic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProces.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 68);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(317, 20);
            this.txtPassword.TabIndex = 12;
            this.txtPassword.EditValueChanged += new System.EventHandler(this.txtPassword_EditValueChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(23, 71);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(31, 13);
            this.labelControl4.TabIndex = 11;
            this.labelControl4.Text = "Hasło:";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(130, 42);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(317, 20);
            this.txtUserName.TabIndex = 10;
            this.txtUserName.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(23, 45);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(101, 13);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Nazwa użytkownika: ";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(23, 17);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(353, 19);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "Konto w systemie Urzędowa Poczta Elektroniczna:";
            // 
            // txtJournal
            // 
            this.txtJournal.Location = new System.Drawing.Point(130, 94);
            this.txtJournal.Name = "txtJournal";
            this.txtJournal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtJournal.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtJournal.Size = new System.Drawing.Size(317, 20);
            this.txtJournal.TabIndex = 13;
            this.txtJournal.SelectedValueChanged += new System.EventHandler(this.txtJournal_SelectedValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(23, 97);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(57, 13);
            this.labelControl1.TabIndex = 14;
            this.labelControl1.Text = "Publikator*:";
            // 
            // labelControl5
            // 
            this.labelControl5.Enabled = false;
            this.labelControl5.Location = new System.Drawing.Point(130, 120);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(386, 13);
            this.labelControl5.TabIndex = 15;
            this.labelControl5.Text = "* Nazwa Dziennika Urzędowego, w którym domyślnie ogłaszane są akty prawne.";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(23, 157);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(198, 19);
            this.labelControl6.TabIndex = 16;
            this.labelControl6.Text = "Klucze programu Legislator:";
            // 
            // txtStandard
            // 
            this.txtStandard.Location = new System.Drawing.Point(130, 194);
            this.txtStandard.Name = "txtStandard";
            this.txtStandard.Size = new System.Drawing.Size(390, 20);
            this.txtStandard.TabIndex = 18;
            this.txtStandard.EditValueChanged += new System.EventHandler(this.txtStandard_EditValueChanged);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(23, 197);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(100, 13);
            this.labelControl7.TabIndex = 17;
            this.labelControl7.Text = "Legislator Standard: ";
            // 
            // txtPremium
            // 
            this.txtPremium.Location = new System.Drawing.Point(130, 252);
            this.txtPremium.Name = "txtPremium";
            this.txtPremium.Size = new System.Drawing.Size(390, 20);
            this.txtPremium.TabIndex = 20;
            this.txtPremium.EditValueChanged += new System.EventHandler(this.txtPremium_EditValueChanged);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(23, 255);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(96, 13);
            this.labelControl8.TabIndex = 19;
            this.labelControl8.Text = "Legislator Premium: ";
            // 
            // txtMagic
            // 
            this.txtMagic.Location = new System.Drawing.Point(130, 310);
            this.txtMagic.Name = "txtMagic";
            this.txtMagic.Size = new System.Drawing.Size(390, 20);
            this.txtMagic.TabIndex = 22;
            this.txtMagic.EditValueChanged += new System.EventHandler(this.txtMagic_EditValueChanged);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(23, 313);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(83, 13);
            this.labelControl9.TabIndex = 21;
            this.labelControl9.Text = "Legislator Magic: ";
            // 
            // txtProces
            // 
            this.txtProces.Location = new System.Drawing.Point(130, 368);
            this.txtProces.Name = "txtProces";
            this.txtProces.Size = new System.Drawing.Size(390, 20);
            this.txtProces.TabIndex = 24;
            this.txtProces.EditValueChanged += new System.EventHandler(this.txtProces_EditValueChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(23, 371);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(88, 13);
            this.labelControl10.TabIndex = 23;
            this.labelControl10.Text = "Legislator Proces: ";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(23, 430);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(400, 13);
            this.labelControl11.TabIndex = 25;
            this.labelControl11.Text = "Wklej poniżej zawartość wiadomości e-mail zawierającej klucze programu Legislator" +
    ":";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.Location = new System.Drawing.Point(23, 449);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.NullValuePromptShowForEmptyValue = true;
            this.txtEmail.Size = new System.Drawing.Size(497, 97);
            this.txtEmail.TabIndex = 26;
            this.txtEmail.EditValueChanged += new System.EventHandler(this.txtEmail_EditValueChanged);
            // 
            // lblStandard
            // 
            this.lblStandard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblStandard.Appearance.Options.UseTextOptions = true;
            this.lblStandard.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblStandard.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblStandard.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblStandard.Enabled = false;
            this.lblStandard.Location = new System.Drawing.Point(130, 220);
            this.lblStandard.Name = "lblStandard";
            this.lblStandard.Size = new System.Drawing.Size(390, 26);
            this.lblStandard.TabIndex = 27;
            // 
            // lblPremium
            // 
            this.lblPremium.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPremium.Appearance.Options.UseTextOptions = true;
            this.lblPremium.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblPremium.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblPremium.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblPremium.Enabled = false;
            this.lblPremium.Location = new System.Drawing.Point(130, 278);
            this.lblPremium.Name = "lblPremium";
            this.lblPremium.Size = new System.Drawing.Size(390, 26);
            this.lblPremium.TabIndex = 28;
            // 
            // lblMagic
            // 
            this.lblMagic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMagic.Appearance.Options.UseTextOptions = true;
            this.lblMagic.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblMagic.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblMagic.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblMagic.Enabled = false;
            this.lblMagic.Location = new System.Drawing.Point(130, 336);
            this.lblMagic.Name = "lblMagic";
            this.lblMagic.Size = new System.Drawing.Size(390, 26);
            this.lblMagic.TabIndex = 29;
            // 
            // lblProces
            // 
            this.lblProces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProces.Appearance.Options.UseTextOptions = true;
            this.lblProces.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblProces.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblProces.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblProces.Enabled = false;
            this.lblProces.Location = new System.Drawing.Point(130, 394);
            this.lblProces.Name = "lblProces";
            this.lblProces.Size = new System.Drawing.Size(390, 26);
            this.lblProces.TabIndex = 30;
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Controls.Add(this.labelControl2);
            this.xtraScrollableControl1.Controls.Add(this.lblProces);
            this.xtraScrollableControl1.Controls.Add(this.labelControl3);
            this.xtraScrollableControl1.Controls.Add(this.lblMagic);
            this.xtraScrollableControl1.Controls.Add(this.txtUserName);
            this.xtraScrollableControl1.Controls.Add(this.lblPremium);
            this.xtraScrollableControl1.Controls.Add(this.labelControl4);
            this.xtraScrollableControl1.Controls.Add(this.lblStandard);
            this.xtraScrollableControl1.Controls.Add(this.txtPassword);
            this.xtraScrollableControl1.Controls.Add(this.txtEmail);
            this.xtraScrollableControl1.Controls.Add(this.txtJournal);
            this.xtraScrollableControl1.Controls.Add(this.labelControl11);
            this.xtraScrollableControl1.Controls.Add(this.labelControl1);
            this.xtraScrollableControl1.Controls.Add(this.txtProces);
            this.xtraScrollableControl1.Controls.Add(this.labelControl5);
            this.xtraScrollableControl1.Controls.Add(this.labelControl10);
            this.xtraScrollableControl1.Controls.Add(this.labelControl6);
            this.xtraScrollableControl1.Controls.Add(this.txtMagic);
            this.xtraScrollableControl1.Controls.Add(this.labelControl7);
            this.xtraScrollableControl1.Controls.Add(this.labelControl9);
            this.xtraScrollableControl1.Controls.Add(this.txtStandard);
            this.xtraScrollableControl1.Controls.Add(this.txtPremium);
            this.xtraScrollableControl1.Controls.Add(this.labelControl8);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(543, 572);
            this.xtraScrollableControl1.TabIndex = 31;
            // 
            // ActivationOptionsContainerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Name = "ActivationOptionsContainerControl";
            this.Size = new System.Drawing.Size(543, 572);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJournal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStandard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPremium.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMagic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProces.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            this.xtraScrollableControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
