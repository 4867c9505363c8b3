namespace GALRIZO.BestiaPlugin.Controls
{
	partial class CreatorGridRowConfigControl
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

		private void InitializeComponent()
		{
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.rbAttachment = new System.Windows.Forms.RadioButton();
			this.rbParagraph = new System.Windows.Forms.RadioButton();
			this.lblReportName = new System.Windows.Forms.Label();
			this.rbExcelBinary = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// txtTitle
			// 
			this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.txtTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtTitle.Location = new System.Drawing.Point(6, 16);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(360, 20);
			this.txtTitle.TabIndex = 4;
			// 
			// rbAttachment
			// 
			this.rbAttachment.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rbAttachment.AutoSize = true;
			this.rbAttachment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.rbAttachment.Location = new System.Drawing.Point(372, 16);
			this.rbAttachment.Name = "rbAttachment";
			this.rbAttachment.Size = new System.Drawing.Size(71, 17);
			this.rbAttachment.TabIndex = 5;
			this.rbAttachment.Text = "Zalącznik";
			this.rbAttachment.UseVisualStyleBackColor = true;
			// 
			// rbParagraph
			// 
			this.rbParagraph.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rbParagraph.AutoSize = true;
			this.rbParagraph.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.rbParagraph.Location = new System.Drawing.Point(449, 16);
			this.rbParagraph.Name = "rbParagraph";
			this.rbParagraph.Size = new System.Drawing.Size(65, 17);
			this.rbParagraph.TabIndex = 6;
			this.rbParagraph.Text = "Paragraf";
			this.rbParagraph.UseVisualStyleBackColor = true;
			// 
			// lblReportName
			// 
			this.lblReportName.AutoSize = true;
			this.lblReportName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblReportName.Location = new System.Drawing.Point(3, 0);
			this.lblReportName.Name = "lblReportName";
			this.lblReportName.Size = new System.Drawing.Size(97, 13);
			this.lblReportName.TabIndex = 8;
			this.lblReportName.Text = "Domyślny raport";
			// 
			// rbExcelBinary
			// 
			this.rbExcelBinary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.rbExcelBinary.AutoSize = true;
			this.rbExcelBinary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.rbExcelBinary.Location = new System.Drawing.Point(520, 16);
			this.rbExcelBinary.Name = "rbExcelBinary";
			this.rbExcelBinary.Size = new System.Drawing.Size(92, 17);
			this.rbExcelBinary.TabIndex = 9;
			this.rbExcelBinary.Text = "Wyspa arkusz";
			this.rbExcelBinary.UseVisualStyleBackColor = true;
			// 
			// CreatorGridRowConfigControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.rbExcelBinary);
			this.Controls.Add(this.lblReportName);
			this.Controls.Add(this.txtTitle);
			this.Controls.Add(this.rbAttachment);
			this.Controls.Add(this.rbParagraph);
			this.Name = "CreatorGridRowConfigControll";
			this.Size = new System.Drawing.Size(625, 44);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.RadioButton rbAttachment;
		private System.Windows.Forms.RadioButton rbParagraph;
		private System.Windows.Forms.Label lblReportName;
		private System.Windows.Forms.RadioButton rbExcelBinary;
	}
}
