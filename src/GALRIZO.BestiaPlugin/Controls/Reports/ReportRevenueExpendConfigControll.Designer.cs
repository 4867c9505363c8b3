namespace GALRIZO.BestiaPlugin.Controls.Reports
{
    partial class ReportRevenueExpendConfigControll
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
            this.chlistReportType = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chbShowChapterColumn = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chlistReportType
            // 
            this.chlistReportType.BackColor = System.Drawing.Color.White;
            this.chlistReportType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chlistReportType.CheckOnClick = true;
            this.chlistReportType.FormattingEnabled = true;
            this.chlistReportType.Items.AddRange(new object[] {
            "Przychody",
            "Rozchody"});
            this.chlistReportType.Location = new System.Drawing.Point(22, 42);
            this.chlistReportType.Name = "chlistReportType";
            this.chlistReportType.Size = new System.Drawing.Size(207, 60);
            this.chlistReportType.TabIndex = 15;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(19, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Rodzaj załącznika";
            // 
            // chbShowChapterColumn
            // 
            this.chbShowChapterColumn.AutoSize = true;
            this.chbShowChapterColumn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(86)))), ((int)(((byte)(18)))));
            this.chbShowChapterColumn.Location = new System.Drawing.Point(22, 108);
            this.chbShowChapterColumn.Name = "chbShowChapterColumn";
            this.chbShowChapterColumn.Size = new System.Drawing.Size(107, 17);
            this.chbShowChapterColumn.TabIndex = 13;
            this.chbShowChapterColumn.Text = "Pokaż szczegóły";
            this.chbShowChapterColumn.UseVisualStyleBackColor = true;
            // 
            // ReportRevenueExpendConfigControll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.chlistReportType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chbShowChapterColumn);
            this.Name = "ReportRevenueExpendConfigControll";
            this.Size = new System.Drawing.Size(276, 141);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckedListBox chlistReportType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chbShowChapterColumn;
    }
}
