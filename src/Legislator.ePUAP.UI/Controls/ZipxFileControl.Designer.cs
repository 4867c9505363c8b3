namespace Legislator.ePUAP.UI.Controls
{
    partial class ZipxFileControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblRequiredLabel = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtLegalActType = new DevExpress.XtraEditors.TextEdit();
            this.txtLegislativeBody = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.txtNumber = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.txtTitle = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.txtDate = new DevExpress.XtraEditors.DateEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.picFileName = new System.Windows.Forms.PictureBox();
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.btnDelete = new System.Windows.Forms.PictureBox();
            this.txtAttachmentNo = new DevExpress.XtraEditors.SpinEdit();
            this.lblAttachmentNo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentNo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRequiredLabel
            // 
            this.lblRequiredLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblRequiredLabel.Appearance.Options.UseFont = true;
            this.lblRequiredLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblRequiredLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRequiredLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Top;
            this.lblRequiredLabel.LineVisible = true;
            this.lblRequiredLabel.Location = new System.Drawing.Point(0, 0);
            this.lblRequiredLabel.Name = "lblRequiredLabel";
            this.lblRequiredLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblRequiredLabel.Size = new System.Drawing.Size(545, 26);
            this.lblRequiredLabel.TabIndex = 0;
            this.lblRequiredLabel.Text = "Dokument w formacie XML";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(11, 34);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(88, 16);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Typ dokumentu";
            // 
            // txtLegalActType
            // 
            this.txtLegalActType.Location = new System.Drawing.Point(11, 56);
            this.txtLegalActType.Name = "txtLegalActType";
            this.txtLegalActType.Properties.ReadOnly = true;
            this.txtLegalActType.Size = new System.Drawing.Size(204, 20);
            this.txtLegalActType.TabIndex = 2;
            // 
            // txtLegislativeBody
            // 
            this.txtLegislativeBody.Location = new System.Drawing.Point(221, 56);
            this.txtLegislativeBody.Name = "txtLegislativeBody";
            this.txtLegislativeBody.Properties.ReadOnly = true;
            this.txtLegislativeBody.Size = new System.Drawing.Size(204, 20);
            this.txtLegislativeBody.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(221, 34);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(92, 16);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "Organ wydający";
            // 
            // txtNumber
            // 
            this.txtNumber.Location = new System.Drawing.Point(431, 56);
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.Properties.ReadOnly = true;
            this.txtNumber.Size = new System.Drawing.Size(99, 20);
            this.txtNumber.TabIndex = 6;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(431, 34);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(38, 16);
            this.labelControl4.TabIndex = 5;
            this.labelControl4.Text = "Numer";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(11, 110);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Properties.ReadOnly = true;
            this.txtTitle.Size = new System.Drawing.Size(414, 20);
            this.txtTitle.TabIndex = 8;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(11, 88);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(110, 16);
            this.labelControl5.TabIndex = 7;
            this.labelControl5.Text = "Przedmiot regulacji";
            // 
            // txtDate
            // 
            this.txtDate.EditValue = null;
            this.txtDate.Location = new System.Drawing.Point(431, 110);
            this.txtDate.Name = "txtDate";
            this.txtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtDate.Properties.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(100, 20);
            this.txtDate.TabIndex = 9;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(431, 88);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(26, 16);
            this.labelControl6.TabIndex = 10;
            this.labelControl6.Text = "Data";
            // 
            // picFileName
            // 
            this.picFileName.Image = global::Legislator.ePUAP.UI.Properties.Resources.File16;
            this.picFileName.Location = new System.Drawing.Point(11, 147);
            this.picFileName.Name = "picFileName";
            this.picFileName.Size = new System.Drawing.Size(16, 16);
            this.picFileName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picFileName.TabIndex = 11;
            this.picFileName.TabStop = false;
            // 
            // lblFileName
            // 
            this.lblFileName.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblFileName.Appearance.Options.UseFont = true;
            this.lblFileName.Location = new System.Drawing.Point(33, 147);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(68, 16);
            this.lblFileName.TabIndex = 12;
            this.lblFileName.Text = "Nazwa pliku";
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.Image = global::Legislator.ePUAP.UI.Properties.Resources.Trash16;
            this.btnDelete.Location = new System.Drawing.Point(515, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(16, 16);
            this.btnDelete.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnDelete.TabIndex = 13;
            this.btnDelete.TabStop = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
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
            this.txtAttachmentNo.TabIndex = 17;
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
            this.lblAttachmentNo.TabIndex = 16;
            this.lblAttachmentNo.Text = "Numer załącznika:";
            this.lblAttachmentNo.Visible = false;
            // 
            // ZipxFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtAttachmentNo);
            this.Controls.Add(this.lblAttachmentNo);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblFileName);
            this.Controls.Add(this.picFileName);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.txtLegislativeBody);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.txtLegalActType);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.lblRequiredLabel);
            this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Name = "ZipxFileControl";
            this.Size = new System.Drawing.Size(545, 187);
            ((System.ComponentModel.ISupportInitialize)(this.txtLegalActType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLegislativeBody.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTitle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAttachmentNo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblRequiredLabel;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtLegalActType;
        private DevExpress.XtraEditors.TextEdit txtLegislativeBody;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtNumber;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtTitle;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.DateEdit txtDate;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private System.Windows.Forms.PictureBox picFileName;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private System.Windows.Forms.PictureBox btnDelete;
        private DevExpress.XtraEditors.SpinEdit txtAttachmentNo;
        private DevExpress.XtraEditors.LabelControl lblAttachmentNo;
    }
}
