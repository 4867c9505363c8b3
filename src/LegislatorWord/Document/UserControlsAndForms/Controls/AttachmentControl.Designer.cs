namespace LegislatorWord.Document.UserControlsAndForms.Controls
{
    partial class AttachmentControl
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
            this.chkWithNr = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNr = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDocType = new System.Windows.Forms.TextBox();
            this.txtOW = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkOrgan = new System.Windows.Forms.CheckBox();
            this.chkDate = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkWithNr
            // 
            this.chkWithNr.AutoSize = true;
            this.chkWithNr.Checked = true;
            this.chkWithNr.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithNr.Location = new System.Drawing.Point(3, 6);
            this.chkWithNr.Name = "chkWithNr";
            this.chkWithNr.Size = new System.Drawing.Size(110, 17);
            this.chkWithNr.TabIndex = 1;
            this.chkWithNr.Text = "numer załącznika";
            this.chkWithNr.UseVisualStyleBackColor = true;
            this.chkWithNr.CheckedChanged += new System.EventHandler(this.chkWithNr_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Załącznik nr";
            // 
            // txtNr
            // 
            this.txtNr.BackColor = System.Drawing.SystemColors.Info;
            this.txtNr.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtNr.Location = new System.Drawing.Point(73, 3);
            this.txtNr.Name = "txtNr";
            this.txtNr.Size = new System.Drawing.Size(29, 20);
            this.txtNr.TabIndex = 3;
            this.txtNr.TextChanged += new System.EventHandler(this.txtNr_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(110, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(19, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "do";
            // 
            // txtDocType
            // 
            this.txtDocType.BackColor = System.Drawing.SystemColors.Info;
            this.txtDocType.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDocType.Location = new System.Drawing.Point(135, 3);
            this.txtDocType.Name = "txtDocType";
            this.txtDocType.Size = new System.Drawing.Size(160, 20);
            this.txtDocType.TabIndex = 5;
            this.txtDocType.TextChanged += new System.EventHandler(this.txtDocType_TextChanged);
            // 
            // txtOW
            // 
            this.txtOW.Location = new System.Drawing.Point(3, 29);
            this.txtOW.Name = "txtOW";
            this.txtOW.Size = new System.Drawing.Size(292, 20);
            this.txtOW.TabIndex = 6;
            this.txtOW.TextChanged += new System.EventHandler(this.txtOW_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "z dnia";
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(44, 55);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(119, 20);
            this.txtDate.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtOW);
            this.panel1.Controls.Add(this.txtDate);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtNr);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtDocType);
            this.panel1.Location = new System.Drawing.Point(122, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(310, 82);
            this.panel1.TabIndex = 9;
            // 
            // chkOrgan
            // 
            this.chkOrgan.AutoSize = true;
            this.chkOrgan.Checked = true;
            this.chkOrgan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOrgan.Location = new System.Drawing.Point(3, 34);
            this.chkOrgan.Name = "chkOrgan";
            this.chkOrgan.Size = new System.Drawing.Size(100, 17);
            this.chkOrgan.TabIndex = 13;
            this.chkOrgan.Text = "organ wydający";
            this.chkOrgan.UseVisualStyleBackColor = true;
            this.chkOrgan.CheckedChanged += new System.EventHandler(this.chkOrgan_CheckedChanged);
            // 
            // chkDate
            // 
            this.chkDate.AutoSize = true;
            this.chkDate.Checked = true;
            this.chkDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDate.Location = new System.Drawing.Point(3, 61);
            this.chkDate.Name = "chkDate";
            this.chkDate.Size = new System.Drawing.Size(47, 17);
            this.chkDate.TabIndex = 14;
            this.chkDate.Text = "data";
            this.chkDate.UseVisualStyleBackColor = true;
            this.chkDate.CheckedChanged += new System.EventHandler(this.chkDate_CheckedChanged);
            // 
            // AttachmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDate);
            this.Controls.Add(this.chkOrgan);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkWithNr);
            this.Name = "AttachmentControl";
            this.Size = new System.Drawing.Size(438, 94);
            this.EnabledChanged += new System.EventHandler(this.AttachmentControl_EnabledChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox chkWithNr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDocType;
        private System.Windows.Forms.TextBox txtOW;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkOrgan;
        private System.Windows.Forms.CheckBox chkDate;
    }
}
