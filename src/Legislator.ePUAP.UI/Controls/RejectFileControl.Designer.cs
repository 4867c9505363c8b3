namespace Legislator.ePUAP.UI.Controls
{
    partial class RejectFileControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAttachmentNo = new DevExpress.XtraEditors.SpinEdit();
            this.lblAttachmentNo = new DevExpress.XtraEditors.LabelControl();
            this.btnDelete = new System.Windows.Forms.PictureBox();
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.picFileName = new System.Windows.Forms.PictureBox();
            this.lblDate = new DevExpress.XtraEditors.LabelControl();
            this.txtDate = new DevExpress.XtraEditors.DateEdit();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.txtNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblNumber = new DevExpress.XtraEditors.LabelControl();
            this.lblLegislativeBody = new DevExpress.XtraEditors.LabelControl();
            this.lblLegalActType = new DevExpress.XtraEditors.LabelControl();
            this.lblRequiredLabel = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalActType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtLegislativeBody = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAttachmentNo
            // 
            this.txtAttachmentNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAttachmentNo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtAttachmentNo.Location = new System.Drawing.Point(433, 6);
            this.txtAttachmentNo.Name = "txtAttachmentNo";
            this.txtAttachmentNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtAttachmentNo.Properties.IsFloatValue = false;
            this.txtAttachmentNo.Properties.Mask.EditMask = "N00";
            this.txtAttachmentNo.Size = new System.Drawing.Size(64, 20);
            this.txtAttachmentNo.TabIndex = 31;
            this.txtAttachmentNo.Visible = false;
            this.txtAttachmentNo.EditValueChanged += new System.EventHandler(this.txtAttachmentNo_EditValueChanged);
            // 
            // lblAttachmentNo
            // 
            this.lblAttachmentNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAttachmentNo.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblAttachmentNo.Appearance.Options.UseFont = true;
            this.lblAttachmentNo.Location = new System.Drawing.Point(321, 6);
            this.lblAttachmentNo.Name = "lblAttachmentNo";
            this.lblAttachmentNo.Size = new System.Drawing.Size(106, 16);
            this.lblAttachmentNo.TabIndex = 30;
            this.lblAttachmentNo.Text = "Numer załącznika:";
            this.lblAttachmentNo.Visible = false;
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Image = global::Legislator.ePUAP.UI.Properties.Resources.Trash16;
            this.btnDelete.Location = new System.Drawing.Point(513, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(16, 16);
            this.btnDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnDelete.TabIndex = 29;
            this.btnDelete.TabStop = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblFileName
            // 
            this.lblFileName.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblFileName.Appearance.Options.UseFont = true;
            this.lblFileName.Location = new System.Drawing.Point(33, 158);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(68, 16);
            this.lblFileName.TabIndex = 28;
            this.lblFileName.Text = "Nazwa pliku";
            // 
            // picFileName
            // 
            this.picFileName.Image = global::Legislator.ePUAP.UI.Properties.Resources.File16;
            this.picFileName.Location = new System.Drawing.Point(11, 158);
            this.picFileName.Name = "picFileName";
            this.picFileName.Size = new System.Drawing.Size(16, 16);
            this.picFileName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFileName.TabIndex = 27;
            this.picFileName.TabStop = false;
            // 
            // lblDate
            // 
            this.lblDate.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblDate.Appearance.Options.UseFont = true;
            this.lblDate.Location = new System.Drawing.Point(431, 99);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(26, 16);
            this.lblDate.TabIndex = 26;
            this.lblDate.Text = "Data";
            // 
            // txtDate
            // 
            this.txtDate.EditValue = null;
            this.txtDate.Location = new System.Drawing.Point(431, 121);
            this.txtDate.Name = "txtDate";
            this.txtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDate.Properties.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(100, 20);
            this.txtDate.TabIndex = 25;
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(11, 121);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Properties.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(414, 20);
            this.txtTitle.TabIndex = 24;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblTitle.Appearance.Options.UseFont = true;
            this.lblTitle.Location = new System.Drawing.Point(11, 99);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(110, 16);
            this.lblTitle.TabIndex = 23;
            this.lblTitle.Text = "Przedmiot regulacji";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(431, 67);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Properties.ReadOnly = true;
            this.txtNumber.Size = new System.Drawing.Size(99, 20);
            this.txtNumber.TabIndex = 22;
            // 
            // lblNumber
            // 
            this.lblNumber.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblNumber.Appearance.Options.UseFont = true;
            this.lblNumber.Location = new System.Drawing.Point(431, 45);
            this.lblNumber.Name = "lblNumber";
            this.lblNumber.Size = new System.Drawing.Size(38, 16);
            this.lblNumber.TabIndex = 21;
            this.lblNumber.Text = "Numer";
            // 
            // lblLegislativeBody
            // 
            this.lblLegislativeBody.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblLegislativeBody.Appearance.Options.UseFont = true;
            this.lblLegislativeBody.Location = new System.Drawing.Point(221, 45);
            this.lblLegislativeBody.Name = "lblLegislativeBody";
            this.lblLegislativeBody.Size = new System.Drawing.Size(92, 16);
            this.lblLegislativeBody.TabIndex = 19;
            this.lblLegislativeBody.Text = "Organ wydający";
            // 
            // lblLegalActType
            // 
            this.lblLegalActType.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblLegalActType.Appearance.Options.UseFont = true;
            this.lblLegalActType.Location = new System.Drawing.Point(11, 45);
            this.lblLegalActType.Name = "lblLegalActType";
            this.lblLegalActType.Size = new System.Drawing.Size(88, 16);
            this.lblLegalActType.TabIndex = 17;
            this.lblLegalActType.Text = "Typ dokumentu";
            // 
            // lblRequiredLabel
            // 
            this.lblRequiredLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblRequiredLabel.Appearance.Options.UseFont = true;
            this.lblRequiredLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRequiredLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRequiredLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.lblRequiredLabel.LineVisible = true;
            this.lblRequiredLabel.Location = new System.Drawing.Point(0, 0);
            this.lblRequiredLabel.Name = "lblRequiredLabel";
            this.lblRequiredLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblRequiredLabel.Size = new System.Drawing.Size(543, 26);
            this.lblRequiredLabel.TabIndex = 16;
            this.lblRequiredLabel.Text = "Minimalna ilość wymaganych pól: 3";
            // 
            // txtLegalActType
            // 
            this.txtLegalActType.Location = new System.Drawing.Point(11, 67);
            this.txtLegalActType.Name = "txtLegalActType";
            this.txtLegalActType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegalActType.Properties.ReadOnly = true;
            this.txtLegalActType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtLegalActType.Size = new System.Drawing.Size(204, 20);
            this.txtLegalActType.TabIndex = 18;
            // 
            // txtLegislativeBody
            // 
            this.txtLegislativeBody.Location = new System.Drawing.Point(221, 67);
            this.txtLegislativeBody.Name = "txtLegislativeBody";
            this.txtLegislativeBody.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtLegislativeBody.Properties.ReadOnly = true;
            this.txtLegislativeBody.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtLegislativeBody.Size = new System.Drawing.Size(204, 20);
            this.txtLegislativeBody.TabIndex = 20;
            this.txtLegislativeBody.EditValueChanged += new System.EventHandler(this.txtLegislativeBody_EditValueChanged);
            // 
            // RejectFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtAttachmentNo);
            this.Controls.Add(this.lblAttachmentNo);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.picFileName);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lblNumber);
            this.Controls.Add(this.lblLegislativeBody);
            this.Controls.Add(this.lblLegalActType);
            this.Controls.Add(this.lblRequiredLabel);
            this.Controls.Add(this.txtLegalActType);
            this.Controls.Add(this.txtLegislativeBody);
            this.Name = "RejectFileControl";
            this.Size = new System.Drawing.Size(543, 185);
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
        private DevExpress.XtraEditors.SpinEdit txtAttachmentNo;
        private DevExpress.XtraEditors.LabelControl lblAttachmentNo;
        private System.Windows.Forms.PictureBox btnDelete;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private System.Windows.Forms.PictureBox picFileName;
        private DevExpress.XtraEditors.LabelControl lblDate;
        private DevExpress.XtraEditors.DateEdit txtDate;
        private DevExpress.XtraEditors.TextEdit txtTitle;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.TextEdit txtNumber;
        private DevExpress.XtraEditors.LabelControl lblNumber;
        private DevExpress.XtraEditors.LabelControl lblLegislativeBody;
        private DevExpress.XtraEditors.LabelControl lblLegalActType;
        private DevExpress.XtraEditors.LabelControl lblRequiredLabel;
        private DevExpress.XtraEditors.ComboBoxEdit txtLegalActType;
        private DevExpress.XtraEditors.ComboBoxEdit txtLegislativeBody;
    }
}
